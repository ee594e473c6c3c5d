/*
 * Runs the game's startup sequence. Awake can wipe stored preferences, and Start shows a launch
 * screen. A later call to StartGame connects to the game server and then walks a fixed chain of
 * dispatcher requests. Each request's completion callback sends the next one: maintenance check,
 * stake lists, player info, codes and claims, user data, only the avatar slots that are empty,
 * update inquiry and IAP offers. The last step either rejoins a previous room or shows the main
 * screen with at most one dialog. The steps share state only through singletons such as
 * CasinoData, UserInfo, AvatarArticles and NetworkInfo, and they read the flags the earlier
 * replies left there. AgainRequestGameServer and SwitchingFromOfflineToOnline start the flow over.
 */
using UnityEngine;
using System.Collections;
using DalreTro.UI;
using com.zalrenix.dalretro.util;
using System.Collections.Generic;
using com.zalrenix.dalretro.server;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.network;
using System;

namespace com.zalrenix.dalretro.casino
{
    public class GameInitManager : MonoBehaviour
    {

        /// <summary>
        /// Scene references set in the inspector. The methods below dereference them without null
        /// checks, so each one must be assigned before its step runs.
        /// </summary>
        public  com.zalrenix.dalretro.ad.ADManager adManager = null;
        public  BasicConnectionEstablisher basicConnectionEstablisher = null;
        public  com.zalrenix.dalretro.assetBundles.AssetBundleManager assetBundleManager = null;
        public  FirebaseNotificationManager firebaseNotificationManager = null;

        /// <summary>
        /// Holds the argument of AgainRequestGameServer across the asynchronous disconnect so that
        /// AgainStartGameAfterSignOut can read it. It is reset to false once used.
        /// </summary>
        Boolean loginFB = false;
        void Awake () 
        {
            // -1 is Unity's SleepTimeout.NeverSleep, so the device screen stays on while the game
            // runs.
            Screen.sleepTimeout = -1;

            CasinoData casinoData = CasinoData.Instance; 
            // A factory reset clears every PlayerPrefs key and calls C.DeleteProductFile. Because
            // this runs in Awake, it finishes before Start shows the first screen.
            if(casinoData.factoryReset) 
            {
                PlayerPrefs.DeleteAll();
                C.DeleteProductFile();
            }
            
        }

		// Use this for initialization
		void Start () 
        {
            // Start only shows the launch screen. No server request is sent until something calls
            // StartGame.
            ShowFirstScreen(); 
		}
     
        public void ShowFirstScreen()
        {
            // Only the exact value "fb" picks the true variant of the launch screen. Any other
            // value, including null or empty, gets the false variant.
            if(UserInfo.Instance.registeredAuthType == "fb")
            {
                UIManager.Instance.showUI(ScreenInfo.LaunchScreenInfo(true));
            }
            else
            {
                UIManager.Instance.showUI(ScreenInfo.LaunchScreenInfo(false));
            }
        }

		public void StartGame()
        {
            // The connection callback is the entry point of the request chain. Nothing after it
            // runs unless the connection completes.
            basicConnectionEstablisher.StartGame(onGameServerServerConnected); 
        }

        private void onGameServerServerConnected()
        { 
            DispatcherRequest dispatchRequest;
            // Each request in this chain is built the same way: a JSON body from JsonTags, a
            // DispatcherRequest tagged with the same name, and the next step passed as the
            // completion callback.
            string requestString = JsonTags.GetServerUnderMaintainanceRequest("can_enter").ToString();
            dispatchRequest = new DispatcherRequest("can_enter", requestString, 1);
            GCDispatcher.Instance.SendRequest(dispatchRequest, OnGetServerUnderMaintenanceInfo); 
        }

        private void OnGetServerUnderMaintenanceInfo()
        { 
            // A value of 1 ends startup here. The update-server dialog is shown and the method
            // returns, so Firebase is never initialised and no later request is sent.
            if(CasinoData.Instance.isServerGoingUndermaintenance == 1)
            { 
                UIManager.Instance.showUI(ScreenInfo.GetUpdateServerDialogInfo(DalreTro.UI.PopupType.PLAY_OTHER_GAMES, true, false));
                return; 
            }

            // Firebase setup runs only after the server has passed the maintenance check.
            firebaseNotificationManager.CheckFirebaseDependenciesAndInit();

            CDebug.Casino.Msg("On Get Server maintenance Info.");

            DispatcherRequest dispatchRequest;
            // The table_stakes lookup sends an empty string as its second argument. The next two
            // steps repeat the pattern for double_or_nothing_bets and sit_and_go_bets.
            string requestString = JsonTags.GetWhatIsRequest("table_stakes", string.Empty).ToString();
            dispatchRequest = new DispatcherRequest("table_stakes", requestString, 1);
            GCDispatcher.Instance.SendRequest(dispatchRequest, OnGetTableStakes); 
        }

        private void OnGetTableStakes()
        {
            CDebug.Casino.Msg("on get table stakes");

            DispatcherRequest dispatchRequest;
            string requestString = JsonTags.GetWhatIsRequest("double_or_nothing_bets", string.Empty).ToString();
            dispatchRequest = new DispatcherRequest("double_or_nothing_bets", requestString, 1);
            GCDispatcher.Instance.SendRequest(dispatchRequest, OnGetDoNTableStakes); 
        }

        private void OnGetDoNTableStakes()
        {
            CDebug.Casino.Msg("on get DoN stakes");

            DispatcherRequest dispatchRequest;
            string requestString = JsonTags.GetWhatIsRequest("sit_and_go_bets", string.Empty).ToString();
            dispatchRequest = new DispatcherRequest("sit_and_go_bets", requestString, 1);
            // The callback passed here sends the my_info request.
            GCDispatcher.Instance.SendRequest(dispatchRequest, loadStoreData); 
        }
 
        private void loadStoreData()  
        { 
            CDebug.Casino.Msg("loadStoreData");

            DispatcherRequest dispatchRequest;
            string requestString = JsonTags.GetMyInfoRequest().ToString();
            dispatchRequest = new DispatcherRequest("my_info", requestString, 1);
            GCDispatcher.Instance.SendRequest(dispatchRequest, onGetMyInfo);  
        }

        private void onGetMyInfo()
        {
            CDebug.Casino.Msg("onGetMyInfo");

            DispatcherRequest dispatchRequest;
            // Builds the string ids "1" to "40": i starts at 1 and stops before 41, giving 40
            // entries for the milestone_codes request.
            ICollection<string> ids = new System.Collections.ObjectModel.Collection<string>();
            for(int i = 1; i < 41; i++)
            {
                ids.Add(i+"");
            }

            string requestString = JsonTags.GetWhatIsRequest("milestone_codes", ids).ToString();
            dispatchRequest = new DispatcherRequest("milestone_codes", requestString, 1);
            // The chain continues through RequestCollectableCodes when this reply arrives. The ad
            // manager init and the is_playing request below run straight away, without waiting for
            // the milestone reply.
            GCDispatcher.Instance.SendRequest(dispatchRequest, RequestCollectableCodes);

            adManager.Init(UserInfo.Instance.adVendorPrority);

            TellServerUserStatus();
        }

        private void TellServerUserStatus()
        {
            CDebug.Casino.Msg("TellServerUserStatus");

            DispatcherRequest dispatchRequest;
            string requestString = JsonTags.GetIsPlayingRequest.ToString();
            dispatchRequest = new DispatcherRequest("is_playing", requestString, 1);
            // The callback is null, so the chain never waits on this reply.
            GCDispatcher.Instance.SendRequest(dispatchRequest, null);
        }

        private void RequestCollectableCodes()
        { 
            CDebug.Casino.Msg("RequestCollectableCodes");

            DispatcherRequest dispatchRequest;
            // Uses the keys of collectablesIDs as the ids to look up. playerInfo is read only
            // after the my_info reply has come back, so it must not be null at this point. An
            // empty key set still sends the request.
            string requestString = JsonTags.GetWhatIsRequest("collectable_codes", UserInfo.Instance.playerInfo.collectablesIDs.Keys).ToString();
            dispatchRequest = new DispatcherRequest("collectable_codes", requestString, 1);
            GCDispatcher.Instance.SendRequest(dispatchRequest, RequestAllClaims);
        }

        private void RequestAllClaims()
        {
            CDebug.Casino.Msg("RequestAllClaims");

            DispatcherRequest dispatchRequest;
            string requestString = JsonTags.GetAllClaimsRequest().ToString();
            dispatchRequest = new DispatcherRequest("all_claims", requestString, 1);
            GCDispatcher.Instance.SendRequest(dispatchRequest, RequestRewardSpinInfo);
        }

        private void RequestRewardSpinInfo()
        {
            CDebug.Casino.Msg("RequestRewardSpinInfo");

            DispatcherRequest dispatchRequest;
            string requestString = JsonTags.GetRewardSpinInfoRequest().ToString();
            dispatchRequest = new DispatcherRequest("spin_rewards_new", requestString, 1);
            GCDispatcher.Instance.SendRequest(dispatchRequest, RequestUserData);
        }

        private void RequestUserData()
        {
            CDebug.Casino.Msg("RequestUserData");

            DispatcherRequest dispatchRequest;
            string requestString = JsonTags.GetUserData().ToString();
            dispatchRequest = new DispatcherRequest("get_user_data", requestString, 1);
            GCDispatcher.Instance.SendRequest(dispatchRequest, RequestAvatarArticleOwned);
        }

        private void RequestAvatarArticleOwned()
        {
            CDebug.Casino.Msg("RequestAvatarArticleOwned");
             
            DispatcherRequest dispatchRequest; 
            string requestString = JsonTags.GetAvatarArticleOwnedRequest().ToString();
            dispatchRequest = new DispatcherRequest("avatar_owned_articles", requestString, 1);
            GCDispatcher.Instance.SendRequest(dispatchRequest, RequestAvatarArticleDress); 
        }

        private void RequestAvatarArticleDress()
        {
            CDebug.Casino.Msg("RequestAvatarArticleDress");
            // Starts eight avatar steps: four slots for character 0, then four for character 1.
            // Each step asks for available articles only when its slot is null. Otherwise it calls
            // the next step directly, in the same call, so filled slots cost no round trip.
            if(AvatarArticles.Instance.avatarCharacters[0].avatarDress == null)
            {
                DispatcherRequest dispatchRequest;
                // The first argument is the category string sent to the server and the second is
                // the character index. Character 0 uses "2", "1", "5" and "6", in that order.
                string requestString = JsonTags.GetAvatarArticleAvailableRequest("2", 0).ToString();
                dispatchRequest = new DispatcherRequest("avatar_available_articles", requestString, 1);
                GCDispatcher.Instance.SendRequest(dispatchRequest, RequestAvatarArticleSkin);
            }
            else
            {
                RequestAvatarArticleSkin();
            }
        }

        private void RequestAvatarArticleSkin()
        {
            CDebug.Casino.Msg("RequestAvatarArticleSkin");
            if(AvatarArticles.Instance.avatarCharacters[0].avatarSkin == null)
            {         
                DispatcherRequest dispatchRequest;
                string requestString = JsonTags.GetAvatarArticleAvailableRequest("1", 0).ToString();
                dispatchRequest = new DispatcherRequest("avatar_available_articles", requestString, 1);
                GCDispatcher.Instance.SendRequest(dispatchRequest, RequestAvatarArticleCap);
            }
            else
            {
                RequestAvatarArticleCap();
            }
        }

        private void RequestAvatarArticleCap()
        {
            CDebug.Casino.Msg("RequestAvatarArticleCap");
            if(AvatarArticles.Instance.avatarCharacters[0].avatarCapOrHairLong == null)
            {        
                DispatcherRequest dispatchRequest;
                string requestString = JsonTags.GetAvatarArticleAvailableRequest("5", 0).ToString();
                dispatchRequest = new DispatcherRequest("avatar_available_articles", requestString, 1);
                GCDispatcher.Instance.SendRequest(dispatchRequest, RequestAvatarArticleGlass);
            }
            else
            {
                RequestAvatarArticleGlass();
            }
        }

        private void RequestAvatarArticleGlass()
        {
            CDebug.Casino.Msg("RequestAvatarArticleGlass");
            if(AvatarArticles.Instance.avatarCharacters[0].avatarGlassOrHairShort == null)
            {
                DispatcherRequest dispatchRequest;
                string requestString = JsonTags.GetAvatarArticleAvailableRequest("6", 0).ToString();
                dispatchRequest = new DispatcherRequest("avatar_available_articles", requestString, 1);
                GCDispatcher.Instance.SendRequest(dispatchRequest, RequestAvatarArticleDressForGirl); 
            }
            else
            {
                RequestAvatarArticleDressForGirl();
            }
        }

        private void RequestAvatarArticleDressForGirl()
        {
            CDebug.Casino.Msg("RequestAvatarArticleDressForGirl");
            // This step and the next three read index 1, so avatarCharacters needs at least two
            // entries or indexing throws. Character 1 uses categories "2", "1", "4" and "3".
            if(AvatarArticles.Instance.avatarCharacters[1].avatarDress == null)
            {        
                DispatcherRequest dispatchRequest;
                string requestString = JsonTags.GetAvatarArticleAvailableRequest("2", 1).ToString();
                dispatchRequest = new DispatcherRequest("avatar_available_articles", requestString, 1);
                GCDispatcher.Instance.SendRequest(dispatchRequest, RequestAvatarArticleSkinForGirl); 
            }
            else
            {
                RequestAvatarArticleSkinForGirl();
            }
        }

        private void RequestAvatarArticleSkinForGirl()
        {
            CDebug.Casino.Msg("RequestAvatarArticleSkinForGirl");
            if(AvatarArticles.Instance.avatarCharacters[1].avatarSkin == null)
            {       
                DispatcherRequest dispatchRequest;
                string requestString = JsonTags.GetAvatarArticleAvailableRequest("1", 1).ToString();
                dispatchRequest = new DispatcherRequest("avatar_available_articles", requestString, 1);
                GCDispatcher.Instance.SendRequest(dispatchRequest, RequestAvatarArticleHairLong); 
            }
            else
            {
                RequestAvatarArticleHairLong();
            }
        }

        private void RequestAvatarArticleHairLong()
        {
            CDebug.Casino.Msg("RequestAvatarArticleHariLong");
            // avatarCapOrHairLong is requested with category "4" for this character, while
            // character 0 uses "5" for the same field.
            if(AvatarArticles.Instance.avatarCharacters[1].avatarCapOrHairLong == null)
            {   
                DispatcherRequest dispatchRequest;
                string requestString = JsonTags.GetAvatarArticleAvailableRequest("4", 1).ToString();
                dispatchRequest = new DispatcherRequest("avatar_available_articles", requestString, 1);
                GCDispatcher.Instance.SendRequest(dispatchRequest, RequestAvatarArticleHairShort);
            }
            else
            {
                RequestAvatarArticleHairShort();
            }
        }

        private void RequestAvatarArticleHairShort()
        {
            CDebug.Casino.Msg("RequestAvatarArticleHairshort");
            if(AvatarArticles.Instance.avatarCharacters[1].avatarGlassOrHairShort == null)
            {       
                DispatcherRequest dispatchRequest;
                string requestString = JsonTags.GetAvatarArticleAvailableRequest("3", 1).ToString();
                dispatchRequest = new DispatcherRequest("avatar_available_articles", requestString, 1);
                GCDispatcher.Instance.SendRequest(dispatchRequest, FetchGlobalLeaderBoard); 
            }
            else
            {
                FetchGlobalLeaderBoard();
            }
        }

        private void FetchGlobalLeaderBoard()
        {
            CDebug.Casino.Msg("FetchGlobalLeaderBoard");

            // Saves the avatar data once all eight slot steps are done, then moves on to the
            // update inquiry.
            AvatarArticles.Instance.SaveData();
            GetLatestAPKVersion();
        }
       
        private void GetLatestAPKVersion()
        {
            string requestString = JsonTags.GetUpdateInquiryRequest().ToString();
            DispatcherRequest dispatchRequest = new DispatcherRequest("update_inquiry", requestString, 1);
            // The update_inquiry reply sets CasinoData.updateAvailableCode, which
            // ShowAppropriateDialog reads later. The chain then asks for IAP offers.
            GCDispatcher.Instance.SendRequest(dispatchRequest, GetIAPOffers); 
        }

        private void GetIAPOffers()
        {    
            string requestString = JsonTags.GetIAPOffersRequest().ToString();
            DispatcherRequest dispatchRequest = new DispatcherRequest("iap_offers", requestString, 1);
            GCDispatcher.Instance.SendRequest(dispatchRequest, onGetUserData); 
        }

        private void onGetUserData() 
        {
            CDebug.Casino.Msg("onGetUserData : "); 
            UserInfo userInfo = UserInfo.Instance;
            // Empty avatar info marks a new user: a default dress is assigned and pushed with
            // set_user_data before finishing. Only the else branch sets isReturningUser, which is
            // what enables the welcome-back dialog in ShowLowPriorityDialogs.
            if(string.IsNullOrEmpty(userInfo.playerInfo.avatarInfo.info))
            {
                userInfo.playerInfo.avatarInfo.info = AvatarData.Instance.GetAvatarDefaultDress();
                DispatcherRequest dispatchRequest;
                string requestString = JsonTags.SetUserDataRequest().ToString();
                dispatchRequest = new DispatcherRequest("set_user_data", requestString, 1);
                GCDispatcher.Instance.SendRequest(dispatchRequest, onAllDone);
            }
            else
            {
                UserInfo.Instance.isReturningUser = true;
                onAllDone();
            }
        }

        private void onAllDone()
        {
            NetworkInfo networkInfo = NetworkInfo.Instance;
            // If the stored address says the user was in a room, a join_room request is sent
            // instead. That path skips the main screen setup, dialogs, asset checks and email
            // registration below.
            if(networkInfo.gCAddress.isUserInRoom)
            {
                CDebug.GServer.Log(" Join Prev Room  " +networkInfo.gCAddress.roomId);
                DispatcherRequest dispatchRequest = new DispatcherRequest("join_room", 2);
                GCDispatcher.Instance.SendRequest(dispatchRequest,onJoinRoomDone);
            }
            else
            {
                // Swaps the splash for the main screen, and only then shows notifications and
                // dialogs on top of it.
                UIManager.Instance.toggleUI(ScreenInfo.Splash, ScreenInfo.MainScreen);
                firebaseNotificationManager.ShowAppropriateMessage();
                // Game mode 1 also fetches private invites. SwitchingFromOfflineToOnline sets this
                // mode before restarting the chain.
                if(CasinoData.Instance.gameMode == 1)
                {
                    com.zalrenix.dalretro.fb.FbUtil.Instance.FetchLatestPVTInvites();
                }
                ShowAppropriateDialog();		
                // Downloaded assets are verified before the fetch handler starts.
                assetBundleManager.VerifyDownloadedAssets();
                assetBundleManager.StartAssetFetchRequestHandler();
                SendRegisterEmailAddressRequest();  
            }
        }

        private void SendRegisterEmailAddressRequest()
        {
            // The address is registered only when one is stored. The null callback means nothing
            // waits for the reply.
            if(!string.IsNullOrEmpty(UserInfo.Instance.eMailId))
            {
                string requestString = JsonTags.GetRegisterEmailIDRequest().ToString();
                DispatcherRequest dispatchRequest = new DispatcherRequest("register_email_id", requestString, 1);
                GCDispatcher.Instance.SendRequest(dispatchRequest, null);
            }
        }

        private void ShowAppropriateDialog()
        {
            // Picks at most one dialog group, in priority order: update codes 10 or 11, then
            // offers, then the returning-user dialog. For example, code 10 together with an
            // available IAP offer shows only the update dialog.
            if(CasinoData.Instance.updateAvailableCode == 10 || CasinoData.Instance.updateAvailableCode == 11)
            {
                ShowHighPriorityDialog();
                return;
            }

            if(CasinoData.Instance.iapOffersInfo.isOfferAvailable || UserInfo.Instance.isADIncetivized || 
               (UserInfo.Instance.isDressOfferOn && C.CanShowSuitUpWelcomeBackDialog))
            {
                ShowOffersDialog();
                return;
            }

            ShowLowPriorityDialogs();
        }

        private void ShowOffersDialog()
        {
            // Tests the same three conditions in the same order as the gate in
            // ShowAppropriateDialog. The first true one wins, so an IAP offer hides the video and
            // dress dialogs.
            if(CasinoData.Instance.iapOffersInfo.isOfferAvailable)
            {
                UIManager.Instance.showUI(ScreenInfo.GetIAPOfferDialogInfo);
            }
            else if(UserInfo.Instance.isADIncetivized)
            {
                UIManager.Instance.showUI(ScreenInfo.GetWelcomeBackDialogInfo(GAME_TYPE.WATCH_VIDEOS, new Article())); 
            }
            else if(UserInfo.Instance.isDressOfferOn && C.CanShowSuitUpWelcomeBackDialog)
            {
                UIManager.Instance.showUI(ScreenInfo.GetWelcomeBackDialogInfo(GAME_TYPE.SUITE_UP, C.GetArticleForWelcomeBackDialog));
            }
        }

        private void ShowHighPriorityDialog()
        {
            if(CasinoData.Instance.updateAvailableCode == 10)
            {
                // Code 10 opens the update dialog with true and code 11 with false.
                UIManager.Instance.showUI(ScreenInfo.GetUpdateDialogInfo(true));
            }
            else if(CasinoData.Instance.updateAvailableCode == 11)
            {
                UIManager.Instance.showUI(ScreenInfo.GetUpdateDialogInfo(false));
            }
        } 

        private void ShowLowPriorityDialogs()
        {
            if(UserInfo.Instance.isReturningUser)
            {
                GAME_TYPE gameType = GAME_TYPE.SPIN_AND_WIN;
                // Counter values 1, 2 and 3 choose a game type. Any other value keeps the
                // SPIN_AND_WIN default. The counter goes up after each dialog, so a value of 3
                // shows DOUBLE_OR_NOTHING and becomes 4, and later calls fall back to
                // SPIN_AND_WIN.
                switch(C.getReturningUserDialogCounter)
                {
                    case 1 : gameType = GAME_TYPE.SPIN_AND_WIN;  break;
                    case 2 : gameType = GAME_TYPE.SIT_N_GO;      break;
                    case 3 : gameType = GAME_TYPE.DOUBLE_OR_NOTHING;    break;
                }
                UIManager.Instance.showUI(ScreenInfo.GetWelcomeBackDialogInfo(gameType, new Article())); 
                C.getReturningUserDialogCounter++;
            }
        }
            
        private void onJoinRoomDone()
        {   
            // The splash is hidden in both cases. If the room join succeeded, the poker prefab is
            // loaded from its Resources path and instantiated; otherwise the main screen is shown.
            UIManager.Instance.hideUI(ScreenInfo.Splash);	
            if(UserInfo.Instance.isJoinRoomDone) 
            {
                Instantiate(Resources.Load<GameObject>(PokerData.Instance.pokerResourcePath));
            }
            else 
            {
				
                UIManager.Instance.showUI(ScreenInfo.MainScreen);
            }
        }
       
        public void AgainRequestGameServer(bool loginFB = false)
        {
            this.loginFB = loginFB;
            // The game client is disconnected first. The rest of the restart runs in the callback,
            // once the disconnect completes.
            GCDispatcher.Instance.DisconnectGameClient(AgainStartGameAfterSignOut);
        }

        private void AgainStartGameAfterSignOut()
        {
            CDebug.Casino.Msg("Again Start Game After SignOut");
            // Asset bundles are cleared on both paths, before either reconnecting or going back to
            // the launch screen.
            assetBundleManager.ClearAssetBundleManager();
            if(loginFB)
            {
                // The Facebook login path hands the restart to basicConnectionEstablisher.
                // Otherwise the splash is dropped and the launch screen is chosen again.
                basicConnectionEstablisher.AgainStartGameAfterSignOut(loginFB);
            }
            else
            {
                UIManager.Instance.hideUI(ScreenInfo.Splash);	
                ShowFirstScreen();               
            }
            // Resetting the flag makes the next call that omits the argument behave as a
            // non-Facebook restart.
            loginFB = false;
        }

        public void SwitchingFromOfflineToOnline()
        {
            // The mode is set before StartGame, so onAllDone fetches invites on this run. Avatar
            // articles and asset bundles are reset first, then the whole startup chain runs again
            // from the server connection.
            CasinoData.Instance.gameMode = 1;
            AvatarArticles.Instance.Reset();
            assetBundleManager.ClearAssetBundleManager();
            StartGame();
        }
    }
}

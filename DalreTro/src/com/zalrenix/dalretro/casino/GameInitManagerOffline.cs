/*
 * Runs the offline start-up sequence: StartGame asks AuthManager to authenticate, then
 * InitGameClientOffline registers the offline listener, wakes GCDispatcher and sends the first
 * request. Each later step builds a JSON payload with JsonTags, wraps it in a DispatcherRequest
 * and passes the next step as the completion callback, so the requests run strictly one after
 * another and a step runs only when the previous callback fires. The avatar steps send a request
 * only for empty slots on the two AvatarArticles characters and otherwise call the next step
 * directly. The chain ends by saving avatar data, filling in a default avatar if needed and moving
 * from the splash screen to the main screen.
 */
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.server;
using com.zalrenix.dalretro.util;
using UnityEngine;
using ServiceTags = com.zalrenix.server.offline.ClientCodes;

using com.zalrenix.dalretro.ad;

namespace com.zalrenix.dalretro.casino
{
    public class GameInitManagerOffline : MonoBehaviour
    {
        public ADManager adManager;

        /// <summary>
        /// Public entry point for the whole chain; nothing after authentication runs unless
        /// AuthManager invokes the InitGameClientOffline callback.
        /// </summary>
        public void StartGame()
        {
            CDebug.Casino.Msg("Handle auth");
            // AuthManager must sit on the same GameObject, because GetComponent returns null
            // otherwise and this call then throws.
            GetComponent<AuthManager>().handleAuth(InitGameClientOffline, false);
        }

        void InitGameClientOffline()
        {
            CDebug.Casino.Msg("Init Game Client offline");

            GCServer gcServer = GetComponent<GCServer>();
            // The listener registration and the dispatcher wake-up both come before
            // SendAuthRequst, so they are in place when the first request goes out.
            gcServer.RegisterGameClientListnerOffline();

            GCDispatcher.Instance.AwakeDispatcher();

            // send auth request
            SendAuthRequst();
        }

        void SendAuthRequst()
        {
            CDebug.Casino.Msg("send auth request");

            DispatcherRequest dr;
            string serviceData = JsonTags.GetAuthRequest().ToString();
            dr = new DispatcherRequest(ServiceTags.AUTH, serviceData, (byte)8);

            // onAuthComplete is the continuation. The full order is auth, table stakes, my info,
            // milestone codes, collectable codes, claims, reward spins, user data, owned articles,
            // then the eight avatar-slot checks.
            GCDispatcher.Instance.SendRequest(dr, onAuthComplete);
        }

		void onAuthComplete()
		{
			CDebug.Casino.Msg("onAuthComplete");
			DispatcherRequest dr;
			// This step uses the literal tag "table_stakes" as both the query name and the request
			// tag, with an empty second argument, instead of a ServiceTags constant.
			string serviceData = JsonTags.GetWhatIsRequest("table_stakes", string.Empty).ToString();
			dr = new DispatcherRequest("table_stakes", serviceData, (byte)1);

			GCDispatcher.Instance.SendRequest(dr, LoadMyInfo);
		}
        void LoadMyInfo()
        {
            CDebug.Casino.Msg("load my info");

            DispatcherRequest dr;
            string serviceData = JsonTags.GetMyInfoRequest().ToString();
            dr = new DispatcherRequest(ServiceTags.MY_INFO, serviceData, (byte)1);

            GCDispatcher.Instance.SendRequest(dr, LoadMilestoneCodes);
        }

        void LoadMilestoneCodes()
        {
            CDebug.Casino.Msg("Load Milestone Codes");
            DispatcherRequest dr;
            // Reads the keys of milestonesIDs on the shared UserInfo player, so it depends on the
            // my-info step having run first in the chain; if the dictionary is still null, .Keys
            // throws a NullReferenceException and the chain stops.
            string serviceData = JsonTags.GetWhatIsRequest(ServiceTags.MILESTONE_CODES, UserInfo.Instance.playerInfo.milestonesIDs.Keys).ToString();

            dr = new DispatcherRequest(ServiceTags.MILESTONE_CODES, serviceData, (byte)1);

            GCDispatcher.Instance.SendRequest(dr, RequestCollectableCodes);
        }

        void RequestCollectableCodes()
        {
            CDebug.Casino.Msg("Request Collectable Codes");
            DispatcherRequest dr;
            // Same dependency as the milestone step, applied to collectablesIDs; a null dictionary
            // throws here too.
            string serviceData = JsonTags.GetWhatIsRequest(ServiceTags.COLLECTABLE_CODES, UserInfo.Instance.playerInfo.collectablesIDs.Keys).ToString();

            dr = new DispatcherRequest(ServiceTags.COLLECTABLE_CODES, serviceData, (byte)1);

            GCDispatcher.Instance.SendRequest(dr, RequestAllClaims);
        }

        void RequestAllClaims()
        {
            CDebug.Casino.Msg("Request All Claims");
            DispatcherRequest dr;
            string serviceData = JsonTags.GetAllClaimsRequest().ToString();

            dr = new DispatcherRequest(ServiceTags.ALL_CLAIMS, serviceData, (byte)1);

            GCDispatcher.Instance.SendRequest(dr, RequestRewardSpinInfo);
        }

        void RequestRewardSpinInfo()
        {
            CDebug.Casino.Msg("Request RewardSpin Info");
            DispatcherRequest dr;
			string serviceData = JsonTags.GetRewardSpinInfoRequest().ToString();

            dr = new DispatcherRequest(ServiceTags.SPIN_REWARDS, serviceData, (byte)1);

			GCDispatcher.Instance.SendRequest(dr, RequestUserData);
        }

        void RequestUserData()
        {
            CDebug.Casino.Msg("Request User Data");
            DispatcherRequest dr;
            string serviceData = JsonTags.GetUserData().ToString();

            dr = new DispatcherRequest(ServiceTags.GET_USER_DATA, serviceData, (byte)1);

            GCDispatcher.Instance.SendRequest(dr, RequestAvatarArticleOwned);
        }

        void RequestAvatarArticleOwned()
        {
            CDebug.Casino.Msg("Request Article Owned");
            DispatcherRequest dr;
            string serviceData = JsonTags.GetAvatarArticleOwnedRequest().ToString();

            dr = new DispatcherRequest(ServiceTags.AVATAR_OWNED_ARTICLES, serviceData, (byte)1);

            GCDispatcher.Instance.SendRequest(dr, RequestAvatarArticleDress);
        }

        void RequestAvatarArticleDress()
        {
            CDebug.Casino.Msg("Request Avatar Article Dress");
            // Each avatar step follows this pattern: it requests available articles only when the
            // slot is null, and otherwise calls the next step at once so the chain keeps going.
            // Indexes 0 and 1 require avatarCharacters to hold at least two entries.
            if (AvatarArticles.Instance.avatarCharacters[0].avatarDress == null)
            {
                DispatcherRequest dr;
                // The second argument matches the avatarCharacters index being checked. The first
                // is a string article code that differs between slots.
                string serviceData = JsonTags.GetAvatarArticleAvailableRequest("2", 0).ToString();
                dr = new DispatcherRequest(ServiceTags.AVATAR_AVAILABLE_ARTICLES, serviceData, (byte)1);

                GCDispatcher.Instance.SendRequest(dr, RequestAvatarArticleSkin);
            }
            else
            {
                RequestAvatarArticleSkin();
            }
        }

        void RequestAvatarArticleSkin()
        {
            CDebug.Casino.Msg("Request Avatar Article Skin");
            if (AvatarArticles.Instance.avatarCharacters[0].avatarSkin == null)
            {
                DispatcherRequest dr;
                string serviceData = JsonTags.GetAvatarArticleAvailableRequest("1", 0).ToString();
                dr = new DispatcherRequest(ServiceTags.AVATAR_AVAILABLE_ARTICLES, serviceData, (byte)1);

                GCDispatcher.Instance.SendRequest(dr, RequestAvatarArticleCap);
            }
            else
            {
                RequestAvatarArticleCap();
            }
        }

        void RequestAvatarArticleCap()
        {
            CDebug.Casino.Msg("Request Avatar Article Cap");
            if (AvatarArticles.Instance.avatarCharacters[0].avatarCapOrHairLong == null)
            {
                DispatcherRequest dr;
                string serviceData = JsonTags.GetAvatarArticleAvailableRequest("5", 0).ToString();
                dr = new DispatcherRequest(ServiceTags.AVATAR_AVAILABLE_ARTICLES, serviceData, (byte)1);

                GCDispatcher.Instance.SendRequest(dr, RequestAvatarArticleGlass);
            }
            else
            {
                RequestAvatarArticleGlass();
            }
        }

        void RequestAvatarArticleGlass()
        {
            CDebug.Casino.Msg("Request Avatar Article Glass");
            if (AvatarArticles.Instance.avatarCharacters[0].avatarGlassOrHairShort == null)
            {
                DispatcherRequest dr;
                string serviceData = JsonTags.GetAvatarArticleAvailableRequest("6", 0).ToString();
                dr = new DispatcherRequest(ServiceTags.AVATAR_AVAILABLE_ARTICLES, serviceData, (byte)1);

                GCDispatcher.Instance.SendRequest(dr, RequestAvatarArticleDressForGirl);
            }
            else
            {
                RequestAvatarArticleDressForGirl();
            }
        }

        void RequestAvatarArticleDressForGirl()
        {
            CDebug.Casino.Msg("Request Avatar Article Dress GIrl");
            // The second character repeats the four slot checks with index 1, using its own
            // article codes for the cap/hair and glass/hair slots.
            if (AvatarArticles.Instance.avatarCharacters[1].avatarDress == null)
            {
                DispatcherRequest dr;
                string serviceData = JsonTags.GetAvatarArticleAvailableRequest("2", 1).ToString();
                dr = new DispatcherRequest(ServiceTags.AVATAR_AVAILABLE_ARTICLES, serviceData, (byte)1);

                GCDispatcher.Instance.SendRequest(dr, RequestAvatarArticleSkinForGirl);
            }
            else
            {
                RequestAvatarArticleSkinForGirl();
            }
        }

        void RequestAvatarArticleSkinForGirl()
        {
            CDebug.Casino.Msg("Request Avatar Article Skin GIrl");
            if (AvatarArticles.Instance.avatarCharacters[1].avatarSkin == null)
            {
                DispatcherRequest dr;
                string serviceData = JsonTags.GetAvatarArticleAvailableRequest("1", 1).ToString();
                dr = new DispatcherRequest(ServiceTags.AVATAR_AVAILABLE_ARTICLES, serviceData, (byte)1);

                GCDispatcher.Instance.SendRequest(dr, RequestAvatarArticleHairLong);
            }
            else
            {
                RequestAvatarArticleHairLong();
            }
        }

        void RequestAvatarArticleHairLong()
        {
            CDebug.Casino.Msg("Request Avatar Article Hair Long GIrl");
            if (AvatarArticles.Instance.avatarCharacters[1].avatarCapOrHairLong == null)
            {
                DispatcherRequest dr;
                string serviceData = JsonTags.GetAvatarArticleAvailableRequest("4", 1).ToString();
                dr = new DispatcherRequest(ServiceTags.AVATAR_AVAILABLE_ARTICLES, serviceData, (byte)1);

                GCDispatcher.Instance.SendRequest(dr, RequestAvatarArticleHairShort);
            }
            else
            {
                RequestAvatarArticleHairShort();
            }
        }

        void RequestAvatarArticleHairShort()
        {
            CDebug.Casino.Msg("Request Avatar Article Hair short GIrl");
            if (AvatarArticles.Instance.avatarCharacters[1].avatarGlassOrHairShort == null)
            {
                DispatcherRequest dr;
                string serviceData = JsonTags.GetAvatarArticleAvailableRequest("3", 1).ToString();
                dr = new DispatcherRequest(ServiceTags.AVATAR_AVAILABLE_ARTICLES, serviceData, (byte)1);

                // The last avatar step hands off to UpdateAnyPendingIABVerification whether or not
                // it sent a request.
                GCDispatcher.Instance.SendRequest(dr, UpdateAnyPendingIABVerification);
            }
            else
            {
                UpdateAnyPendingIABVerification();
            }
        }

        void UpdateAnyPendingIABVerification()
        {
            // Saves avatar articles once all eight slot checks are done, whether their data was
            // fetched or skipped. onGetUserData is then called directly rather than through the
            // dispatcher.
            AvatarArticles.Instance.SaveData();
            onGetUserData();
        }

        void onGetUserData()
        {
            CDebug.Casino.Msg("Set user data");
            UserInfo userInfo = UserInfo.Instance;
            // If no avatar info has been stored, the default dress is assigned locally and sent
            // with SET_USER_DATA. The callback is null, so the UI switch below does not wait for
            // that request.
            if (string.IsNullOrEmpty(userInfo.playerInfo.avatarInfo.info))
			{
                userInfo.playerInfo.avatarInfo.info = AvatarData.Instance.GetAvatarDefaultDress();
				DispatcherRequest dr;
                string serviceData = JsonTags.SetUserDataRequest().ToString();
                dr = new DispatcherRequest(ServiceTags.SET_USER_DATA, serviceData, (byte)1);
				GCDispatcher.Instance.SendRequest(dr, null);
			}

            DalreTro.UI.UIManager.Instance.toggleUI(ScreenInfo.Splash, ScreenInfo.MainScreen);

			if (UserInfo.Instance.isReturningUser)
			{
				// The dialog type depends on the counter before it is set. For example, a counter
				// of 0 shows CASH_GAME, then becomes 1, so every later call shows SNG unless
				// something else changes the counter.
				DalreTro.UI.UIManager.Instance.showUI(ScreenInfo.GetWelcomeBackDialogInfo(C.getReturningUserDialogCounter == 1 ? DalreTro.UI.GAME_TYPE.SNG : DalreTro.UI.GAME_TYPE.CASH_GAME));
				C.getReturningUserDialogCounter = 1;
			}
        }

        private void OnDestroy()
        {
			if (CasinoData.Instance.gameMode == 3)
			{
			}
        }

        public void AgainRequestGameServer()
        {
            // Disconnects the game client through the dispatcher, passing HandleAuthAfterSignOut
            // as the completion callback.
            GCDispatcher.Instance.DisconnectGameClient(HandleAuthAfterSignOut);
        }

        void HandleAuthAfterSignOut()
        {
            CDebug.Casino.Msg("Handle Auth after signout FB");
        }
    }
}

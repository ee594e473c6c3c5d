/*
 * Routes every UI event of the casino poker client to game actions: Start registers one handler
 * per screen or dialog on the shared UIManager listener, and each handler filters the events it
 * gets by type or Id. Handlers turn clicks into server requests through GCDispatcher or
 * GameClient, swap screens through UIManager, and load or destroy scene objects. Shared state
 * lives in singletons such as UserInfo, CasinoData, PrivateTableInvitationInfo and the C fields.
 * Many flows are chained through request callbacks: a stake choice passes a hand-strength-meter
 * gate, then a server availability check, then a casino walk, then a room request, and only then
 * loads the poker table.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using DalreTro.UI;
using System.Collections;
using UnityEngine.UI;
using Facebook.Unity;
using System.Collections.Generic;
using OnePF;
using com.zalrenix.server.client;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.server;
using com.zalrenix.dalretro.network;
using com.zalrenix.dalretro.ad;
using com.zalrenix.dalretro.privateTable;
using com.zalrenix.dalretro.fb;
using com.zalrenix.dalretro.poker;
using com.zalrenix.dalretro.assetBundles;

namespace com.zalrenix.dalretro.ui
{

	public class ScreenManager : MonoBehaviour
	{
		/// <summary>
		/// Negative sentinels returned by VerifyArticleAndGetPrice in place of a price, so they can
		/// be told apart from any zero or positive price.
		/// </summary>
		private const int ARTICLE_NOT_FOUND = -1;
		private const int LOW_BANK_ROLL = -2;
		private const int ARTICLE_ALREADY_PURCHASED = -3;
		/// <summary>
		/// Text passed to ScreenInfo.AlertSyncServer to pick the sync alert that is hidden once the
		/// room has been left.
		/// </summary>
		private const string TRY_TO_LEAVE_ROOM = "Try To Leave Room ";
		/// <summary>
		/// Both click constants double as indices into audioClips in PlayButtonClickSound, so
		/// audioClips needs entries at 0 and 1.
		/// </summary>
		public const int BUTTON_CLICK = 0;
		public const int BACK_BUTTON_CLICK = 1;

		/// <summary>
		/// Resource path that showResource loads through EnableAvatarMannequin to build the avatar
		/// preview object.
		/// </summary>
		public string avatarMannequinName;

		/// <summary>
		/// Live avatar preview instance. hideResource destroys it without clearing this field, and
		/// Unity's null check reports a destroyed object as null, so the next showResource builds a
		/// fresh copy.
		/// </summary>
		private GameObject avatarMannequinsManager;

		/// <summary>
		/// Component fetched from avatarMannequinsManager in EnableAvatarMannequin; the edit-avatar
		/// handlers use it to preview, switch and wear outfits.
		/// </summary>
		private AvatarMannequinsManager avatarMannequinsManagerScript;

		/// <summary>
		/// When true, SwitchView hides mirageInnerObj and clears the flag before the poker table is
		/// loaded.
		/// </summary>
		private bool isLeaveNewRoom = false;

		public string casinoMirageOuter;

		/// <summary>
		/// Resource path loaded asynchronously by InitCasinoWalk; the object created from it ends
		/// up in mirageInnerObj.
		/// </summary>
		public string casinoMirageInner;

		/// <summary>
		/// Used only when an offline user buys something: its StartGame runs before the purchase
		/// token is sent for verification.
		/// </summary>
		public BasicConnectionEstablisher basicConnectionEstablisher;

		public ADManager adManager;

		public AssetBundleManager assetBundleManager;

		public AudioSource buttonClickSound;

		public AudioClip[] audioClips;

		/// <summary>
		/// Scene object for casinoMirageInner. The async load callbacks set it, and SwitchView
		/// hides it before the table appears.
		/// </summary>
		private GameObject mirageInnerObj;

		/// <summary>
		/// [Ads Events]
		/// </summary>
		/// <param name="mEvent"></param>
		private void ADDialogEvent(UIEvent mEvent)
		{
			// Only the watch button is handled; the ad is shown with the general reward type,
			// which ends in an ad_reward server request.
			switch (mEvent.Id)
			{
				case WatchVedioDialog.WATCH:
					PlayButtonClickSound (BUTTON_CLICK);
					ShowAD (ADManager.WATCH_AD_TYPE_GENERAL);
					break;
			}
		}

		/// <summary>
		/// Plays an ad and then hands rewardType to HandleADResult. An offline user is checked for
		/// connectivity first, with a loader shown while the check runs. Online users go straight
		/// to the ad manager.
		/// </summary>
		private void ShowAD (int rewardType)
		{
			switch (CasinoData.Instance.gameMode) {
			case UserInfo.OFFLINE_USER:
				UIManager.Instance.showUI(ScreenInfo.CircularLoadingScreenInfo);

				// IsInternetConnected is a coroutine, so the answer arrives later in the callback;
				// until then the circular loader stays up.
				StartCoroutine (NetworkManager.Instance.IsInternetConnected ((bool isConnected) => {
					if (isConnected) {
						// The ad is requested with the general type on this path, while the reward
						// given afterwards still follows rewardType.
						adManager.ShowAD (ADManager.WATCH_AD_TYPE_GENERAL, () => {
							HandleADResult(rewardType);
						});
					} else {
						// With no connection the loader is swapped for an internet alert whose
						// button only closes it.
						UIManager.Instance.toggleUI (ScreenInfo.CircularLoadingScreenInfo, ScreenInfo.AlertInternet (ConnectionErrorInfo.CLOSE, null, false));
					}
				}));
				break;

			case UserInfo.ONLINE_FB_USER:
			case UserInfo.ONLINE_GUEST_USER:
				adManager.ShowAD (() => {
					HandleADResult(rewardType);
				});
				break;
			}
		}

		/// <summary>
		/// Grants what the ad earned. General ads ask the server for chips. Spin-wheel ads count
		/// locally toward a free spin. XP ads ask the server for XP. HSM ads unlock the meter for
		/// the session only.
		/// </summary>
		private void HandleADResult(int rewardType){
			switch (rewardType) {
			case ADManager.WATCH_AD_TYPE_GENERAL:
				RequestServerForReward (rewardType);
				break;
			case ADManager.WATCH_AD_TYPE_SPIN_WHEEL:
				// HandleSpinWheelResult resets this counter to 0 once a spin reward is claimed.
				C.getVideosWatchedForFreeSpin += 1;
				UIManager.Instance.updateUI (ScreenInfo.ShowFreeSpin);
				break;
			case ADManager.WATCH_AD_TYPE_INCREASE_XP:
				SendRequestToIncreaseXP();
				break;
			case ADManager.WATCH_AD_TYPE_HSM:
				// tempHSMStatus of 1 unlocks the meter as if bought; the rejoin quit and private
				// SnG rank handlers reset it to 0.
				UserInfo.Instance.tempHSMStatus = 1;
				UIManager.Instance.updateUI(ScreenInfo.GetHandStrengthMeterWatchVideoSuccessfullInfo);
				break;
			}
		}

		/// <summary>
		/// Requests the server for reward.
		/// 0 - Begginers
		/// 1 - 3 Hours Friendly
		/// </summary>
		private void RequestServerForReward (int rewardType)
		{
			// The reward type goes into the JSON body, so one ad_reward request name serves every
			// reward kind.
			string data = JsonTags.GetADRewardRequest (rewardType).ToString ();
			DispatcherRequest request = new DispatcherRequest ("ad_reward", data, (byte)1);
			GCDispatcher.Instance.SendRequest (request);
		}

		/// <summary>
		/// Sends the request to increase XP.
		/// </summary>
		private void SendRequestToIncreaseXP ()
		{
			string data = JsonTags.GetIncreaseXPRequest.ToString ();
			DispatcherRequest request = new DispatcherRequest ("increase_xp_via_ad", data, (byte)1);
			GCDispatcher.Instance.SendRequest (request);
		}

		/// <summary>
		/// Achievement events.
		/// </summary>
		/// <param name="mEvent">M event.</param>
		private void AchievementEventHandler(UIEvent mEvent){
			// Every registered handler receives the event, so each one that casts to a concrete
			// class first checks that the event really is that class.
			if (!(mEvent is AchievementEvent)) {
				return;
			}

			switch (mEvent.Id) {
			case  AchievementEvent.BACK_BTN_CLICK:
				PlayButtonClickSound (BACK_BUTTON_CLICK);
				UIManager.Instance.hideUI (ScreenInfo.GetAllAchievementAndCollectableInfo);
					break;
			}
		}

		/// <summary>
		/// ON CLICK EVENTS FOR PROFILE SCREEN.
		/// </summary>
		/// <param name="mEvent">UI Event.</param>
		private void CompletePlayerProfileScreenEvents(UIEvent mEvent){
			if (!(mEvent is CompleteUserProfileEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case CompleteUserProfileEvent.ON_CLICK_BACK_BTN:
					UIManager.Instance.hideUI (ScreenInfo.CloseCompletePlayerProfileInfo);
					PlayButtonClickSound (BACK_BUTTON_CLICK);
					break;
				case CompleteUserProfileEvent.ON_CLICK_FACEBOOK:
					PlayButtonClickSound(BUTTON_CLICK);
					// An offline player has no account to log out of, so the Facebook button
					// starts the switch to online play; for online players it toggles login and
					// logout.
					if(CasinoData.Instance.gameMode.Equals(UserInfo.OFFLINE_USER)){
						UIManager.Instance.hideUI (ScreenInfo.CloseCompletePlayerProfileInfo);
						SwitchToOnlineFromOffline();
					}
					else{
						HandleLoginLogout ();
					}
					break;
			case CompleteUserProfileEvent.ON_CLICK_BUY_CHIPS:
					PlayButtonClickSound(BUTTON_CLICK);
					OpenStoreScreen();
					break;
			case CompleteUserProfileEvent.ON_CLICK_MANAGE_FRIENDS:
				PlayButtonClickSound (BUTTON_CLICK);
				// Friend management needs a Facebook account; other modes get the
				// connect-with-Facebook prompt.
				if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
					// Written before the fetch so that whatever shows the fetched friends list can
					// tell it was opened from the profile screen; the table invite flow writes a
					// different mode.
					C.manageFriendScreenMode = ScreenInfo.MANAGE_FRND_FROM_PROFILE_SCREEN;
					FetchInGameFriendsList ();
				} else {
					UIManager.Instance.showUI (ScreenInfo.GetConnectWithFBInfo (true));
				}
				break;
			}
		}

		/// <summary>
		/// Shows the loader and asks the server for the in-game friends list. No completion
		/// callback is given here, so hiding the loader is left to whatever handles the response.
		/// </summary>
		private void FetchInGameFriendsList() {
			UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
			string data = JsonTags.GetFetchInGameFriendsList.ToString ();
			DispatcherRequest request = new DispatcherRequest ("frenemies_list", data, (byte)1);
			GCDispatcher.Instance.SendRequest(request);
		}

		/// <summary>
		///CONNECT WITH FB EVENTS
		/// </summary>
		/// <param name="mEvent">UI Event.</param>
		private void ConnectWithFBEventHandler(UIEvent mEvent){
			switch (mEvent.Id) {
			case ConnectWithFacebookEvent.FB_LOGIN:
				PlayButtonClickSound (BUTTON_CLICK);
				UIManager.Instance.hideUI(ScreenInfo.GetConnectWithFBInfo(false));
				// Same offline-versus-online split as the profile screen's Facebook button.
				if(CasinoData.Instance.gameMode.Equals(UserInfo.OFFLINE_USER)){
					SwitchToOnlineFromOffline();
				}
				else{
					HandleLoginLogout ();
				}
				break;
			}
		}

		/// <summary>
		/// [Double or Nothing Events]
		/// </summary>
		/// <param name="mEvent"></param>
		private void DoubleOrNothingBetSelectionEventHandler(UIEvent mEvent)
		{
			if (!(mEvent is DoubleOrNothingPopupEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case DoubleOrNothingPopupEvent.ON_CLICK_FREE_CHIPS:
					// Swaps the bet dialog for the ad dialog so the player can earn chips without
					// leaving the flow.
					UIManager.Instance.toggleUI (ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo (1), ScreenInfo.ADDialogInfo(false));
					PlayButtonClickSound (BUTTON_CLICK);
				break;

				case DoubleOrNothingPopupEvent.ON_CLICK_GET_CHIPS:
					UIManager.Instance.hideUI (ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo (1));
					OpenStoreScreen();
					PlayButtonClickSound (BUTTON_CLICK);
				break;

				// Stores the chosen bet before any request goes out, because both follow-up
				// requests depend on it being set.
				case DoubleOrNothingPopupEvent.ON_CLICK_NEXT:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo (1));
					UserInfo.Instance.doubleOrNothingBet = ((DoubleOrNothingPopupEvent)mEvent).amount;
					int screenNum = ((DoubleOrNothingPopupEvent)mEvent).screenNum;
					// Opened from the main menu (DOUBLE_OR_NOTHING_MODE), the bet starts a new
					// game after the server confirms it can be played. Opened from inside a game,
					// it sends a play-again message to the peers in the current room.
					if (screenNum == ScreenInfo.DOUBLE_OR_NOTHING_MODE) {
						UIManager.Instance.showUI(ScreenInfo.CircularLoadingScreenInfo);
						AskServerCanUserPlayGame ("can_play_don", SendDoubleOrNothingRoomRequest);
					} else {
						SendDoubleOrNothingPlayAgainRequest ();
					}
				break;
			}
		}

		/// <summary>
		/// Sends the double or nothing play again request.
		/// </summary>
		public void SendDoubleOrNothingPlayAgainRequest (){
			UIManager.Instance.showUI(ScreenInfo.CircularLoadingScreenInfo);
			CDebug.GServer.Log ("SEND Double or nothing play again REQUEST");
			GameClient.Instance.SendUpdatePeers (C.GetUtf8Bytes(JsonTags.GetDoNplayAgainRequest ().ToString()));
		}

		/// <summary>
		/// Sends the double or nothing RoomRequest.
		/// </summary>
		public void SendDoubleOrNothingRoomRequest(){
			if(DoNData.Instance.isServerGoingUndermaintenance == 1){
				UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
				UIManager.Instance.showUI(ScreenInfo.GetUpdateServerDialogInfo(PopupType.PLAY_OTHER_GAMES,true,true));
			}else{
				UIManager.Instance.hideUI(ScreenInfo.MainScreen);
				CDebug.GServer.Log ("SEND Double or nothing bet REQUEST");
				DispatcherRequest request = new DispatcherRequest ("double_or_nothing_game", (byte)10);
				GCDispatcher.Instance.SendRequest(request,LoadPokerTable);
				// gameType is set right after the request is queued; the play-again and kicked
				// dialogs later read it to reopen the matching buy-in dialog.
				UserInfo.Instance.gameType = JsonTags.DoN_GAME;
			}
		}

		/// <summary>
		/// [Double Or Nothing Events]
		/// </summary>
		/// <param name="mEvent"></param>
		private void DoubleOrNothingScreenEventHandler(UIEvent mEvent)
		{
			// Some cases cast on the Id alone with no type check, so only the event class that
			// owns each Id may use it.
			switch (mEvent.Id) {
				case CardDealEvent.CARD_DEAL_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);
					SendCardGuessedEvent (((CardDealEvent)mEvent).card);
					break;

				case DoubleOrNothingScreenEvent.ON_CLICK_EXIT:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.showUI(ScreenInfo.CircularLoadingScreenInfo);
					UIManager.Instance.hideUI(ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo (2));
					// Leaving goes through the server first; the table is torn down only in
					// onLeaveDoNRoomDone, after the server has answered.
					DispatcherRequest request = new DispatcherRequest ("leave_room", (byte)4);
					GCDispatcher.Instance.SendRequest (request,onLeaveDoNRoomDone);
				break;

				case DoubleOrNothingScreenEvent.ON_CLICK_GUESS_AGAIN:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.showUI(ScreenInfo.CircularLoadingScreenInfo);
					GameClient.Instance.SendUpdatePeers (C.GetUtf8Bytes(JsonTags.GetDoNGuessAgainRequest ().ToString()));
					break;

				case DoubleOrNothingScreenEvent.ON_CLICK_PLAY_AGAIN:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.showUI(ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo (2));
				break;
			}
		}

		/// <summary>
		/// Clears cached table data and destroys the table object, returns from the Double or
		/// Nothing HUD to the main screen, and, for online users, runs the post-game dialog
		/// sequence.
		/// </summary>
		private void onLeaveDoNRoomDone(){
			RefreshTableInfo.Clear ();
			destroyPokerGame ();
			UIManager.Instance.hideUI (ScreenInfo.CircularLoadingScreenInfo);
			UIManager.Instance.toggleUI (ScreenInfo.getDoubleOrNothingHUDInfo, ScreenInfo.MainScreen);
			if (CasinoData.Instance.gameMode != UserInfo.OFFLINE_USER) {
				ShowAppropriateDialog ();
			}
		}

		/// <summary>
		/// Sends the card guessed event.
		/// </summary>
		/// <param name="card">Card.</param>
		private void SendCardGuessedEvent(string card){
			// The payload is built in every mode but only sent when the player is online.
			byte[] data = C.GetUtf8Bytes (JsonTags.GetCardGuessedRequest (card).ToString ());
			if (CasinoData.Instance.gameMode != UserInfo.OFFLINE_USER) {
				GameClient.Instance.SendUpdatePeers (data);
			}
		}

		/// <summary>
		/// DOWNLOAD NEW FEATURE DIALOG INFO
		/// </summary>
		/// <param name="mEvent">UI event.</param>
		private void DownloadNewFeatureDialogEventHandler(UIEvent mEvent){
			if (!(mEvent is NewFeaturesEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case NewFeaturesEvent.ON_CLICK_SKIP_BTN:
					PlayButtonClickSound(BUTTON_CLICK);
					// The skip button hides the dialog using the invalid asset index, which the
					// download button treats as a request for all bundles.
					UIManager.Instance.hideUI(ScreenInfo.GetNewFeaturesDownloadInfo(0,AssetBundleManager.INVALID_ASSET_INDEX));
					break;
			case NewFeaturesEvent.ON_CLICK_DOWNLOAD_BTN:
					PlayButtonClickSound (BUTTON_CLICK);
					int assetIndex = ((NewFeaturesEvent)mEvent).assetIndex;
					CDebug.Sysouts.Log ("download event handler : " + assetIndex);
					// INVALID_ASSET_INDEX means no particular bundle was picked, so every bundle
					// is downloaded; otherwise only the bundle at assetIndex is fetched.
					if(assetIndex == AssetBundleManager.INVALID_ASSET_INDEX){
						StartCoroutine(assetBundleManager.DownloadAssets());
					}
					else{
						StartCoroutine (assetBundleManager.DownloadAsset (AssetBundleData.Instance.assetBundlesInfo [assetIndex]));
					}
					break;
			}
		}

		/// <summary>
		/// DRESS UP DIALOG MANAGER.
		/// Works when any new suit is brought by user.
		/// </summary>
		/// <param name="mEvent">UI Event.</param>
		private void DressUpDialogEventHandler(UIEvent mEvent){
			if (!(mEvent is DressUPDialogEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case DressUPDialogEvent.ON_CLICK_EDIT_AVATAR:
					// Replaces the dress-up prompt with the outfit editor and builds the 3D
					// preview the editor works on.
					UIManager.Instance.toggleUI (ScreenInfo.getDressUpDialoginfo, ScreenInfo.EditAvatarOutfitInfo (false));
					EnableAvatarMannequin ();
					PlayButtonClickSound (BUTTON_CLICK);
					break;
			}
		}

		/// <summary>
		/// EDIT AVATAR EVENT HANDLER
		/// </summary>
		/// <param name="mEvent">UI Event</param>
		private void EditAvatarEvent(UIEvent mEvent){
			// Some cases cast on the Id alone with no type check, so only the event class that
			// owns each Id may use it.
			switch (mEvent.Id) {
				case ArticleSelectedEvent.ARTICLE_CLICKED:
					// Clicks that arrive while the preview is missing or destroyed only play the
					// sound; there is nothing to dress.
					if(avatarMannequinsManager != null){
						OnClothesChanged((ArticleSelectedEvent)mEvent);
						CDebug.Sysouts.Log("Dress code = "+((ArticleSelectedEvent)mEvent).code);
					}
					PlayButtonClickSound (BUTTON_CLICK);
				break;

				case EditAvatarButtonsClickEvent.BACK_BTN_CLICK:
					// The preview is destroyed before the editor closes so it does not linger in
					// the scene behind the main screen.
					hideResource(avatarMannequinsManager);
					UIManager.Instance.hideUI(ScreenInfo.EditAvatarOutfitInfo(false));
					PlayButtonClickSound (BACK_BUTTON_CLICK);
				break;

				case ActualDressPurchaseOrUseEvent.ACTUAL_DRESS_SELECTED_EVENT:
					OnClothesPurchaseEvent ((ActualDressPurchaseOrUseEvent)mEvent);
				break;

				case MaleFemaleSwitchEvent.SWITCH:
					OnAvatarSwitch ();
					PlayButtonClickSound (BUTTON_CLICK);
				break;

				case PurchaseVarifiedDoneEvent.DONE:
					// The purchase confirmation may arrive after the editor has closed, so the
					// script reference is checked first.
					if (avatarMannequinsManagerScript != null) {
						avatarMannequinsManagerScript.OnPurchaseDone ();
					}
					break;

				case EditAvatarButtonsClickEvent.STORE_BTN_CLICK:
					PlayButtonClickSound (BUTTON_CLICK);
					// The preview is destroyed before the store opens; it is built again when the
					// editor regains focus.
					hideResource (avatarMannequinsManager);
					OpenStoreScreen ();
				break;

				case EditAvatarWindowFocusChangeEvent.EDIT_AVATAR_WINDOW_FOUCS_CHANGE:
					HandleWindowsFoucsChanged(((EditAvatarWindowFocusChangeEvent)mEvent).focus);
				break;
			}
		}

		/// <summary>
		/// The editor loses focus when another screen covers it. The preview is destroyed then and
		/// recreated through EnableAvatarMannequin when focus returns.
		/// </summary>
		private void HandleWindowsFoucsChanged(bool focus){
			if (focus) {
				EnableAvatarMannequin();
			} else {
				hideResource (avatarMannequinsManager);
			}
		}

		/// <summary>
		/// EVENT ON DRESS PURCHASE IN EDIT AVATAR SCREEN.
		/// </summary>
		/// <param name="mEvent">ActualDressPurchaseOrUseEvent.</param>
		private void OnClothesPurchaseEvent(ActualDressPurchaseOrUseEvent mEvent){
			// A purchase is sent only when VerifyArticleAndGetPrice returns a real price; low
			// bankroll shows the insufficient-chips dialog, and not found or already owned does
			// nothing.
			if (mEvent.isPurchase) {
				int id = mEvent.articleID;

				int price = VerifyArticleAndGetPrice(id);

				if(price == LOW_BANK_ROLL){
					UIManager.Instance.showUI(ScreenInfo.GetInsufficientChipsInfo);
				}
				else if(price != ARTICLE_NOT_FOUND && price != ARTICLE_ALREADY_PURCHASED){
					// The article code and price are recorded in C before the request is sent, so
					// they are in place when the purchase result is handled.
					C.ArticleInfo = mEvent.code;
					C.ArticlePrice = price;
					SendArticlePurchaseRequest (id, false);
				}

			} else {
				// Wearing an owned article updates the preview and saves the avatar to the server
				// right away.
				avatarMannequinsManagerScript.UseDress (mEvent.code);
				SendRequestAvatarSwitchRequestToServer ();
			}
		}

		/// <summary>
		/// Verifies the article existance by article id
		/// For edit avatar
		/// </summary>
		/// <returns>The article price or an error code.</returns>
		/// <param name="articleID">Article identifier.</param>
		private int VerifyArticleAndGetPrice(int articleID){
			// Checks in order: owned gives -3, unknown price gives -1, price above bankroll gives
			// -2, and otherwise the price is returned. With a price of 1200, a bankroll of 1000
			// gives -2 and a bankroll of 1200 returns 1200.
			AvatarArticles tmpAvatarArticles = AvatarArticles.Instance;
			if (!tmpAvatarArticles.IsArticleAlreadyPurchased (articleID)) {
				PlayerInfo playerInfo = UserInfo.Instance.playerInfo;
				// The price depends on the avatar type, so the same article ID can cost different
				// amounts for each avatar type.
				int articlePrice = tmpAvatarArticles.GetArticlePrice (articleID, playerInfo.avatarInfo.typeIndex);

				if (articlePrice == ARTICLE_NOT_FOUND) {
					CDebug.GServer.Log ("Article not found");
					return ARTICLE_NOT_FOUND;
				}

				if (articlePrice > playerInfo.bankRoll) {
					CDebug.GServer.Log ("low bankRoll");
					return LOW_BANK_ROLL;
				}

				if (articlePrice <= playerInfo.bankRoll) {
					return articlePrice;
				}
			} else {
				CDebug.GServer.Log ("Article already purchased.");
				return ARTICLE_ALREADY_PURCHASED;
			}

			return ARTICLE_NOT_FOUND;
		}

		/// <summary>
		/// Sends the article purchase request.
		/// </summary>
		/// <param name="articleID">Article identifier.</param>
		/// <param name="isArticleOnDiscount">If set to <c>true</c> the article is on discount.</param>
		private void SendArticlePurchaseRequest (int articleID, bool isArticleOnDiscount = false){
			// The ID is wrapped in a one-element array so the same request can carry several
			// articles; the discount flag goes in the same body.
			string data = JsonTags.GetAvatarArticlePurchaseRequest (new string[]{ articleID.ToString () }, isArticleOnDiscount).ToString ();
			DispatcherRequest request = new DispatcherRequest ("avatar_buy_articles", data, (byte)1);
			GCDispatcher.Instance.SendRequest (request);
		}

		/// <summary>
		/// Switches the avatar between type 0 and type 1 and saves the choice.
		/// </summary>
		private void OnAvatarSwitch(){
			// Called before the index flips, so it runs while typeIndex still holds the old avatar
			// type.
			avatarMannequinsManagerScript.DisablePreviousAvatar ();
			PlayerInfo playerInfo = UserInfo.Instance.playerInfo;
			// Toggles between the two avatar types: 0 becomes 1 and 1 becomes 0.
			playerInfo.avatarInfo.typeIndex = playerInfo.avatarInfo.typeIndex == 0 ? 1 : 0;
			avatarMannequinsManagerScript.OnAvatarSwitch();
			UIManager.Instance.updateUI (ScreenInfo.EditAvatarOutfitInfo(false));
			SendRequestAvatarSwitchRequestToServer ();
		}

		/// <summary>
		/// When Clothes changed assign that clothes to respective avatar type
		/// </summary>
		/// <param name="mEvent">Mevent.</param>
		private void OnClothesChanged(ArticleSelectedEvent mEvent){
			avatarMannequinsManagerScript.OnClothesChanged (mEvent.type,mEvent.code);
		}

		/// <summary>
		/// Builds the preview if it is missing or was destroyed, activates it, and refreshes the
		/// script reference, which the edit-avatar handlers need to be current.
		/// </summary>
		private void EnableAvatarMannequin(){
			showResource (avatarMannequinName, ref avatarMannequinsManager);
			avatarMannequinsManagerScript = (AvatarMannequinsManager)avatarMannequinsManager.GetComponent ("AvatarMannequinsManager");
		}

		/// <summary>
		/// When edit avatar screen closed then must send request
		/// avatar switch request
		/// </summary>
		private void SendRequestAvatarSwitchRequestToServer(){
			// Sends the full user data through set_user_data, so the avatar type and the outfit
			// are saved together.
			String data = JsonTags.SetUserDataRequest ().ToString ();
			DispatcherRequest request = new DispatcherRequest ("set_user_data", data, (byte)1);
			GCDispatcher.Instance.SendRequest (request);
		}

		/// <summary>
		/// FB invite dialog event.
		/// </summary>
		/// <param name="mEvent">M event.</param>
		private void FBInviteDialogEvent(UIEvent mEvent)
		{
			switch (mEvent.Id) {
				case FacebookInviteDialog.INVITE:
					PlayButtonClickSound (BUTTON_CLICK);
					// The invite dialog is hidden before the Facebook app invite opens.
					UIManager.Instance.hideUI (ScreenInfo.GetFBInviteDialoginfo);
					ShareAppViaFB ();
				break;
			}

		}

		/// <summary>
		///FB INVITE NOTIFICATION SCREEN EVENT HANDLER
		/// </summary>
		/// <param name="mEvent">UI Event.</param>
		private void FBInviteNotificationScreeenEventHandler(UIEvent mEvent){
			if (!(mEvent is NotificationEvent)) {
				return;
			}

			switch (mEvent.Id) {
			case NotificationEvent.ON_CLICK_NOTIFICATION:
				PlayButtonClickSound (BUTTON_CLICK);
				// The notification ID finds the room ID the invite points to and is passed on, so
				// the invitation can be deleted once the room status is known.
				string notificationID = ((NotificationEvent)mEvent).notificationID;
				CheckPVTRoomStatus (PrivateTableInvitationInfo.Instance.GetRoomID (notificationID), notificationID);
				break;
			case NotificationEvent.DELETED_NOTIFICATION_LIST:
				PlayButtonClickSound (BUTTON_CLICK);
				List < string > selectedNotification = ((NotificationEvent)mEvent).notificationList;
					// An empty selection sends nothing.
					if (selectedNotification.Count > 0) {
						DeleteSelectedFBNotifications (selectedNotification);

					}
				break;
			}
		}

		/// <summary>
		/// Deletes each selected invitation locally first and refreshes the main screen badge after
		/// each one. It then asks Facebook to delete it too, and ignores the result of that call.
		/// </summary>
		private void DeleteSelectedFBNotifications (List<string> selectedNotification)
		{
			List<string>.Enumerator it = selectedNotification.GetEnumerator();
			string notificationID = string.Empty;
			while (it.MoveNext()) {
				notificationID = it.Current;
				// Null or empty IDs are skipped, so blank entries in the list do no harm.
				if (!string.IsNullOrEmpty(notificationID)) {
					PrivateTableInvitationInfo.Instance.DeleteFBInvitation (notificationID);
					UIManager.Instance.updateUI(ScreenInfo.GetMainScreenNotificationInfo(PrivateTableInvitationInfo.Instance.fBInvitations.Count));
					FbUtil.Instance.DeletePVTTableInvitation (notificationID, (IGraphResult result) => {});
				}
			}
		}

		/// <summary>
		/// To Check PVT Room Status and Send respective info
		/// if room full  dialog
		/// 	 destroyed dialog
		/// 	 started - spectator mode
		/// if room available then ask user to buy in.
		/// </summary>
		private void CheckPVTRoomStatus(string roomID, string notificationID = null)
		{
			CDebug.GServer.Log(" Checking PVT Room status  ");
			UIManager.Instance.showUI(ScreenInfo.CircularLoadingScreenInfo);
			DispatcherRequest request = new DispatcherRequest("check_pvt_room_status", JsonTags.GetPVTRoomCheckStatusRequest(roomID).ToString(), (byte)1);
			GCDispatcher.Instance.SendRequest(request,()=>{
				OnPVTRoomStatusFetched();
				// Joining by typed room ID passes no notification ID, so there is no invitation to
				// delete.
				if(notificationID != null){
					DeleteFBInvitation (notificationID);	
				}
			});
		}

		/// <summary>
		/// Dns the pvt room status checked.
		/// 0 => room_available   
		/// 1 => room_full
		/// 2 => room_destroyed
		/// 3 => room_started
		/// </summary>
		public void OnPVTRoomStatusFetched()
		{
			
			switch (PrivateTableInvitationInfo.Instance.tempPVTroomStatus) {
				// A joiner is never the host, so the host-only start request in
				// SendStartPvtRequest is blocked for them.
				case C.PVT_ROOM_STATUS_JOIN:
					UserInfo.Instance.isPVTHost = false;
					UIManager.Instance.hideUI (ScreenInfo.GetPrivateTableMainScreenInfo);
					if(string.Compare(PrivateTableInvitationInfo.Instance.privateTableProperties.roomName , JsonTags.PVT_TABLE_SNG) == 0){
						// The buy-in is compared inclusively: with an sngAmount of 5000, a
						// bankroll of 5000 joins, and 4999 shows the insufficient-chips dialog.
						if (PrivateTableInvitationInfo.Instance.privateTableProperties.sngAmount <= UserInfo.Instance.playerInfo.bankRoll) {
							InitSendingPVTSNGRequest ();
						} else {
							UIManager.Instance.showUI (ScreenInfo.GetPrivateTableInsufficientChipsInfo);
						}
					}
					else{
						// A holdem table still needs a stake choice, so the invite list is
						// replaced by the buy-in dialog marked as coming from Facebook.
						UIManager.Instance.toggleUI(ScreenInfo.GetFBInviteHideInfo,ScreenInfo.PrivateTableBuyInInfo(NotificationType.FB));
					}
				break;
				case C.PVT_ROOM_STATUS_FULL:
					UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
					UIManager.Instance.updateUI(ScreenInfo.GetRoomStateDropDownInfo(ROOM_STATUS.room_full));
					UIManager.Instance.updateUI(ScreenInfo.GetRoomStateDropDownInfoForJoiningRoomWithID(ROOM_STATUS.room_full));
				break;
				case C.PVT_ROOM_STATUS_DESTROY:
					UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
					UIManager.Instance.updateUI(ScreenInfo.GetRoomStateDropDownInfo(ROOM_STATUS.room_destroyed));
					UIManager.Instance.updateUI(ScreenInfo.GetRoomStateDropDownInfoForJoiningRoomWithID(ROOM_STATUS.room_destroyed));
				break;
				case C.PVT_ROOM_STATUS_SNG_STARTED:
					UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
					UIManager.Instance.updateUI(ScreenInfo.GetRoomStateDropDownInfo(ROOM_STATUS.room_started));
					UIManager.Instance.updateUI(ScreenInfo.GetRoomStateDropDownInfoForJoiningRoomWithID(ROOM_STATUS.room_started));
				break;
			}


		}


		/// <summary>
		/// Join PVT With room ID.
		/// </summary>
		public void JoinPVTSNGWithRoomID (bool loadPokerTable = true)
		{
			CDebug.GServer.Log(" Join PVT sng Room  " + PrivateTableInvitationInfo.Instance.privateTableProperties.roomId);
			DispatcherRequest request = new DispatcherRequest ("pvt_table_sng", (byte)18);
			UIManager.Instance.hideUI (ScreenInfo.MainScreen);
			if (loadPokerTable) {
				GCDispatcher.Instance.SendRequest (request, LoadPokerTable);
			} else {
				GCDispatcher.Instance.SendRequest (request);
			}
		}

		/// <summary>
		/// Dns the pvt room status checked.
		/// </summary>
		/// <param name="notificationID">Notification identifier.</param>
		private void OnPVTRoomStatusChecked(string notificationID)
		{
			CDebug.Sysouts.Log("Room status checked");
		}

		/// <summary>
		/// Unlike the bulk delete, the local invitation list and badge change only after Facebook
		/// reports success.
		/// </summary>
		private void DeleteFBInvitation(string notificationID){
			FbUtil.Instance.DeletePVTTableInvitation(notificationID, (IGraphResult result) => {
				// string.Compare with null returns 0 only when Error is null, so any error text,
				// empty included, counts as a failure.
				if(string.Compare (result.Error, null) == 0){
					PrivateTableInvitationInfo.Instance.DeleteFBInvitation(notificationID);
					UIManager.Instance.updateUI(ScreenInfo.GetFBInviteShowInfo);
					UIManager.Instance.updateUI(ScreenInfo.GetMainScreenNotificationInfo(PrivateTableInvitationInfo.Instance.fBInvitations.Count));
				}
			});
		}

		/// <summary>
		/// Init the sending PVT SnG request.
		/// When user accepts FB Invite or purchased with chips  request S of PVT joining
		/// </summary>
		private void InitSendingPVTSNGRequest(bool loadPokerTable = true){
			UserInfo.Instance.selectedBuyIn = PrivateTableInvitationInfo.Instance.privateTableProperties.sngAmount;
			UIManager.Instance.hideUI (ScreenInfo.GetFBInviteHideInfo);
			JoinPVTSNGWithRoomID (loadPokerTable);
		}
			
		/// <summary>
		///SPIN WHEEL RESULT EVENT HANDLER
		/// </summary>
		/// <param name="mEvent">M event.</param>
		private void HandleSpinWheelResult(UIEvent mEvent){
			if (!(mEvent is FreeSpinEvent)) {
				return;
			}

			switch (mEvent.Id) {
			case FreeSpinEvent.SPIN_REWARD_EVENT:
				PlayButtonClickSound (BUTTON_CLICK);
				// The spin reward is claimed by amount, which GetRewardSpinID turns into a reward
				// ID; the watched-video counter is then reset for the next spin.
				ClaimDailySpin(((FreeSpinEvent)mEvent).rewardAmt);
				C.getVideosWatchedForFreeSpin = 0;
			break;
			case FreeSpinEvent.OPEN_STORE_EVENT:
				PlayButtonClickSound (BUTTON_CLICK);
				UIManager.Instance.hideUI (ScreenInfo.HideFreeSpin);
				OpenStoreScreen();
			break;
			case FreeSpinEvent.CLOSE_FREE_SPIN_SCREEN_EVENT:
				PlayButtonClickSound (BUTTON_CLICK);
				UIManager.Instance.hideUI (ScreenInfo.HideFreeSpin);
			break;
			case FreeSpinEvent.TIME_COMPLETE_EVENT:
				// When the spin timer runs out, the server is asked to refresh the daily spin; no
				// UI change happens here.
				PingServerToUpdateDailySpin ();
			break;
			case FreeSpinEvent.WATCH_VEDIO_EVENT:
				PlayButtonClickSound (BUTTON_CLICK);
				ShowAD (ADManager.WATCH_AD_TYPE_SPIN_WHEEL);
			break;
			case FreeSpinEvent.FB_SHARE_FREE_SPIN:
				PlayButtonClickSound (BUTTON_CLICK);
				// The free spin is granted only when the share result has no error and its
				// "posted" entry is true; a cancelled or failed share gives nothing.
				FbUtil.Instance.ShareOnTimeline ((IShareResult result)=>{
					if(string.Compare(result.Error , null) == 0){
						if(result.ResultDictionary.ContainsKey("posted")){
							bool haveShared = (bool)result.ResultDictionary["posted"];
							if(haveShared){
								// 4000 is looked up in RewardSpin.rewardSpinInfos, and the share
								// time is recorded in C.oldDateForIncentivisedFBSharing before the
								// reward dialog is refreshed.
								ClaimDailySpin(4000);
								C.oldDateForIncentivisedFBSharing = DateTime.Now;
								UIManager.Instance.updateUI (ScreenInfo.UpdateFreeSpinRewardDialog);
							}
						}
					}
				});
			break;
			}
		}

		/// <summary>
		/// Claims the daily spin.
		/// </summary>
		/// <param name="amount">Amount.</param>
		private void ClaimDailySpin(int amount){
			// Sends the reward ID, not the amount, to claim_spin_reward_video.
			DispatcherRequest request;
			string data = JsonTags.GetRewardSpinClaimRequest (GetRewardSpinID (amount)).ToString ();
			request = new DispatcherRequest ("claim_spin_reward_video", data, (byte)1);
			GCDispatcher.Instance.SendRequest (request);
		}

		/// <summary>
		/// Pings the server to update daily spin.
		/// </summary>
		private void PingServerToUpdateDailySpin(){
			DispatcherRequest request;
			string data = JsonTags.GetPingServerToUpdateDailySpin ().ToString ();
			request = new DispatcherRequest ("claim_spin_reward_by_time", data, (byte)1);
			GCDispatcher.Instance.SendRequest (request);
		}

		/// <summary>
		/// Linear scan; the first entry whose rewardAmount equals amount wins. If no entry matches,
		/// an error is logged and -1 is returned, and ClaimDailySpin sends that -1 as the ID.
		/// </summary>
		private int GetRewardSpinID(int amount){
			int len = RewardSpin.rewardSpinInfos.Length;
			for(int i = 0 ; i < len ; i++){
				if (RewardSpin.rewardSpinInfos [i].rewardAmount == amount) {
					return RewardSpin.rewardSpinInfos [i].rewardID;
				}
			}
			CDebug.Error ("ID not present in reward spin info");
			return -1;
		}

		/// <summary>
		/// [HSM Work]
		/// </summary>
		/// <param name="mEvent"></param>
		private void HSMDialogEventHandler(UIEvent mEvent){
			if (!(mEvent is HandStrengthMeterDialogEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case HandStrengthMeterDialogEvent.ON_CLICK_HSM_PLAY: 
					PlayButtonClickSound (BUTTON_CLICK);
					// The play button resumes the flow that the meter dialog interrupted;
					// requestType records which game was chosen before the dialog appeared.
					switch(((HandStrengthMeterDialogEvent)mEvent).requestType){
						case JsonTags.CAN_PLAY_POKER:
						AskServerCanUserPlayGame(JsonTags.CAN_PLAY_POKER, OnDoorsOpenForPoker);
						break;

						case JsonTags.CAN_PLAY_SnG:
						// The SnG tournament is identified only by selectedBuyIn, set earlier by
						// the buy-in dialogs, and billionaire is checked first; a buy-in matching
						// none of the three goes to the plain SnG callback.
						if(UserInfo.Instance.selectedBuyIn == SnGData.SnGBillionaireBuyIn){
							AskServerCanUserPlayGame(JsonTags.CAN_PLAY_SnG, OnDoorsOpenForSnGBillionaire);
						}
						else if(UserInfo.Instance.selectedBuyIn == SnGData.SnGMillionaireBuyIn){
							AskServerCanUserPlayGame(JsonTags.CAN_PLAY_SnG, OnDoorsOpenForSnGMillionaire);
						}
						else if(UserInfo.Instance.selectedBuyIn == SnGData.SnGBlackTieBuyIn){
							AskServerCanUserPlayGame(JsonTags.CAN_PLAY_SnG, OnDoorsOpenForSnGBlackTie);
						}
						else{
							AskServerCanUserPlayGame(JsonTags.CAN_PLAY_SnG, OnDoorsOpenForSnG);
						}
						break;

						case JsonTags.CAN_PLAY_PVT_HOLDEM:
						// Private holdem reuses the poker availability check and private SnG
						// reuses the SnG check; only the callback differs.
						AskServerCanUserPlayGame(JsonTags.CAN_PLAY_POKER, OnDoorsOpenForPVTHoldem);
						break;

						case JsonTags.CAN_PLAY_PVT_SNG:
						AskServerCanUserPlayGame(JsonTags.CAN_PLAY_SnG, OnDoorsOpenForPVTSnG);
						break;
					}
					break;

					case HandStrengthMeterDialogEvent.ON_CLICK_HSM_WATCH_VIDEO:
						PlayButtonClickSound (BUTTON_CLICK);
						ShowAD (ADManager.WATCH_AD_TYPE_HSM);
					break;
			}
		}

		/// <summary>
		/// [Poker Hud Events]
		/// </summary>
		/// <param name="mEvent"></param>
		public void onHudEvent(UIEvent mEvent){
			// Some cases cast on the Id alone with no type check, so only the event class that
			// owns each Id may use it.
			switch (mEvent.Id) {
				case PreEmptiveMoveEvent.PRE_EMPTIVE_MOVES_ID:
					PreEmptiveMoveEvent tmpEvent = (PreEmptiveMoveEvent)mEvent;
					string preEmptiveMove = tmpEvent.preEmptiveMove;
					// A pre-chosen action is only stored; sending it is left to whoever reads
					// preSelectedAction.
					UserInfo.Instance.preSelectedAction = preEmptiveMove;
					break;
				case PlayerActionEvent.POKER_ACTION_EVENT:
					PlayerAction action = ((PlayerActionEvent)mEvent).action; 
					string data = JsonTags.GetActionRequest (action.action,action.amount).ToString();
					
					// Offline play goes through GameClientOffline, so actions work without a
					// server; online play goes through GameClient.
					if(CasinoData.Instance.gameMode == UserInfo.OFFLINE_USER){
						GameClientOffline.Instance.SendUpdatePeers(C.GetUtf8Bytes(data));
					}else{
						GameClient.Instance.SendUpdatePeers(C.GetUtf8Bytes(data));
					}
					// Adds the action's amount to the running total for the hand;
					// onLeavePokerRoomDone logs it as the amount lost before UserInfo is reset.
					UserInfo.Instance.totalAmountInCurrentHand += action.amount;
				break;
				case ChatActionEvent.CHAT_ACTION_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);
					// Chat exists only online; offline the click just plays the sound.
					if (CasinoData.Instance.gameMode != UserInfo.OFFLINE_USER) {
						string message = ((ChatActionEvent)mEvent).message;
						GameClient.Instance.SendChat (JsonTags.GetChatResponse (message).ToString ());
					}
					break;
				case ExitHudPopupEvent.YES:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.updateUI (ScreenInfo.GetWaitingForPlayersScreenInfo (false));
					UIManager.Instance.showUI(ScreenInfo.CircularLoadingScreenInfo);
					// The table is torn down in onLeavePokerRoomDone only after the server
					// confirms the leave.
					DispatcherRequest request = new DispatcherRequest ("leave_room", (byte)4);
					GCDispatcher.Instance.SendRequest (request,onLeavePokerRoomDone);
				break;
				case PlayerProfileEvent.HUD_PLAYER_PROFILE_ID:
					if (CasinoData.Instance.gameMode != UserInfo.OFFLINE_USER) {
						PlayButtonClickSound (BUTTON_CLICK);
						int pIndex = ((PlayerProfileEvent)mEvent).pIndex;
						RefreshTableInfo refreshInfo = RefreshTableInfo.Instance;
						// Every player whose seatIndex matches the tapped seat gets a player_info
						// request; normally that is one player.
						foreach (PlayerInfo playerInfo in refreshInfo.playersInfo.Values) {
							if (pIndex == playerInfo.seatIndex) {
								SendPlayerFriendInfoRequestFromRoom (playerInfo.playerId);
							}
						}
					}
					break;
				case SoundActionEvent.SOUND_ACTION_EVENT:
					// The sound flag flips before the click plays, so turning sound on plays the
					// click and turning it off stays silent.
					C.isSound = !C.isSound;
					PlayButtonClickSound (BUTTON_CLICK);
					break;
				case VibrateActionEvent.VIBRATE_ACTION_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);
					C.isViberate = !C.isViberate;
					break;
				case MusicActionEvent.MUSIC_ACTION_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);
					C.isMusic = !C.isMusic;
					// Music needs AdjustMusic to take effect at the table; the sound and vibrate
					// flags are just read where they are used.
					PokerInGameSound.AdjustMusic ();
					break;
				case HandStrengthMeterClickEvent.ON_CLICK_HSM:
					PlayButtonClickSound (BUTTON_CLICK);
					HandleHSMClickEvent ();
					break;
				case TipDealerEvent.ON_CLICK_TIP_DEALER:
					PlayButtonClickSound (BUTTON_CLICK);
					SendTipDealerRequest ();
					break;
				case PrivateTableTimerCompleteEvent.ON_CLICK_START_BUTTON:
					PlayButtonClickSound (BUTTON_CLICK);
					SendStartPvtRequest ();
					break;
				case UserProfileAddFrndEvent.ON_CLICK_ADD_FRND:
					PlayButtonClickSound (BUTTON_CLICK);
					GameClient.Instance.SendUpdatePeers (C.GetUtf8Bytes (JsonTags.GetAddFrenemiesRequest (((UserProfileAddFrndEvent)mEvent).fBiD).ToString ()));
					break;
			}
		}

		/// <summary>
		/// Only the host may start a private table; for other players the click does nothing
		/// besides the sound.
		/// </summary>
		private void SendStartPvtRequest (){
			if (UserInfo.Instance.isPVTHost) {
				GameClient.Instance.SendUpdatePeers (C.GetUtf8Bytes (JsonTags.GetStartPVTRequest.ToString ()));
			}
		}

		/// <summary>
		/// For tipping dealer
		/// </summary>
		private void SendTipDealerRequest(){
			GameClient.Instance.SendUpdatePeers (C.GetUtf8Bytes (JsonTags.GetTipDealerRequest.ToString ()));
		}

		/// <summary>
		/// When user click on HSM in hud
		/// </summary>
		private void HandleHSMClickEvent(){
			// The meter can be used when bought (HSMStatus 1) or unlocked by an ad for the session
			// (tempHSMStatus 1).
			if (UserInfo.Instance.playerInfo.HSMStatus == 1 || UserInfo.Instance.tempHSMStatus == 1) {
				// The assignment flips isHSMOn and passes the new value on, so a meter that was
				// off is shown as on.
				UIManager.Instance.updateUI (ScreenInfo.GetHandStrengthToggleInfo (UserInfo.Instance.isHSMOn = !UserInfo.Instance.isHSMOn));
			} else {
				UIManager.Instance.updateUI (ScreenInfo.GetHSMPurchaseInfo);
				// The flag makes ShowAppropriateDialog offer the meter once the player has left
				// the table.
				UserInfo.Instance.clickedOnUnpurchasedHSM = true;
			}
		}

		/// <summary>
		/// Sends the player friend info request from room.
		/// </summary>
		/// <param name="playerID">Player identifier.</param>
		private void SendPlayerFriendInfoRequestFromRoom(string playerID){
			DispatcherRequest request;
			string data = JsonTags.GetOtherplayerInfoRequest(playerID).ToString();
			request = new DispatcherRequest ("player_info", data, (byte)6);
			GCDispatcher.Instance.SendRequest (request);
		}

		/// <summary>
		/// Runs after the server confirms the leave: resets per-hand user state and table data,
		/// destroys the table, and returns from the HUD to the main screen.
		/// </summary>
		private void onLeavePokerRoomDone(){
			CDebug.Sysouts.Log ("User will loose " + UserInfo.Instance.totalAmountInCurrentHand);
			UserInfo.Instance.ResetValues ();
			RefreshTableInfo.Clear ();
			destroyPokerGame ();
			UIManager.Instance.hideUI (ScreenInfo.CircularLoadingScreenInfo);
			UIManager.Instance.toggleUI (ScreenInfo.PokerHud, ScreenInfo.MainScreen);
			if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
				// Only Facebook users refresh their private table invites on the way back.
				FbUtil.Instance.FetchLatestPVTInvites ();
			}
			if(CasinoData.Instance.gameMode != UserInfo.OFFLINE_USER){
				ShowAppropriateDialog ();
			}
		}

		private void onLeaveNewRoom(){
			destroyPokerGame ();
			isLeaveNewRoom = true;
			UIManager.Instance.hideUI (ScreenInfo.AlertSyncServer(TRY_TO_LEAVE_ROOM));
			UIManager.Instance.toggleUI (ScreenInfo.PokerHud, ScreenInfo.PokerStakesInfo);
			showResource (casinoMirageInner, ref mirageInnerObj);
			((HallEventManager)mirageInnerObj.GetComponent ("HallEventManager")).ActivateHallCamera ();
		}

		/// <summary>
		/// FindGameObjectWithTag returns one object, so only the first object tagged poker_game is
		/// destroyed; nothing happens when none exists.
		/// </summary>
		private void destroyPokerGame (){
			GameObject tmpPokerGameObj = GameObject.FindGameObjectWithTag ("poker_game");
			if (tmpPokerGameObj != null) {
				Destroy (tmpPokerGameObj);
			}
		}

		/// <summary>
		/// Shows at most one follow-up dialog when the player returns from a table. Level-up comes
		/// first, then the unbought meter offer, then C.getDialogCounter steps 1 to 4.
		/// </summary>
		private void ShowAppropriateDialog(){

			//Level up dialog.
			if (UserInfo.Instance.isLevelUp) {
				UIManager.Instance.showUI (ScreenInfo.GetLevelUpDialogInfo (true));
				UserInfo.Instance.isLevelUp = false;
				UIManager.Instance.updateUI (ScreenInfo.MainScreen);
				return;
			}

			if (UserInfo.Instance.clickedOnUnpurchasedHSM) {
				UIManager.Instance.showUI (ScreenInfo.GetHandStrengthDialogInfo (string.Empty, false));
				UserInfo.Instance.clickedOnUnpurchasedHSM = false;
				return;
			}


			//Show Appropriate dialog serially on room leaving
			//Show "Dialog Like us on FB" On Leaving Table
			//On Leaving Room 2nd Time
			//Allow user to Change Dress.
			//if user has changed dress then show review popup or ad popup

			if (C.getDialogCounter == 1) {
				// Each step moves the counter on even when its dialog is skipped, and the next
				// step is tried in the same call. With counter 1 and the Facebook reward already
				// claimed, it moves to 2; if clothes were never changed, the dress-up dialog shows
				// and the counter is left at 3.
				C.getDialogCounter++;
				if (!UserInfo.Instance.hasGotFBReward) {
					UIManager.Instance.showUI (ScreenInfo.GetConnectWithFBInfo (false));
					return;
				}
			}

			if (C.getDialogCounter == 2) {
				C.getDialogCounter++;
				if (!C.hasChangedClothes) {
					UIManager.Instance.showUI (ScreenInfo.getDressUpDialoginfo);
					return;
				}
			}

			if (C.getDialogCounter == 3) {
				C.getDialogCounter++;
				if (C.showReviewGameDialog) {
					UIManager.Instance.showUI (ScreenInfo.GetReviewUsinfo);
					return;
				}
			}

			// After step 4 the counter passes 4, and from then on only level-up and meter dialogs
			// can appear; any value outside 1 to 4 skips this sequence.
			if (C.getDialogCounter == 4) {
				C.getDialogCounter++;
				if (adManager.isADAvailable) {
					UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
					return;
				}
			}
		}


		/// <summary>
		/// [IAP Offer Dialog]
		/// </summary>
		/// <param name="mEvent"></param>
		private void IAPOfferDialogEventHandler(UIEvent mEvent){
			if (!(mEvent is IAPOfferDialogEvents)) {
				return;
			}

			switch (mEvent.Id) {
				case IAPOfferDialogEvents.IAP_OFFER_OPEN_STORE:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetIAPOfferDialogInfo);
					// The offer dialog does not open the store itself; fresh offers are fetched
					// first, and the store opens in their callback.
					FetchLatestIAPOffers ();
				break;
			}
		}

		/// <summary>
		///INSUFFICIENT CHIPS DIALOG EVENT MANAGER
		/// </summary>
		/// <param name="mEvent">UI Event.</param>
		private void InsufficientChipsDialogEventManager(UIEvent mEvent){
			// Some cases cast on the Id alone with no type check, so only the event class that
			// owns each Id may use it.
			switch (mEvent.Id) {
			case InsufficientChipsEvent.BUY:
				PlayButtonClickSound (BUTTON_CLICK);
				UIManager.Instance.hideUI (ScreenInfo.GetInsufficientChipsInfo);
				// The chips dialog can appear over the outfit editor, so its preview is destroyed
				// before the store opens.
				hideResource (avatarMannequinsManager);
				OpenStoreScreen ();
			break;
			case InsufficientChipsEvent.GET_FREE:
				UIManager.Instance.hideUI (ScreenInfo.GetInsufficientChipsInfo);
				UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
				PlayButtonClickSound (BUTTON_CLICK);
				break;
			case RejoinInsufficientChipsEvent.BUY:
				PlayButtonClickSound (BUTTON_CLICK);
				UIManager.Instance.hideUI (ScreenInfo.GetRejoinKickedDialogInfo);
				OpenStoreScreen ();
				break;
			case RejoinInsufficientChipsEvent.GET_FREE:
				UIManager.Instance.hideUI (ScreenInfo.GetRejoinKickedDialogInfo);
				UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
				PlayButtonClickSound (BUTTON_CLICK);
				break;
			}
		}

		/// <summary>
		/// [Try Again Button]
		/// </summary>
		/// <param name="mEvent"></param>
		private void OnTryAgainButtonPressed(UIEvent mEvent){
			switch (mEvent.Id) {
				case ConnectionErrorInfo.PLAY_OFFLINE:
					PlayButtonClickSound (BUTTON_CLICK);
					InitGameOffline();
				break;
			
			case ConnectionErrorInfo.TRY_AGAIN:
				PlayButtonClickSound (BUTTON_CLICK);
				// The connection error dialog carries the action to retry; when it has none, the
				// click does nothing more.
				UnityAction action = ((ConnectionErrorEvent)mEvent).action;
				if (action != null) {
					action ();
				}
				break;
			}
		}

		/// <summary>
		/// [Leader Board Events]
		/// </summary>
		/// <param name="mEvent"></param>
		private void lbScreenEvent(UIEvent mEvent){
			if (!(mEvent is LeaderboardEvent)) {
				return;
			}

			switch (mEvent.Id) {
			case LeaderboardEvent.ON_LEADERBOARD_ACTIVE:
					break;
			case LeaderboardEvent.VISIT_CASINO_EVENT:
				onVisitCasino();
				PlayButtonClickSound (BUTTON_CLICK);
				UIManager.Instance.hideUI (ScreenInfo.LBScreen);
				break;
			case LeaderboardEvent.BACK_BTN_CLICK_EVENT:
				PlayButtonClickSound (BACK_BUTTON_CLICK);
				UIManager.Instance.toggleUI (ScreenInfo.LBScreen, ScreenInfo.MainScreen);
					break;
			}
		}

		/// <summary>
		/// Requires an object tagged spider_camera. If one exists, it runs the poker availability
		/// path and starts the camera's casino entrance animation; if not, it only logs an error.
		/// </summary>
		private void onVisitCasino(){
			GameObject spiderCamera = GameObject.FindGameObjectWithTag("spider_camera");

			if(spiderCamera != null){
				OnDoorsOpenForPoker ();
				spiderCamera.GetComponent<Animator> ().SetTrigger ("casino_entrance");
				CDebug.Casino.Log ("Visit To Casino Successfully :)");
			}else{
				CDebug.Error ("No Visit Casino Game Object found .");
			}
		}

		public void onVisitCasinoCompleted(){
			GameObject spiderCamera = GameObject.FindGameObjectWithTag("spider_camera");

			spiderCamera.transform.position.Set (423.0f, 25.0f, 880.0f);

			// gameType was set before the walk began, and it picks which room request is sent.
			switch (UserInfo.Instance.gameType) {
			case JsonTags.CASH_GAMES:
				SendJoinRoomRequest ();
				break;
			case JsonTags.SnG_GAME:
				SendSnGRoomRequest ();
				break;
			case JsonTags.SNG_BILLIONAIRE:
			case JsonTags.SNG_MILLIONAIRE:
			case JsonTags.SNG_BLACK_TIE:
				// The three tournament types share one request method, which picks the request
				// from the type string.
				SendSnGTournamentsRequest (UserInfo.Instance.gameType);
				break;
			case JsonTags.PVT_TABLE_HOLDEM:
				SendJoinPVTHoldemRequest ();
				break;
			case JsonTags.BOUNCE_POKER:
				SendBouncePokerRoomRequest();
				break;
			}
		}

		/// <summary>
		/// Launchs the screen events.
		/// </summary>
		/// <param name="mEvent">M event.</param>
		private void launchScreenEvents(UIEvent mEvent){
			if (!(mEvent is LaunchScreen.LaunchScreenEvent)) {
				return;
			}

			switch (mEvent.Id) {
			case LaunchScreen.LaunchScreenEvent.FACEBOOK_LOGIN:
					InitGameAsFB ();
					PlayButtonClickSound (BUTTON_CLICK);
				break;

			case LaunchScreen.LaunchScreenEvent.PLAY_AS_GUEST:
					InitGameAsAGuest ();
					PlayButtonClickSound (BUTTON_CLICK);
				break;

			case LaunchScreen.LaunchScreenEvent.PLAY_OFFLINE:
					InitGameOffline ();
					PlayButtonClickSound (BUTTON_CLICK);
				break;
			}
		}

		/// <summary>
		/// Each entry point sets the game mode before AskGender, since InitGame reads the mode to
		/// choose the offline or online startup.
		/// </summary>
		private void InitGameAsAGuest(){
			CasinoData.Instance.gameMode = UserInfo.ONLINE_GUEST_USER;
			AskGender ();
		}

		private void InitGameAsFB(){
			CasinoData.Instance.gameMode = UserInfo.ONLINE_FB_USER;
			AskGender ();
		}

		private void InitGameOffline(){
			CasinoData.Instance.gameMode = UserInfo.OFFLINE_USER;
			AskGender ();
		}

		private void AskGender(){
			// A missing key, read as -1, means the avatar was never chosen. The key is then stored
			// as 0 and the selection screen shown; later launches skip it and start the game at
			// once.
			if(PlayerPrefs.GetInt(C.Key_Is_Gender_Selected , -1) == -1){
				PlayerPrefs.SetInt (C.Key_Is_Gender_Selected,0);
				UIManager.Instance.toggleUI (ScreenInfo.LaunchScreenInfo (false), ScreenInfo.SelectAvatarScreenInfo);
			}else{
				UIManager.Instance.hideUI (ScreenInfo.LaunchScreenInfo (false));
				InitGame ();
			}
		}

		/// <summary>
		/// [Global Leaderboard Events.]
		/// </summary>
		/// <param name="mEvent"></param>
		private void LeaderBoardEventHandler(UIEvent mEvent){

			if (!(mEvent is NewLeaderboardEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case NewLeaderboardEvent.ON_CLICK_HIDE_BUTTON:
					PlayButtonClickSound (BACK_BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.CloseGlobalLeaderBoardInfo);
				break;
				case NewLeaderboardEvent.ON_CLICK_WEEKLY_LEADERBOARD:
					PlayButtonClickSound (BACK_BUTTON_CLICK);
					// Inside the leaderboard, switching tabs refreshes the open board rather than
					// opening another.
					FetchOrShowWeeklyLeaderBoard (true);
				break;
				case NewLeaderboardEvent.ON_CLICK_GLOBAL_LEADERBOARD:
					PlayButtonClickSound (BACK_BUTTON_CLICK);
					FetchOrShowGlobalLeaderBoard ();
				break;
			}
		}

		/// <summary>
		/// Fetchs the or show weekly leader board.
		/// </summary>
		/// <param name="isUpdate">If set to <c>true</c> is update.</param>
		private void FetchOrShowWeeklyLeaderBoard(bool isUpdate){
			DispatcherRequest request;
			string data = JsonTags.GetLeaderBoardRequest (JsonTags.WEEKLY_LEADERBOARD).ToString ();
			request = new DispatcherRequest (JsonTags.WEEKLY_LEADERBOARD, data, (byte)1);
			GCDispatcher.Instance.SendRequest (request);
			if (isUpdate) {
				UIManager.Instance.updateUI (ScreenInfo.LeaderBoardInfo (NewLeaderboardEvent.ON_CLICK_WEEKLY_LEADERBOARD));
			} else {
				UIManager.Instance.showUI (ScreenInfo.LeaderBoardInfo (NewLeaderboardEvent.ON_CLICK_WEEKLY_LEADERBOARD));
			}
		}

		/// <summary>
		/// Fetchs the or show global leader board.
		/// </summary>
		private void FetchOrShowGlobalLeaderBoard(){
			DispatcherRequest request;
			string data = JsonTags.GetLeaderBoardRequest (JsonTags.GLOBAL_LEADER_BOARD).ToString ();
			request = new DispatcherRequest (JsonTags.GLOBAL_LEADER_BOARD, data, (byte)1);
			// The global board is reached only from the open leaderboard, so it is always
			// refreshed, never opened.
			GCDispatcher.Instance.SendRequest (request);
			UIManager.Instance.updateUI (ScreenInfo.LeaderBoardInfo (NewLeaderboardEvent.ON_CLICK_GLOBAL_LEADERBOARD));
		}

		/// <summary>
		/// [Level Up Dialog Events]
		/// </summary>
		/// <param name="mEvent"></param>
		private void LevelUpDialogEventHandler(UIEvent mEvent){
			if (!(mEvent is LevelUpPopupEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case LevelUpPopupEvent.ON_CLICK_WATCH_VIDEO:
					PlayButtonClickSound (BUTTON_CLICK);
					ShowAD (ADManager.WATCH_AD_TYPE_INCREASE_XP);
				break;
			}
		}

		/// <summary>
		/// [Main Menu Events]
		/// </summary>
		/// <param name="mEvent"></param>
		private void mainScreenEvent(UIEvent mEvent){
			// Main screen events use plain string Ids, so each case label has to match the
			// screen's strings exactly.
			if (!(mEvent is MainScreen.MainScreenEvent)) {
				return;
			}

			switch (mEvent.Id) {
			case "on click POKER":
					PlayButtonClickSound (0);
					ShowGameBuyinDialog(JsonTags.CASH_GAMES);
					break;
				case "on click settings":
					PlayButtonClickSound (0);
					UIManager.Instance.showUI(ScreenInfo.SettingsInfoShow);
					break;
				case "on click bank roll":
					OpenStoreScreen();
					PlayButtonClickSound(BUTTON_CLICK);
					break;
				case "on click edit avtar":
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.showUI(ScreenInfo.EditAvatarOutfitInfo(false));
					EnableAvatarMannequin ();
					break;
				case "on click free chips":
					UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
					PlayButtonClickSound (BUTTON_CLICK);
					break;
				case "on click invite friends":
					PlayButtonClickSound (BUTTON_CLICK);
					// Facebook users invite through a Facebook app request; everyone else uses the
					// native share sheet.
					if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
						ShareAppViaFB ();
					} else {
						ShareAppNative ();
					}
					break;
				case "on click mini profile":
				UIManager.Instance.showUI (ScreenInfo.CompletePlayerProfileInfo());
					PlayButtonClickSound (BUTTON_CLICK);
					break;
				case "on click achievments":
				UIManager.Instance.showUI (ScreenInfo.GetAllAchievementAndCollectableInfo);
					PlayButtonClickSound (BUTTON_CLICK);
					break;
				case "on click leaderboard":
					PlayButtonClickSound (BUTTON_CLICK);
					FetchOrShowWeeklyLeaderBoard (false);
				break;
				case "on click free spin" :
					UIManager.Instance.showUI (ScreenInfo.ShowFreeSpin);
					PlayButtonClickSound (BUTTON_CLICK);
				break;
				case "on click exit":
					PlayButtonClickSound (BUTTON_CLICK);
					HandleExitButton ();
				break;
				case "on click don":
					PlayButtonClickSound (BUTTON_CLICK);
					// Double or Nothing needs a Facebook account and its asset bundle. If the
					// bundle is missing, the download dialog opens for that bundle; otherwise the
					// bet dialog opens.
					if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
						if (assetBundleManager.IsAssetBundleNeededDownloaded (AssetBundleData.ASSET_BUNDLE_DON) == false) {
							UIManager.Instance.showUI (ScreenInfo.GetNewFeaturesDownloadInfo (AssetBundleManager.DOWNLOAD_SHOW_DIALOG, AssetBundleData.ASSET_BUNDLE_DON));
						} else {
							ShowGameBuyinDialog (JsonTags.DoN_GAME);
						}
					} else {
						UIManager.Instance.showUI (ScreenInfo.GetConnectWithFBInfo (true));
					}
					break;
				case "on click SIT N GO":
					PlayButtonClickSound (0);
					// SnG is open to every mode but still needs its bundle downloaded first.
					if (assetBundleManager.IsAssetBundleNeededDownloaded (AssetBundleData.ASSET_BUNDLE_SNG) == false) {
						UIManager.Instance.showUI (ScreenInfo.GetNewFeaturesDownloadInfo (AssetBundleManager.DOWNLOAD_SHOW_DIALOG, AssetBundleData.ASSET_BUNDLE_SNG));
					} else {
						ShowGameBuyinDialog(JsonTags.SnG_GAME);
					}
					break;
				case "on click millionaire main screen":
					PlayButtonClickSound (BUTTON_CLICK);
					if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
						if (assetBundleManager.IsAssetBundleNeededDownloaded (AssetBundleData.ASSET_BUNDLE_MILLIONAIRE) == false) {
							UIManager.Instance.showUI (ScreenInfo.GetNewFeaturesDownloadInfo (AssetBundleManager.DOWNLOAD_SHOW_DIALOG, AssetBundleData.ASSET_BUNDLE_MILLIONAIRE));
						} else {
							ShowGameBuyinDialog(JsonTags.SNG_MILLIONAIRE);
						}
					} else {
						UIManager.Instance.showUI (ScreenInfo.GetConnectWithFBInfo (false));
					}
					break;
				case "on click billionaire main screen":
					PlayButtonClickSound (BUTTON_CLICK);
					if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
						if (assetBundleManager.IsAssetBundleNeededDownloaded (AssetBundleData.ASSET_BUNDLE_BILLIONAIRE) == false) {
							UIManager.Instance.showUI (ScreenInfo.GetNewFeaturesDownloadInfo (AssetBundleManager.DOWNLOAD_SHOW_DIALOG, AssetBundleData.ASSET_BUNDLE_BILLIONAIRE));
						} else {
							ShowGameBuyinDialog(JsonTags.SNG_BILLIONAIRE);
						}
					} else {
						UIManager.Instance.showUI (ScreenInfo.GetConnectWithFBInfo (false));
					}
					break;
				case "on click black tie main screen":
					PlayButtonClickSound (BUTTON_CLICK);
					if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
						if (assetBundleManager.IsAssetBundleNeededDownloaded (AssetBundleData.ASSET_BUNDLE_BLACK_TIE) == false) {
							UIManager.Instance.showUI (ScreenInfo.GetNewFeaturesDownloadInfo (AssetBundleManager.DOWNLOAD_SHOW_DIALOG, AssetBundleData.ASSET_BUNDLE_BLACK_TIE));
						} else {
							ShowGameBuyinDialog(JsonTags.SNG_BLACK_TIE);
						}
					} else {
						UIManager.Instance.showUI (ScreenInfo.GetConnectWithFBInfo (false));
					}
					break;
				case "on click notification":
					PlayButtonClickSound (BUTTON_CLICK);
					if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
						FbUtil.Instance.FetchLatestPVTInvites ();
						UIManager.Instance.showUI (ScreenInfo.GetFBInviteShowInfo);
					} else {
						UIManager.Instance.showUI (ScreenInfo.GetConnectWithFBInfo (false));
					}
					break;
				case "on click private table":
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.showUI (ScreenInfo.GetPrivateTableMainScreenInfo);
					break;
				case "on click bounce poker":
					PlayButtonClickSound (BUTTON_CLICK);
						ShowGameBuyinDialog (JsonTags.BOUNCE_POKER);
					break;
				case "on click more games":
					PlayButtonClickSound (BUTTON_CLICK);
						OpenVendorPage ();
					break;
			}
		}

		/// <summary>
		/// Online users get the store after fresh offers are fetched. Offline users get it only
		/// after a connectivity check, or see an internet alert instead.
		/// </summary>
		private void OpenStoreScreen (){
			switch (CasinoData.Instance.gameMode) {
			case UserInfo.OFFLINE_USER:
				UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);

				StartCoroutine (NetworkManager.Instance.IsInternetConnected ((bool isConnected) => {
					if (isConnected) {
						UIManager.Instance.toggleUI (ScreenInfo.CircularLoadingScreenInfo, ScreenInfo.StoreScreen);
					} else {
						UIManager.Instance.toggleUI (ScreenInfo.CircularLoadingScreenInfo, ScreenInfo.AlertInternet (ConnectionErrorInfo.CLOSE, null, false));
					}
				}));
				break;
			case UserInfo.ONLINE_FB_USER:
			case UserInfo.ONLINE_GUEST_USER:
				FetchLatestIAPOffers ();
				break;
			}

		}

		/// <summary>
		/// Opens the buy-in or stake dialog for a game type string; the SnG result and kicked
		/// dialogs reuse it with the saved gameType to offer the same game again. Unknown types
		/// only log an error.
		/// </summary>
		private void ShowGameBuyinDialog (string type){
			switch (type){
				case JsonTags.CASH_GAMES:
					UIManager.Instance.showUI (ScreenInfo.PokerStakesInfo);
					break;
				case JsonTags.SnG_GAME:
					UIManager.Instance.showUI (ScreenInfo.GetSnGBuyinSelectionDialogInfo);
					break;
				case JsonTags.SNG_MILLIONAIRE:
					UIManager.Instance.showUI (ScreenInfo.GetSnGMillionBillionBuyinDialog(MB_POPUP_TYPE.millionare));
					break;
				case JsonTags.SNG_BILLIONAIRE:
					UIManager.Instance.showUI (ScreenInfo.GetSnGMillionBillionBuyinDialog(MB_POPUP_TYPE.billionare));
					break;
				case JsonTags.SNG_BLACK_TIE:
					UIManager.Instance.showUI (ScreenInfo.GetBlackTieBuyinDialog);
					break;
				case JsonTags.DoN_GAME:
					UIManager.Instance.showUI (ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo(ScreenInfo.DOUBLE_OR_NOTHING_MODE));
					break;
				case JsonTags.BOUNCE_POKER:
					UIManager.Instance.showUI (ScreenInfo.BouncePokerStakesInfo);
					break;
				default:
					CDebug.Error ("Wrong type of VIP club game selection");
					break;
			}
		}


		/// <summary>
		/// Shares the app native.
		/// </summary>
		private void ShareAppNative(){
			// Builds an Android ACTION_SEND intent with a subject, plain-text body and chooser,
			// and starts it from Unity's current activity. The using blocks release each Java
			// reference when done. These calls need the Android player.
			using (AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent")) {
				using (AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent")) {
					intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
					string mSubject = "World's First 3D Poker";
					string mChooserTitle = "Share Poker 3D via";
					string mText = "Hey there! \n I am playing World's first 3D Poker on my smartphone! Download now and join my table. \n https://play.google.com/store/apps/details?id=com.example.poker";
					intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), mSubject);
					intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), mText);
					intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
					using (AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
						using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity")) {
							using (AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, mChooserTitle)) {
								currentActivity.Call ("startActivity", chooser);
							}
						}
					}
				}
			} 
		}

		/// <summary>
		/// Tells the server to activate HSM.
		/// </summary>
		private void TellServerToActivateHSM(){
			string data = JsonTags.GetActivateHSMRequest.ToString();
			DispatcherRequest request = new DispatcherRequest ("hsm_activate", data, (byte)1);
			GCDispatcher.Instance.SendRequest (request);
		}

		/// <summary>
		/// Applies a locally stored test picture to the profile.
		/// </summary>
		private void ApplyTextureOnProfile(){
			Texture2D tmpTex = new Texture2D(640, 640);
			byte[] data = File.ReadAllBytes(Path.Combine(SnGData.filePath, "SampleUser"));
			tmpTex.LoadImage(data);
			UserInfo.Instance.playerInfo.image = Sprite.Create (tmpTex, new Rect (0.0f, 0.0f, tmpTex.width, tmpTex.height), new Vector2 (0.0f, 0.0f));
			UIManager.Instance.updateUI(ScreenInfo.MainScreen);
		}

		/// <summary>
		/// Asks the server is doors open for poker.
		/// </summary>
		private void AskServerCanUserPlayGame(string requestType, UnityAction onComplete){
			UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
			DispatcherRequest request = new DispatcherRequest (requestType, JsonTags.GetServerUnderMaintainanceRequest (requestType).ToString (),(byte)1);
			GCDispatcher.Instance.SendRequest (request, onComplete);
		}

		/// <summary>
		/// Tests the image fetching.
		/// </summary>
		private void TestImageFetching(){
			string url = "https://images.example/profile/sample.jpeg";
			StartCoroutine (FbUtil.Instance.LoadPictureUrl (url,(Texture texture)=>{
				if(texture != null){
					Rect rect = new Rect(0, 0, texture.width, texture.height);
					Sprite userDP = Sprite.Create((Texture2D)texture, rect, new Vector2(0.5F, 0.5F));
					UserInfo.Instance.playerInfo.image = userDP;
				}
			}));
		}

		/// <summary>
		/// Handles the exit button.
		/// </summary>
		private void HandleExitButton(){
			// Clears the chosen login type so startup asks again. Offline users go straight back
			// to the first screen; online users go back to the splash screen with their picture
			// cleared and the game server requested again.
			UserInfo.Instance.selectedAuthType = string.Empty;
			if(CasinoData.Instance.gameMode.Equals(UserInfo.OFFLINE_USER)){
				UIManager.Instance.hideUI(ScreenInfo.MainScreen);
				((GameInitManager)gameObject.GetComponent ("GameInitManager")).ShowFirstScreen();
			}else{
				UIManager.Instance.toggleUI(ScreenInfo.MainScreen,ScreenInfo.Splash);
				UserInfo.Instance.playerInfo.image = null;
				((GameInitManager)gameObject.GetComponent ("GameInitManager")).AgainRequestGameServer(false);
			}
			
		}

		/// <summary>
		/// Hides the main menu and loads the casino interior asynchronously; the loaded object
		/// becomes mirageInnerObj.
		/// </summary>
		private void InitCasinoWalk(){
			UIManager.Instance.hideUI (ScreenInfo.MainScreen);
			showResourceAsynch (casinoMirageInner, new Vector3 (), true);
		}

		private void ShowDialogServerUnderMaintenance(){
			UIManager.Instance.hideUI (ScreenInfo.CircularLoadingScreenInfo);
			UIManager.Instance.showUI (ScreenInfo.GetUpdateServerDialogInfo(PopupType.PLAY_OTHER_GAMES,true,true));
		}
			
		public void OnDoorsOpenForPoker(){
			// Each availability callback reads the maintenance flag of its game's data class:
			// PokerData for cash and private games, SnGData for SnG games. Only SERVER_IS_ALIVE
			// continues.
			if(PokerData.Instance.isServerGoingUndermaintenance == StatusConstants.SERVER_IS_ALIVE){
				UserInfo.Instance.gameType = JsonTags.CASH_GAMES;
				InitCasinoWalk ();
			}else{
				ShowDialogServerUnderMaintenance ();
			}
		}

		/// <summary>
		/// No maintenance check here; the offline stake flow calls this directly.
		/// </summary>
		public void OnDoorsOpenForBouncePoker(){
			UserInfo.Instance.gameType = JsonTags.BOUNCE_POKER;
			InitCasinoWalk();
		}

		public void OnDoorsOpenForPVTHoldem(){
			// Private tables skip the casino walk and send their room request at once.
			if(PokerData.Instance.isServerGoingUndermaintenance == StatusConstants.SERVER_IS_ALIVE){
				SendJoinPVTHoldemRequest ();
			}else{
				ShowDialogServerUnderMaintenance ();
			}
		}

		public void OnDoorsOpenForPVTSnG(){
			if(PokerData.Instance.isServerGoingUndermaintenance == StatusConstants.SERVER_IS_ALIVE){
				SendJoinPVTSnGRequest ();
			}else{
				ShowDialogServerUnderMaintenance ();
			}
		}

		public void OnDoorsOpenForSnG(){
			if(SnGData.Instance.isServerGoingUndermaintenance == StatusConstants.SERVER_IS_ALIVE){
				UserInfo.Instance.gameType = JsonTags.SnG_GAME;
				InitCasinoWalk();
			}else{
				ShowDialogServerUnderMaintenance ();
			}
		}

		public void OnDoorsOpenForSnGMillionaire(){
			if(SnGData.Instance.isServerGoingUndermaintenance == StatusConstants.SERVER_IS_ALIVE){
				UserInfo.Instance.gameType = JsonTags.SNG_MILLIONAIRE;
				InitCasinoWalk();
			}else{
				ShowDialogServerUnderMaintenance ();
			}
		}

		public void OnDoorsOpenForSnGBillionaire(){
			if(SnGData.Instance.isServerGoingUndermaintenance == StatusConstants.SERVER_IS_ALIVE){
				UserInfo.Instance.gameType = JsonTags.SNG_BILLIONAIRE;
				InitCasinoWalk();
			}else{
				ShowDialogServerUnderMaintenance ();
			}
		}

		public void OnDoorsOpenForSnGBlackTie(){
			if(SnGData.Instance.isServerGoingUndermaintenance == StatusConstants.SERVER_IS_ALIVE){
				UserInfo.Instance.gameType = JsonTags.SNG_BLACK_TIE;
				InitCasinoWalk();
			}else{
				ShowDialogServerUnderMaintenance ();
			}
		}

		public void DisableCasinoOuter(){

		}

		/// <summary>
		/// Shares the app via FB.
		/// </summary>
		private void ShareAppViaFB(){
			// The invite result is only logged.
			FbUtil.Instance.ShareApp ((IAppRequestResult appInviteResult)=>{
				CDebug.Sysouts.Log("App ivite result : " + appInviteResult);
			});
		}

		/// <summary>
		/// Fetchs the latest IAP offers.
		/// </summary>
		private void FetchLatestIAPOffers(){
			UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
			string data = JsonTags.GetIAPOffersRequest ().ToString ();
			DispatcherRequest request;
			request = new DispatcherRequest ("iap_offers", data, (byte)1);
			// OpenUpdatedStoreScreen runs when the offers request completes, so the store always
			// opens with the offers just fetched.
			GCDispatcher.Instance.SendRequest (request,OpenUpdatedStoreScreen);
		}

		private void OpenUpdatedStoreScreen(){
			UIManager.Instance.hideUI (ScreenInfo.CircularLoadingScreenInfo);
			UIManager.Instance.showUI (ScreenInfo.StoreScreen);
		}

		private void OpenVendorPage(){
			Application.OpenURL ("https://play.google.com/store/apps/dev?id=DEVELOPER_ID_PLACEHOLDER");
		}

		/// <summary>
		/// [Manage Friend Screen In Table]
		/// </summary>
		/// <param name="mEvent"></param>
		private void ManageFriendsScreenEventHandler(UIEvent mEvent){
			if (!(mEvent is PrivateTableInviteFrndsEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case PrivateTableInviteFrndsEvent.ON_CLICK_REMOVE_SELECTED_FRNDS:
					PlayButtonClickSound (BUTTON_CLICK);
					RemoveFriends (((PrivateTableInviteFrndsEvent)mEvent).selectedFrndst);
					break;
				case PrivateTableInviteFrndsEvent.ON_CLICK_INVITE_BTN:
					PlayButtonClickSound (BUTTON_CLICK);
					// Splits the selected friends three ways: online players get an in-game
					// request keyed by player ID; offline players whose fcmToken is not "0" get a
					// push through the FCM form; the rest get a Facebook request keyed by player
					// ID.
					IDictionary<string, FriendInfo> selectedFrndst = ((PrivateTableInviteFrndsEvent)mEvent).selectedFrndst;
					Dictionary<string, FriendInfo> fbFriends = new Dictionary<string, FriendInfo> ();
					Dictionary<string, FriendInfo> inGameFriends = new Dictionary<string, FriendInfo> ();
					Dictionary<string, FriendInfo> fcmFriends = new Dictionary<string, FriendInfo> ();

					//Sort Friends based on there status first
					foreach (string key in selectedFrndst.Keys) { 
						FriendInfo frndinfo = selectedFrndst [key];
						if (frndinfo.isOnline) {
							inGameFriends.Add (frndinfo.playerID, frndinfo);
						} else if (!string.Equals (frndinfo.fcmToken, "0")) {
							// Keys are FCM tokens here, so two friends with the same token would
							// make Dictionary.Add throw.
							fcmFriends.Add (frndinfo.fcmToken, frndinfo);
						} else {
							fbFriends.Add (frndinfo.playerID, frndinfo);
						}
					}

					if (fcmFriends.Count > 0) {
						SendPVTTableInvitationViaFCM (UserInfo.Instance.gameType, fcmFriends);
					}

					if (inGameFriends.Count > 0) {
						// The room data joins the table ID and game type with
						// JsonTags.TYPE_SPLITTER, the same format the FCM and Facebook invites
						// use.
						string inGameRoomData = RefreshTableInfo.Instance.tableId + JsonTags.TYPE_SPLITTER + UserInfo.Instance.gameType;
						DispatcherRequest request;
						string data = JsonTags.GetInGamePVTTableRequest (inGameFriends.Keys, inGameRoomData).ToString ();
						request = new DispatcherRequest ("ingame_pvt_table_request", data, (byte)1);
						GCDispatcher.Instance.SendRequest (request);
					}

					if (fbFriends.Count > 0) {
						SendPVTTableInvitationViaFB (UserInfo.Instance.gameType, fbFriends);
					}

					UIManager.Instance.updateUI (ScreenInfo.GetManageFriendCloseInfo);
					break;
			}
		}

		/// <summary>
		/// Sends In game PVT table invitation.
		/// </summary>
		private void SendPVTTableInvitationViaFCM(string gametype, IDictionary<string, FriendInfo> selectedFrndst){ 
			// The push's data field carries the table ID and game type joined by
			// JsonTags.TYPE_SPLITTER.
			string extraInfoForInvitation = RefreshTableInfo.Instance.tableId + JsonTags.TYPE_SPLITTER + gametype;
			StringBuilder tmpFCMID = new StringBuilder ();
			foreach (string key in selectedFrndst.Keys) {	
				// Each key is followed by a comma, so tokens "a" and "b" become "a,b," with a
				// trailing comma.
				tmpFCMID.Append (key).Append (",");
			}

			WWWForm wPWForm = new WWWForm ();
			wPWForm.AddField ("from", UserInfo.Instance.playerInfo.playerName);
			wPWForm.AddField ("fcm_notification_type", JsonTags.FCM_NOTIFICATION_TYPE_INVITE_PVT);
			wPWForm.AddField ("data", extraInfoForInvitation);
			wPWForm.AddField ("fcm_ids", tmpFCMID.ToString());
			wPWForm.AddField ("fb_id", UserInfo.Instance.playerInfo.fbID);

			// Started by name, so the form reaches HitFCMPHP as an object and is cast back there.
			StartCoroutine ("HitFCMPHP", wPWForm);
		}

		/// <summary>
		/// Posts the form to the FCM endpoint from NetworkData and waits for the reply; an error is
		/// only logged, and the WWW object is always disposed.
		/// </summary>
		IEnumerator HitFCMPHP (object form){
			WWW www = new WWW (NetworkData.Instance.getFCMPHPIp, (WWWForm)form);
			yield return www;
			if (www.error == null) {
				if (string.Equals("OK" , www.text)) {
					//Success
				}
			} else if (www.error != null) {
				CDebug.Error ("Error : " + www.error);
			}
			www.Dispose ();
		}

		/// <summary>
		/// Sends In game PVT table invitation via FB.
		/// </summary>
		private void SendPVTTableInvitationViaFB(string gametype, IDictionary<string, FriendInfo> selectedFrndst){
			string extraInfoForInvitation = RefreshTableInfo.Instance.tableId + JsonTags.TYPE_SPLITTER + gametype;
			FbUtil.Instance.SendPrivateTableRequest ((IAppRequestResult appInviteResult)=>{
				// The manage-friends screen closes when the request was not cancelled; the caller
				// also closes it right after sending.
				if(!appInviteResult.Cancelled){
					UIManager.Instance.updateUI (ScreenInfo.GetManageFriendCloseInfo);
				}
			}, extraInfoForInvitation, selectedFrndst.Keys);
		}

		/// <summary>
		/// Removes the friends.
		/// </summary>
		/// <param name="selectedFrndst">Selected frndst.</param>
		private void RemoveFriends(IDictionary<string, FriendInfo> selectedFrndst){
			// An empty selection sends nothing and shows no loader.
			if (selectedFrndst.Count > 0) {
				UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
				DispatcherRequest request;
				string data = JsonTags.GetRemoveFriendsList (selectedFrndst.Keys).ToString ();
				request = new DispatcherRequest ("remove_frenemies", data, (byte)1);
				GCDispatcher.Instance.SendRequest (request);
			}
		}

		/// <summary>
		/// [Allow user to join PVT with room ID when in game ]
		/// </summary>
		/// <param name="mEvent"></param>
		private void PVTIngameNotificationEventManager(UIEvent mEvent){
			if (!(mEvent is PVTInGameNotificationInfoEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case PVTInGameNotificationInfoEvent.JOIN:
					PlayButtonClickSound (BUTTON_CLICK);        
					UIManager.Instance.hideUI (ScreenInfo.GetPVTInGameNotificationInfo(InGameNotificationMessageType.Holdem));
					// A poker_game object means the player is seated at a table, which decides
					// whether the join must first leave that table.
					GameObject tmpPokerGameObj = GameObject.FindGameObjectWithTag ("poker_game");
					switch(((PVTInGameNotificationInfoEvent)mEvent).messageType){
						case InGameNotificationMessageType.Holdem:
						UIManager.Instance.toggleUI(ScreenInfo.GetPVTInGameNotificationInfo(InGameNotificationMessageType.Holdem),ScreenInfo.PrivateTableBuyInInfo(tmpPokerGameObj == null ? NotificationType.none : NotificationType.inGameOnTable));
						break;

						case InGameNotificationMessageType.SnG:
						// SnG invites are checked again with the server before joining, because
						// the room may have filled or started since the notification.
						AgainVerifyPVTRoomStatus(JsonTags.PVT_TABLE_SNG , (tmpPokerGameObj == null ? NotificationType.none : NotificationType.inGameOnTable));
						break;
					}

					break;
				case PVTInGameNotificationInfoEvent.HIDE:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetPVTInGameNotificationInfo(InGameNotificationMessageType.Holdem));
					break;
			}
		}

		/// <summary>
		/// [Handles insufficient chips dialog]
		/// </summary>
		/// <param name="mEvent"></param>
		private void PVTInsufficientChipsDialogEventManager(UIEvent mEvent){
			if (!(mEvent is PrivateTableInsufficientChipsEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case PrivateTableInsufficientChipsEvent.PRIVATE_TABLE_BUY:
					PlayButtonClickSound (BUTTON_CLICK);
					OpenStoreScreen ();
					break;
				case PrivateTableInsufficientChipsEvent.PRIVATE_TABLE_GET_FREE:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
					break;
				case PrivateTableInsufficientChipsEvent.PRIVATE_TABLE_ON_CLICK_JOIN:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetPrivateTableInsufficientChipsInfo);
					// Continues the SnG join from this dialog with the stored room's buy-in.
					InitSendingPVTSNGRequest ();
					break;
				case PrivateTableInsufficientChipsEvent.PRIVATE_TABLE_ON_CLICK_CLOSE:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetPrivateTableInsufficientChipsInfo);
					UIManager.Instance.hideUI (ScreenInfo.GetFBInviteHideInfo);
					UIManager.Instance.hideUI (ScreenInfo.CircularLoadingScreenInfo);
					break;
			}
		}

		/// <summary>
		///[PVT SNG Game Rank]
		/// </summary>
		/// <param name="mEvent"></param>
		private void PVTSNGRankDialogEventHanlder(UIEvent mEvent){
			if (!(mEvent is PrivateTableSitNGoRankEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case PrivateTableSitNGoRankEvent.PRIVATE_TABLE_SIT_N_GO_ON_CLICK_QUIT:
					PlayButtonClickSound (BUTTON_CLICK);
					// Quitting leaves the room without waiting for the server, resets the session
					// meter unlock, and tears down the table before going back to the main screen.
					NotifyServerUserQuits ();
					UserInfo.Instance.tempHSMStatus = 0;
					destroyPokerGame ();
					UIManager.Instance.hideUI (ScreenInfo.GetPrivateTableSitNGoRankInfo(SnGData.RANK_DIALOG_TYPE_HIDE,false,0.0));
					UIManager.Instance.toggleUI (ScreenInfo.PokerHud, ScreenInfo.MainScreen);
					ShowAppropriateDialog ();
					break;
				case PrivateTableSitNGoRankEvent.PRIVATE_TABLE_SIT_N_GO_ON_CLICK_SPECTATOR_MODE:
					PlayButtonClickSound (BUTTON_CLICK);
					// Spectating only hides the rank dialog; the player stays at the table.
					UIManager.Instance.hideUI (ScreenInfo.GetPrivateTableSitNGoRankInfo(SnGData.RANK_DIALOG_TYPE_HIDE,false,0.0));
					break;
				case PrivateTableSitNGoRankEvent.PRIVATE_TABLE_SIT_N_GO_START_NEW_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);
					NotifyServerUserQuits ();
					UserInfo.Instance.tempHSMStatus = 0;
					destroyPokerGame ();
					UIManager.Instance.hideUI (ScreenInfo.GetPrivateTableSitNGoRankInfo(SnGData.RANK_DIALOG_TYPE_HIDE,false,0.0));
					UIManager.Instance.toggleUI (ScreenInfo.PokerHud, ScreenInfo.MainScreen);
					UIManager.Instance.showUI (ScreenInfo.GetPrivateTableMainScreenInfo);
				break;
			}
		}

		/// <summary>
		/// Some cases cast on the Id alone with no type check, so only the event class that owns
		/// each Id may use it.
		/// </summary>
		private void pokerStakeEvent(UIEvent mEvent){
			switch (mEvent.Id) {
				case StakesSelectionEvent.STAKES_SELECTION_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);
					UserInfo tmpUserInfo = UserInfo.Instance;
					StakesSelectionEvent tmpEvent = (StakesSelectionEvent)mEvent;
					// The stake choice is stored in UserInfo and C before any request, because the
					// later room requests rely on it.
					tmpUserInfo.selectedBuyIn = tmpEvent.buyinAmount;
					C.selectedMinStake = (int)tmpEvent.stakesInfo.stakesMin;
					tmpUserInfo.selectedBuyInMin = tmpEvent.stakesInfo.buyInMin;
					tmpUserInfo.selectedBuyInMax = tmpEvent.stakesInfo.buyInMax;
					tmpUserInfo.isAutoBuyIn = tmpEvent.autoBuyIn ? 1 : 0; 
					tmpUserInfo.isAutoTopIn = tmpEvent.autoTopUp ? 1 : 0; 
					// Offline play skips the meter gate and the server check and goes straight to
					// the casino walk, picking bounce or regular poker by the event's game type.
					if(CasinoData.Instance.gameMode == UserInfo.OFFLINE_USER){
						UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
						if(tmpEvent.gameType == JsonTags.BOUNCE_POKER){
							OnDoorsOpenForBouncePoker();
						}else{
							OnDoorsOpenForPoker();
						}
					}else{
						// Players without a bought or ad-unlocked meter see the meter dialog
						// first; its play button continues through HSMDialogEventHandler with
						// CAN_PLAY_POKER.
						if (UserInfo.Instance.playerInfo.HSMStatus == 0 && UserInfo.Instance.tempHSMStatus == 0) {
							UIManager.Instance.showUI (ScreenInfo.GetHandStrengthDialogInfo(JsonTags.CAN_PLAY_POKER,true));
						} else {
							AskServerCanUserPlayGame(JsonTags.CAN_PLAY_POKER, OnDoorsOpenForPoker);
						}
					}
				break;
				// The when guard makes this case match only a real StakeScreenCloseEvent, even if
				// another event shares the Id.
				case StakeScreenCloseEvent.CLOSE when mEvent is StakeScreenCloseEvent:
					UIManager.Instance.hideUI (ScreenInfo.PokerStakesInfo);
					PlayButtonClickSound (BACK_BUTTON_CLICK);
					break;
				case StoreAndFreeChipsEvent.FREE_CHIPS:
					UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
					PlayButtonClickSound (BUTTON_CLICK);
					break;
				case StoreAndFreeChipsEvent.GET_CHIPS:
					PlayButtonClickSound (BUTTON_CLICK);
					OpenStoreScreen ();
					break;
			}
		}


		public void SendJoinRoomRequest()
		{
			UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
			CDebug.GServer.Log ("SEND JOIN ROOM REQUEST");
			// Each room request completes into SwitchView, which hides the casino scenery and
			// loads the table.
			DispatcherRequest request = new DispatcherRequest ("join_room", (byte)3);
			GCDispatcher.Instance.SendRequest (request,SwitchView);
			UserInfo.Instance.gameType = JsonTags.CASH_GAMES;
		}

		public void SendBouncePokerRoomRequest()
		{
			UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
			CDebug.GServer.Log ("SEND JOIN Bounce ROOM REQUEST");
			DispatcherRequest request = new DispatcherRequest ("bounce_poker", (byte)3);
			GCDispatcher.Instance.SendRequest (request,SwitchView);
			UserInfo.Instance.gameType = JsonTags.BOUNCE_POKER;
		}

		private void SendSnGRoomRequest()
		{
			UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
			CDebug.GServer.Log ("SEND Sit and Go ROOM REQUEST");
			DispatcherRequest request = new DispatcherRequest ("sit_and_go_game", (byte)11);
			GCDispatcher.Instance.SendRequest (request,SwitchView);
			UserInfo.Instance.gameType = JsonTags.SnG_GAME;
		}

		/// <summary>
		/// Picks the tournament request from tournamentType. For any other type no request is sent,
		/// an error is logged and gameType stays unchanged.
		/// </summary>
		public void SendSnGTournamentsRequest(string tournamentType){
			UIManager.Instance.showUI(ScreenInfo.CircularLoadingScreenInfo);
			CDebug.GServer.Log("SEND Sng Tournament REQUEST");
			DispatcherRequest request = null;
			switch (tournamentType) {
				case JsonTags.SNG_BILLIONAIRE:
					request = new DispatcherRequest ("sng_billionaire", (byte)14);
					break;
				case JsonTags.SNG_MILLIONAIRE:
					request = new DispatcherRequest ("sng_millionaire", (byte)13);
					break;
				case JsonTags.SNG_BLACK_TIE:
					request = new DispatcherRequest ("sng_black_tie", (byte)12);
					break;
			}

			if (request != null) {
				GCDispatcher.Instance.SendRequest (request,SwitchView);
				UserInfo.Instance.gameType = tournamentType;
			} else {
				CDebug.Error ("No SnG Tournament selected");
			}
		}

		private void onJoinRoomDoneResponse()
		{
			if (!UserInfo.Instance.isJoinRoomDone) 
			{
				CDebug.GServer.Log(" Join Room With Properties Fails");
				SendJoinRoomRequest();
			}
		}

		/// <summary>
		/// Tells the server the player has sat down with the ready-to-play data, then switches to
		/// the table view once the request completes.
		/// </summary>
		public void PlayerOnSeat(){
			string data =JsonTags.GetReadyToPlayRequest().ToString();
			DispatcherRequest request = new DispatcherRequest ("ready_to_play", data, (byte)5);
			GCDispatcher.Instance.SendRequest (request, SwitchView);
		}

		/// <summary>
		/// Hides the casino interior before the table appears; when isLeaveNewRoom is set, it
		/// clears that flag too.
		/// </summary>
		private void SwitchView(){
			if (isLeaveNewRoom) {
				hideResource (mirageInnerObj);
				isLeaveNewRoom = false;
			} else if (mirageInnerObj.gameObject != null) {
				hideResource (mirageInnerObj.gameObject);
			}
			LoadPokerTable ();
		}

		/// <summary>
		/// Loads the table prefab from the path PokerData holds and instantiates it;
		/// destroyPokerGame later finds it by its poker_game tag.
		/// </summary>
		private void LoadPokerTable(){
			Instantiate (Resources.Load (PokerData.Instance.pokerResourcePath));
		}

		/// <summary>
		/// [Private Table SnG Buyin]
		/// </summary>
		/// <param name="mEvent"></param>
		private void PrivateSnGBuyinSelectionEventHandler(UIEvent mEvent){
			if (!(mEvent is PrivateTableSitNGoBuyInEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case PrivateTableSitNGoBuyInEvent.PRIVATE_TABLE_SIT_N_GO_ON_CLICK_NEXT:
					PlayButtonClickSound (BUTTON_CLICK);
					UserInfo tmpUserInfo = UserInfo.Instance;
					tmpUserInfo.selectedBuyIn = ((PrivateTableSitNGoBuyInEvent)mEvent).buyIn;
					UIManager.Instance.hideUI (ScreenInfo.GetPrivateTableSitNGoBuyInInfo);
					// Same meter gate as the cash game stakes, continuing with the private SnG
					// check.
					if (UserInfo.Instance.playerInfo.HSMStatus == 0 && UserInfo.Instance.tempHSMStatus == 0) {
						UIManager.Instance.showUI (ScreenInfo.GetHandStrengthDialogInfo(JsonTags.CAN_PLAY_PVT_SNG,true));
					} else {
						AskServerCanUserPlayGame(JsonTags.CAN_PLAY_PVT_SNG, OnDoorsOpenForPVTSnG);
					}
					break;
				case PrivateTableSitNGoBuyInEvent.PRIVATE_TABLE_SIT_N_GO_ON_CLICK_FREE_CHIPS:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
					break;
				case PrivateTableSitNGoBuyInEvent.PRIVATE_TABLE_SIT_N_GO_ON_CLICK_GET_CHIPS:
					PlayButtonClickSound (BUTTON_CLICK);
					OpenStoreScreen ();
					break;
			}
		}

		/// <summary>
		/// [Private Table Game Events]
		/// </summary>
		/// <param name="mEvent"></param>
		private void PrivateTableGameSelectionEventHandler(UIEvent mEvent){
			if (!(mEvent is PrivateTableSelectModeEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case PrivateTableSelectModeEvent.PRIVATE_TABLE_MODE:
					PlayButtonClickSound (BUTTON_CLICK);
					switch(((PrivateTableSelectModeEvent)mEvent).mode){
						case MODE_TYPE.private_table_holdem:
                        // Private holdem needs a Facebook account; other modes get the connect
                        // prompt.
                        if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
                            UIManager.Instance.showUI(ScreenInfo.PrivateTablePokerStakesInfo);
                        } else {
								UIManager.Instance.showUI (ScreenInfo.GetConnectWithFBInfo (false));
							}
						break;

						case MODE_TYPE.private_table_sng:
							if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
								if (assetBundleManager.IsAssetBundleNeededDownloaded (AssetBundleData.ASSET_BUNDLE_SNG) == false) {
									UIManager.Instance.showUI (ScreenInfo.GetNewFeaturesDownloadInfo (AssetBundleManager.DOWNLOAD_SHOW_DIALOG, AssetBundleData.ASSET_BUNDLE_SNG));
								} else {
									UIManager.Instance.showUI (ScreenInfo.GetPrivateTableSitNGoBuyInInfo);
								}
							} else {
								UIManager.Instance.showUI (ScreenInfo.GetConnectWithFBInfo (false));
							}
						break;
					}
				break;
			}
		}

		/// <summary>
		/// [Table Main Screen Events]
		/// </summary>
		/// <param name="mEvent"></param>
		private void PrivateTableMainScreenEventHandler(UIEvent mEvent){
			if (!(mEvent is PrivateTablePopupEvent)) {
				return;
			}

			switch (mEvent.Id) {

				// Create Table Event.
				case PrivateTablePopupEvent.ON_CLICK_CREATE_TABLE:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.toggleUI (ScreenInfo.GetPrivateTableMainScreenInfo, ScreenInfo.GetPrivateTableSelectModeInfo);
				break;

				// Join Table Event.
				case PrivateTablePopupEvent.ON_CLICK_JOIN:
					PlayButtonClickSound (BUTTON_CLICK);
					// A typed room ID is checked with no notification ID, so no invitation is
					// deleted afterward.
					string roomID = ((PrivateTablePopupEvent)mEvent).roomID;
					CheckPVTRoomStatus (roomID);
				break;

				// Invite from inside table
				case PrivateTablePopupEvent.ON_CLICK_INVITE_FRNDS_FRM_HUD_SCREEN:
					PlayButtonClickSound (BUTTON_CLICK);
					InviteFriendsFromTable();
					break;
			}
		}

		/// <summary>
		/// Invites the friends from table.
		/// </summary>
		private void InviteFriendsFromTable(){
			UIManager.Instance.showUI(ScreenInfo.GetPVTTableShareRoomIDDialogInfo(CREATE_PRIVATE_TABLE_POPUP_TYPE.INDISE_HUD));
		}

		/// <summary>
		/// [Private Table Poker BuyIn]
		/// </summary>
		/// <param name="mEvent"></param>
		private void PrivateTablePokerBuyInEventHandler(UIEvent mEvent){
			// Some cases cast on the Id alone with no type check, so only the event class that
			// owns each Id may use it.
			switch (mEvent.Id) {
				case PrivateTableBuyInEvent.STAKES_SELECTION_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);
					UserInfo tmpUserInfo = UserInfo.Instance;
					PrivateTableBuyInEvent tmpEvent = (PrivateTableBuyInEvent)mEvent;
					tmpUserInfo.selectedBuyIn = tmpEvent.buyinAmount;
					C.selectedMinStake = (int)tmpEvent.stakesInfo.stakesMin;
					tmpUserInfo.selectedBuyInMin = tmpEvent.stakesInfo.buyInMin;
					tmpUserInfo.selectedBuyInMax = tmpEvent.stakesInfo.buyInMax;
					tmpUserInfo.isAutoBuyIn = tmpEvent.autoBuyIn ? 1 : 0; 
					tmpUserInfo.isAutoTopIn = tmpEvent.autoTopUp ? 1 : 0; 
					// A buy-in from a notification screen, or from inside a table, checks the room
					// again before joining. A buy-in from a Facebook invite was checked just
					// before and joins at once.
					if(tmpEvent.notificationType == NotificationType.none || tmpEvent.notificationType == NotificationType.inGameOnTable){
						AgainVerifyPVTRoomStatus (JsonTags.PVT_TABLE_HOLDEM, tmpEvent.notificationType);
					}else{
						UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
						JoinPVTWithRoomID (true);
					}
					break;
				case PrivateTableBuyInEvent.STAKES_BACK_BTN_CLICK:
					UIManager.Instance.hideUI (ScreenInfo.PrivateTablePokerStakesInfo);
					PlayButtonClickSound (BACK_BUTTON_CLICK);
					break;
				case PrivateTableBuyInEvent.ON_CLICK_FREE_CHIPS:
					UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
					PlayButtonClickSound (BUTTON_CLICK);
					break;
				case PrivateTableBuyInEvent.ON_CLICK_BUY_CHIPS:
					PlayButtonClickSound (BUTTON_CLICK);
					OpenStoreScreen ();
					break;
				case PrivateTableBuyInCloseEvent.PRIVATE_TABLE_BUYIN_CLOSE_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.CircularLoadingScreenInfo);
					UIManager.Instance.hideUI (ScreenInfo.PrivateTableBuyInInfo(NotificationType.FB));
					break;
			}
		}

		/// <summary>
		/// Agains the verify PVT room status.
		/// </summary>
		/// <param name="pvtType">Pvt type.</param>
		/// <param name="notificationType">Notification type.</param>
		private void AgainVerifyPVTRoomStatus(string pvtType , NotificationType notificationType){
			// Checks the stored room again. When the room can be joined, a player with no table
			// closes all screens and joins with a new table; a player already at a table leaves it
			// first with leave_room_for_pvt, and the join follows in the leave callback.
			UIManager.Instance.showUI(ScreenInfo.CircularLoadingScreenInfo);
			DispatcherRequest request = new DispatcherRequest("again_check_pvt_room_status", JsonTags.GetAgainVerifyPVTRoomStatusRequest(PrivateTableInvitationInfo.Instance.privateTableProperties.roomId).ToString(), (byte)1);
			GCDispatcher.Instance.SendRequest(request,()=>{
				switch(PrivateTableInvitationInfo.Instance.tempPVTroomStatus){
					case C.PVT_ROOM_STATUS_JOIN:
						switch(pvtType){
							case JsonTags.PVT_TABLE_HOLDEM:
								if(notificationType == NotificationType.none){
									UIManager.Instance.closeAllUI();
									UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
									JoinPVTWithRoomID (true);
								}else if(notificationType == NotificationType.inGameOnTable){
									DispatcherRequest request1 = new DispatcherRequest ("leave_room_for_pvt", (byte)19);
									GCDispatcher.Instance.SendRequest (request1,onLeavePokerRoomDoneForPVT);
								}
							break;

							case JsonTags.PVT_TABLE_SNG:
								if(notificationType == NotificationType.none){
									UIManager.Instance.closeAllUI();
									UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
									InitSendingPVTSNGRequest ();
								}else{
									DispatcherRequest request1 = new DispatcherRequest ("leave_room_for_pvt", (byte)19);
									GCDispatcher.Instance.SendRequest (request1,InitSendingPVTSNGRequestWithoutPokerTable);
								}
							break;
						}
					break;
					case C.PVT_ROOM_STATUS_FULL:
						UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
						UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(InGameNotificationMessageType.SnGFull));
					break;
					// A destroyed room only hides the loader and shows no message.
					case C.PVT_ROOM_STATUS_DESTROY:
						UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
					break;
					case C.PVT_ROOM_STATUS_SNG_STARTED:
						UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
						UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(InGameNotificationMessageType.SnGStarted));
					break;
				}
			});
		}

		/// <summary>
		/// Joins the SnG room without creating another table, and marks the join as made from an
		/// in-game notification.
		/// </summary>
		private void InitSendingPVTSNGRequestWithoutPokerTable (){
			InitSendingPVTSNGRequest (false);
			UserInfo.Instance.tempJoinedPVTViaIngameNotification = true;
		}

		/// <summary>
		/// Runs after leaving the old table: resets hand state and table data, then joins the
		/// holdem room without creating another table.
		/// </summary>
		private void onLeavePokerRoomDoneForPVT(){
			UserInfo.Instance.ResetValues ();
			RefreshTableInfo.Clear ();
			JoinPVTWithRoomID (false);
			UserInfo.Instance.tempJoinedPVTViaIngameNotification = true;
		}

		/// <summary>
		/// Join PVT With room ID.
		/// </summary>
		public void JoinPVTWithRoomID (bool isLoadPokerTable = true){
			CDebug.GServer.Log(" Join PVT Room  " + PrivateTableInvitationInfo.Instance.privateTableProperties.roomId);
			DispatcherRequest request = new DispatcherRequest ("pvt_table_holdem", (byte)16);
			UIManager.Instance.hideUI (ScreenInfo.MainScreen);
			if (isLoadPokerTable) {
				GCDispatcher.Instance.SendRequest (request, LoadPokerTable);
			} else {
				GCDispatcher.Instance.SendRequest (request);
			}
		}

		/// <summary>
		/// [Private Table Poker StakeS]
		/// </summary>
		/// <param name="mEvent"></param>
		private void PrivateTablePokerStakeEvent(UIEvent mEvent){
			switch (mEvent.Id) {
				case PrivateTableStakesSelectionEvent.STAKES_SELECTION_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);

					UserInfo tmpUserInfo = UserInfo.Instance;
					PrivateTableStakesSelectionEvent tmpEvent = (PrivateTableStakesSelectionEvent)mEvent;
					tmpUserInfo.selectedBuyIn = tmpEvent.buyinAmount;
					C.selectedMinStake = (int)tmpEvent.stakesInfo.stakesMin;
					tmpUserInfo.selectedBuyInMin = tmpEvent.stakesInfo.buyInMin;
					tmpUserInfo.selectedBuyInMax = tmpEvent.stakesInfo.buyInMax;
					tmpUserInfo.isAutoBuyIn = tmpEvent.autoBuyIn ? 1 : 0; 
					tmpUserInfo.isAutoTopIn = tmpEvent.autoTopUp ? 1 : 0; 
					// Same meter gate, continuing with the private holdem check.
					if (UserInfo.Instance.playerInfo.HSMStatus == 0 && UserInfo.Instance.tempHSMStatus == 0) {
						UIManager.Instance.showUI (ScreenInfo.GetHandStrengthDialogInfo(JsonTags.CAN_PLAY_PVT_HOLDEM,true));
					} else {
						AskServerCanUserPlayGame(JsonTags.CAN_PLAY_PVT_HOLDEM, OnDoorsOpenForPVTHoldem);
					}
					break;
				// The when guard makes this case match only a real
				// PrivateTableStakeScreenCloseEvent.
				case PrivateTableStakeScreenCloseEvent.CLOSE when mEvent is PrivateTableStakeScreenCloseEvent:
					UIManager.Instance.hideUI (ScreenInfo.PrivateTablePokerStakesInfo);
					PlayButtonClickSound (BACK_BUTTON_CLICK);
					break;
				case PrivateTableStoreAndFreeChipsEvent.FREE_CHIPS:
					UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
					PlayButtonClickSound (BUTTON_CLICK);
					break;
				case PrivateTableStoreAndFreeChipsEvent.GET_CHIPS:
					PlayButtonClickSound (BUTTON_CLICK);
					OpenStoreScreen ();
					break;
			}
		}

		/// <summary>
		/// Creates a private holdem table with this player as host, which allows the start request
		/// later. OnPVTTableRequestSent then shows the room ID share dialog.
		/// </summary>
		public void SendJoinPVTHoldemRequest(){
			UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
			CDebug.GServer.Log ("SEND JOIN PVT ROOM REQUEST");
			DispatcherRequest request = new DispatcherRequest ("pvt_table_holdem", (byte)15);
			GCDispatcher.Instance.SendRequest (request,OnPVTTableRequestSent);
			UserInfo.Instance.gameType = JsonTags.PVT_TABLE_HOLDEM;
			UserInfo.Instance.isPVTHost = true;
		}

		public void SendJoinPVTSnGRequest(){
			UIManager.Instance.showUI (ScreenInfo.CircularLoadingScreenInfo);
			CDebug.GServer.Log ("SEND JOIN PVT SNG ROOM REQUEST");
			DispatcherRequest request = new DispatcherRequest ("pvt_table_sng", (byte)17);
			GCDispatcher.Instance.SendRequest (request,OnPVTTableRequestSent);
			UserInfo.Instance.gameType = JsonTags.PVT_TABLE_SNG;
			UserInfo.Instance.isPVTHost = true;
		}

		/// <summary>
		/// On PVT table request sent.
		/// </summary>
		public void OnPVTTableRequestSent(){
			// Swaps the loader for the share dialog opened from outside the HUD.
			UIManager.Instance.toggleUI (ScreenInfo.CircularLoadingScreenInfo,ScreenInfo.GetPVTTableShareRoomIDDialogInfo(CREATE_PRIVATE_TABLE_POPUP_TYPE.OUTSIDE_HUD));
		}

		/// <summary>
		/// Handles the table id share  screen event.
		/// </summary>
		/// <param name="mEvent">M event.</param>
		private void PrivateTableInviteFriendsEventHandler(UIEvent mEvent){
			if (!(mEvent is CreatePrivateTablePopupEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case CreatePrivateTablePopupEvent.ON_CLICK_INVITE_VIA_FB:
					PlayButtonClickSound (BUTTON_CLICK);
					SendPVTTableInvitationViaFB(UserInfo.Instance.gameType);
					break;
			
			case CreatePrivateTablePopupEvent.ON_CLICK_SHARE_ROOM_ID:
					PlayButtonClickSound (BUTTON_CLICK);
					SharePrivateRoomIDNatively ();
				break;
				case CreatePrivateTablePopupEvent.ON_CLICK_PLAY_AFTER_CONFIRMATION:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI(ScreenInfo.GetPVTSNGConfirmationPopupInfo);
					HidePVTScreensAndLoadPokerTable();
				break;
				case CreatePrivateTablePopupEvent.ON_CLICK_PLAY:
					PlayButtonClickSound (BUTTON_CLICK);
					// A private SnG asks for confirmation first, and its confirm button continues
					// through ON_CLICK_PLAY_AFTER_CONFIRMATION. Other table types load at once.
					switch(UserInfo.Instance.gameType){
						case JsonTags.PVT_TABLE_SNG:
							UIManager.Instance.showUI(ScreenInfo.GetPVTSNGConfirmationPopupInfo);
						break;
						default:
							HidePVTScreensAndLoadPokerTable();
						break;
					}
			break;
			case CreatePrivateTablePopupEvent.ON_CLICK_DONE:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetPVTTableShareRoomIDDialogInfo(CREATE_PRIVATE_TABLE_POPUP_TYPE.INDISE_HUD));
				break;
				case CreatePrivateTablePopupEvent.ON_CLICK_INVITE_IN_GAME_FRIENDS:
					PlayButtonClickSound (BUTTON_CLICK);
					// Marks the friends list as opened from the table before fetching it.
					C.manageFriendScreenMode = ScreenInfo.MANAGE_FRND_FROM_TABLE;
					FetchInGameFriendsList ();
					break;
			}
		}

		/// <summary>
		/// Hides the PV screens and load poker table.
		/// </summary>
		private void HidePVTScreensAndLoadPokerTable(){
			// Hides the main screen and the share dialog, then creates the table prefab directly,
			// with no server request.
			UIManager.Instance.hideUI (ScreenInfo.MainScreen);
			UIManager.Instance.hideUI (ScreenInfo.GetPVTTableShareRoomIDDialogInfo(CREATE_PRIVATE_TABLE_POPUP_TYPE.OUTSIDE_HUD));
			LoadPokerTable ();
		}

		/// <summary>
		/// Sends PVT table invitation via FB.
		/// gametype : private holdem or pvt tournament application must be created first to implement this feature
		/// </summary>
		private void SendPVTTableInvitationViaFB(string gametype){
			string roomID = RefreshTableInfo.Instance.tableId;
			string extraDataForFB = roomID + JsonTags.TYPE_SPLITTER + gametype;
			FbUtil.Instance.SendPrivateTableRequest ((IAppRequestResult appInviteResult)=>{
				if(!appInviteResult.Cancelled){
				}
			}, extraDataForFB);
		}

		/// <summary>
		/// Shares the private room ID natively.
		/// </summary>
		private void SharePrivateRoomIDNatively(){
			// Same Android share intent as ShareAppNative, with the current table ID added to the
			// message.
			using (AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent")) {
				using (AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent")) {
					intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
					string mSubject = "Join Private Table";
					string mChooserTitle = "Share Private Table ID";
					string mText = "Hey there! \n I am playing World's first 3D Poker on my smartphone! Join my table by entering Room ID - "+RefreshTableInfo.Instance.tableId ;
					intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), mSubject);
					intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), mText);
					intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
					using (AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
						using (AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity")) {
							using (AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, mChooserTitle)) {
								currentActivity.Call ("startActivity", chooser);
							}
						}
					}
				}
			} 
		}

		/// <summary>
		/// [Rejoin Dialog]
		/// </summary>
		/// <param name="mEvent"></param>
		private void RejoinDialogEventHandler(UIEvent mEvent){
			// Some cases cast on the Id alone with no type check, so only the event class that
			// owns each Id may use it.
			switch (mEvent.Id) {
				case RejoinScreenEvent.REJOIN_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);
					DispatcherRequest request;
					// The rejoin request carries the buy-in the player picked in the dialog.
					string data = JsonTags.GetRejoinTableRequest(((RejoinScreenEvent)mEvent).buyInAmount).ToString();
					request = new DispatcherRequest ("rejoin_table", data, (byte)7);
					GCDispatcher.Instance.SendRequest (request);
				break;
				case RejoinQuitEvent.QUIT_REJOIN:
					PlayButtonClickSound (BUTTON_CLICK);
					UserInfo.Instance.tempHSMStatus = 0;
					destroyPokerGame ();
					UIManager.Instance.updateUI (ScreenInfo.GetRejoinDialogVisibiltyInfo(false));
					UIManager.Instance.toggleUI (ScreenInfo.PokerHud, ScreenInfo.MainScreen);
					NotifyServerUserQuits ();
					ShowAppropriateDialog();
				break;
			}
		}

		/// <summary>
		/// Notifies the server user quits.
		/// </summary>
		private void NotifyServerUserQuits(){
			// Sends leave_room without a callback; callers tear down the table themselves.
			DispatcherRequest request = new DispatcherRequest ("leave_room", (byte)4);
			GCDispatcher.Instance.SendRequest (request);
		}

		/// <summary>
		/// [Re- Join dialog visibilty]
		/// </summary>
		/// <param name="mEvent"></param>
		private void RequestTimeOutDialogEventHandler(UIEvent mEvent){
			if (!(mEvent is TimeOverPopupEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case TimeOverPopupEvent.PLAY_AGAIN:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI(ScreenInfo.GetTimeOverPopupInfo);
					// After a timeout, Play Again restarts the download of all asset bundles.
					StartCoroutine (assetBundleManager.DownloadAssets ());
					break;
			}
		}

		private void ReviewUsDialogEventManager(UIEvent mEvent){
			switch (mEvent.Id) {
			case RatingPopUpEvent.ON_CLICK_RATE_US:
			case FacingIssuesDialogEvent.ON_CLICK_MAIL_US:
					// Either choice stops the review dialog from appearing at step 3 of
					// ShowAppropriateDialog.
					C.showReviewGameDialog = false;
					break;
			}
		}

		/// <summary>
		/// Registers every screen handler on the one shared listener; a handler missing from this
		/// list never receives its events.
		/// </summary>
		void Start () {
			UIEventListener uiEventListener = UIManager.Instance.eventListener;
			uiEventListener.AddListener(launchScreenEvents);
			uiEventListener.AddListener(mainScreenEvent);
			uiEventListener.AddListener(lbScreenEvent);
			uiEventListener.AddListener(pokerStakeEvent);
			uiEventListener.AddListener (onHudEvent);
			uiEventListener.AddListener (EditAvatarEvent);
			uiEventListener.AddListener (HandleSpinWheelResult);
			uiEventListener.AddListener(SettingScreenEvents);
			uiEventListener.AddListener (RejoinDialogEventHandler);
			uiEventListener.AddListener (OnTryAgainButtonPressed);
			uiEventListener.AddListener(StoreIABEvent);
			uiEventListener.AddListener(ADDialogEvent);
			uiEventListener.AddListener(CompletePlayerProfileScreenEvents);
			uiEventListener.AddListener(LeaderBoardEventHandler);
			uiEventListener.AddListener (AchievementEventHandler);
			uiEventListener.AddListener (ConnectWithFBEventHandler);
			uiEventListener.AddListener(SelectAvatarScreenEvents);
			uiEventListener.AddListener (WelcomBackDialogEventHandler);
			uiEventListener.AddListener (UserKickedDialogEventHandler);
			uiEventListener.AddListener (FBInviteDialogEvent);
			uiEventListener.AddListener (ReviewUsDialogEventManager);
			uiEventListener.AddListener (InsufficientChipsDialogEventManager);
			uiEventListener.AddListener (DoubleOrNothingBetSelectionEventHandler);
			uiEventListener.AddListener (DoubleOrNothingScreenEventHandler);
			uiEventListener.AddListener (DressUpDialogEventHandler);
			uiEventListener.AddListener (UpdateDialogEventHandler);
			uiEventListener.AddListener (SnGResultEventHandler);
			uiEventListener.AddListener (SnGBuyinSelectionEventHandler);
			uiEventListener.AddListener (ServerUpdateDialogEventHandler);
			uiEventListener.AddListener (SnGTournamentsBuyinEventHandler);
			uiEventListener.AddListener (HSMDialogEventHandler);
			uiEventListener.AddListener (LevelUpDialogEventHandler);
			uiEventListener.AddListener (DownloadNewFeatureDialogEventHandler);
			uiEventListener.AddListener (FBInviteNotificationScreeenEventHandler);
			uiEventListener.AddListener (PrivateTableGameSelectionEventHandler);
			uiEventListener.AddListener (PrivateTablePokerStakeEvent);
			uiEventListener.AddListener (PrivateTablePokerBuyInEventHandler);
			uiEventListener.AddListener (PrivateTableMainScreenEventHandler);
			uiEventListener.AddListener (PrivateTableInviteFriendsEventHandler);
			uiEventListener.AddListener (PrivateSnGBuyinSelectionEventHandler);
			uiEventListener.AddListener (PVTInsufficientChipsDialogEventManager);
			uiEventListener.AddListener (PVTSNGRankDialogEventHanlder);
			uiEventListener.AddListener (ManageFriendsScreenEventHandler);
			uiEventListener.AddListener (PVTIngameNotificationEventManager);
			uiEventListener.AddListener (IAPOfferDialogEventHandler);
		}

		/// <summary>
		/// Loads and instantiates resPath only when resObj is null or destroyed, writes the
		/// instance back through ref, then activates it, so repeated calls reuse one instance.
		/// </summary>
		public void showResource (string resPath,ref GameObject resObj){
			if (resObj == null) {
				GameObject tmpObj = Resources.Load<GameObject> (resPath);
				resObj = GameObject.Instantiate (tmpObj) as GameObject;
			}

			resObj.SetActive (true);
		}

		/// <summary>
		/// Instantiates resPath asynchronously, moves it to objPos, activates it and stores it in
		/// mirageInnerObj; until the load finishes mirageInnerObj keeps its old value.
		/// </summary>
		public void showResourceAsynch(String resPath , Vector3 objPos , bool objWorldPosStays){
			StartCoroutine (LoadAsync(resPath, (GameObject mObj) =>
				{
					mObj.transform.position = objPos;
					mObj.SetActive(true);
					mirageInnerObj = mObj;
				}));
		}

		/// <summary>
		/// Same as the other overload, but also parents the object to objParent with
		/// objWorldPosStays deciding whether its world position is kept.
		/// </summary>
		public void showResourceAsynch(String resPath, Vector3 objPos, Transform objParent, bool objWorldPosStays){
			StartCoroutine (LoadAsync(resPath, (GameObject mObj) =>
				{
					mObj.transform.position = objPos;
					mObj.SetActive(true);
					mObj.transform.SetParent(objParent, objWorldPosStays);
					mirageInnerObj = mObj;
				}));
		}

		/// <summary>
		/// Polls the ResourceRequest once per frame until it is done, instantiates the loaded asset
		/// and hands the instance to onComplete.
		/// </summary>
		internal IEnumerator LoadAsync(string resPath, Action<GameObject> onComplete)
		{
			ResourceRequest mObj = Resources.LoadAsync<GameObject>(resPath);

			while (!mObj.isDone)
			{
				yield return new WaitForEndOfFrame();
			}
			var temp = Instantiate(mObj.asset) as GameObject;
			onComplete(temp);
		}

		/// <summary>
		/// Deactivates and destroys the object when one is given, then always asks Unity to unload
		/// assets no longer referenced.
		/// </summary>
		public void hideResource(GameObject resObj){
			if (resObj != null) {
				resObj.SetActive (false);
				Destroy (resObj);
			}
			Resources.UnloadUnusedAssets ();
		}

		/// <summary>
		/// Plays a click only while sound is on; any option other than the two click constants
		/// plays nothing.
		/// </summary>
		private void PlayButtonClickSound(int option){
			if (C.isSound) {
				switch (option) {
					case BUTTON_CLICK:
						buttonClickSound.clip = audioClips [BUTTON_CLICK];
						buttonClickSound.Play ();
						break;
					case BACK_BUTTON_CLICK:
						buttonClickSound.clip = audioClips [BACK_BUTTON_CLICK];
						buttonClickSound.Play ();
						break;
				}
			}
		}

		/// <summary>
		/// Clears the chosen login type, closes settings and profile, shows the splash screen and
		/// resets the cached avatar articles. A Facebook user is signed out and the server
		/// requested again with false; a guest requests the server again with true.
		/// </summary>
		private void HandleLoginLogout(){
			UserInfo.Instance.selectedAuthType = string.Empty;
			UIManager uiManager = UIManager.Instance;
			uiManager.hideUI (ScreenInfo.SettingsInfoClose);
			uiManager.hideUI (ScreenInfo.CloseCompletePlayerProfileInfo);
			uiManager.showUI (ScreenInfo.Splash);
			AvatarArticles.Instance.Reset ();
			if (FbUtil.Instance.IsLoggedIn) {
				FbUtil.Instance.SignOut ();
				UserInfo.Instance.playerInfo.image = null;
				UserInfo.Instance.registeredAuthType = string.Empty;
				((GameInitManager)gameObject.GetComponent ("GameInitManager")).AgainRequestGameServer(false);
			} else {
				((GameInitManager)gameObject.GetComponent ("GameInitManager")).AgainRequestGameServer(true);
			}
		}

		/// <summary>
		/// Clears the chosen login type, shows the splash screen and hands over to GameInitManager
		/// to switch to online play.
		/// </summary>
		private void SwitchToOnlineFromOffline(){
			UserInfo.Instance.selectedAuthType = string.Empty; 
			UIManager.Instance.showUI (ScreenInfo.Splash);
			((GameInitManager)gameObject.GetComponent ("GameInitManager")).SwitchingFromOfflineToOnline ();
		}

		/// <summary>
		/// Selects the avatar screen events.
		/// </summary>
		/// <param name="mEvent">M event.</param>
		private void SelectAvatarScreenEvents(UIEvent mEvent){
			if (!(mEvent is SelectAvatarEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case SelectAvatarEvent.MALE:
					PlayButtonClickSound (BUTTON_CLICK);
					// Type 0 and type 1 are the two avatar types that ChangeDress and
					// OnAvatarSwitch also use.
					UserInfo.Instance.playerInfo.avatarInfo.typeIndex = 0;
					InitGame ();
					break;
				case SelectAvatarEvent.FEMALE:
					PlayButtonClickSound (BUTTON_CLICK);
					UserInfo.Instance.playerInfo.avatarInfo.typeIndex = 1;
					InitGame ();
					break;
			}

		}

		/// <summary>
		/// Starts the offline or online game set-up by game mode. The avatar screen is then swapped
		/// for the splash screen, even when the avatar choice was skipped.
		/// </summary>
		private void InitGame(){
			if (CasinoData.Instance.gameMode.Equals (UserInfo.OFFLINE_USER)) {
				GetComponent<GameInitManagerOffline> ().StartGame ();
			} else {
				GetComponent<GameInitManager> ().StartGame ();
			}
			UIManager.Instance.toggleUI (ScreenInfo.SelectAvatarScreenInfo, ScreenInfo.Splash);
		}

		/// <summary>
		/// [Server Update Dialog Management]
		/// </summary>
		/// <param name="mEvent"></param>
		private void ServerUpdateDialogEventHandler(UIEvent mEvent){
			switch (mEvent.Id) {
				case updateServerEvent.ON_CLICK_OK:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI(ScreenInfo.GetUpdateServerDialogInfo(PopupType.PLAY_AFTER_SOME_TIME, false, false));
					break;
			}
		}

		/// <summary>
		/// Settings the screen events.
		/// </summary>
		/// <param name="mEvent">M event.</param>
		private void SettingScreenEvents(UIEvent mEvent){
			if (!(mEvent is SettingsEvent)) {
				return;
			}

			// Settings events are told apart by mid, not by Id.
			switch (((SettingsEvent)mEvent).mid) {
			case SettingsEvent.FB:
					PlayButtonClickSound (BUTTON_CLICK);
					if(CasinoData.Instance.gameMode.Equals(UserInfo.OFFLINE_USER)){
						UIManager.Instance.hideUI (ScreenInfo.CloseCompletePlayerProfileInfo);
						SwitchToOnlineFromOffline();
					}
					else{
						HandleLoginLogout ();
					}

					break;
				case SettingsEvent.MUSIC:
					PlayButtonClickSound (BUTTON_CLICK);
					// Unlike the HUD toggle, this only flips the music flag and does not call
					// AdjustMusic.
					C.isMusic = !C.isMusic;
					break;
				case SettingsEvent.SOUND:
					C.isSound = !C.isSound;
					PlayButtonClickSound (BUTTON_CLICK);
					break;
				case SettingsEvent.VIBRATE:
					PlayButtonClickSound (BUTTON_CLICK);
					C.isViberate = !C.isViberate;
					break;
				case SettingsEvent.BACK:
					PlayButtonClickSound (BACK_BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.SettingsInfoClose);
					break;
			}
		}

		/// <summary>
		/// [Sit N Go Job]
		/// </summary>
		/// <param name="mEvent"></param>
		private void SnGBuyinSelectionEventHandler(UIEvent mEvent){
			if (!(mEvent is SitNGoBuyInEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case SitNGoBuyInEvent.SIT_N_GO_ON_CLICK_NEXT:
					PlayButtonClickSound (BUTTON_CLICK);
					UserInfo tmpUserInfo = UserInfo.Instance;
					tmpUserInfo.selectedBuyIn = ((SitNGoBuyInEvent)mEvent).buyIn;
					UIManager.Instance.hideUI (ScreenInfo.GetSnGBuyinSelectionDialogInfo);
					// Same meter gate, continuing with the plain SnG check.
					if (UserInfo.Instance.playerInfo.HSMStatus == 0 && UserInfo.Instance.tempHSMStatus == 0) {
						UIManager.Instance.showUI (ScreenInfo.GetHandStrengthDialogInfo(JsonTags.CAN_PLAY_SnG,true));
					} else {
						AskServerCanUserPlayGame(JsonTags.CAN_PLAY_SnG, OnDoorsOpenForSnG);
					}
					break;
				case SitNGoBuyInEvent.SIT_N_GO_ON_CLICK_FREE_CHIPS:
					UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
					PlayButtonClickSound (BUTTON_CLICK);
					break;
				case SitNGoBuyInEvent.SIT_N_GO_ON_CLICK_GET_CHIPS:
					PlayButtonClickSound (BUTTON_CLICK);
					OpenStoreScreen ();
					break;
			}
		}

		/// <summary>
		/// [Sit N Go Events Play Again]
		/// </summary>
		/// <param name="mEvent"></param>
		private void SnGPlayAgainEventHandler(UIEvent mEvent){
			if (!(mEvent is SitNGoRankEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case SitNGoRankEvent.SIT_N_GO_PLAY_AGAIN_EVENT:
					CDebug.Sysouts.Log ("Sng Play again");
					PlayButtonClickSound (BUTTON_CLICK);
					break;
			}
		}

		/// <summary>
		/// [Sit N Go Result Event]
		/// </summary>
		/// <param name="mEvent"></param>
		private void SnGResultEventHandler(UIEvent mEvent){
			if (!(mEvent is SitNGoRankEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case SitNGoRankEvent.SIT_N_GO_PLAY_AGAIN_EVENT:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetLevelUpDialogInfo (false));
					// After an SnG result, both dialogs are hidden and the buy-in dialog for the
					// saved gameType opens so the player can play again.
					UIManager.Instance.hideUI (ScreenInfo.GetSnGResultDialogInfo (SnGData.RANK_DIALOG_TYPE_HIDE, 0));
					ShowGameBuyinDialog (UserInfo.Instance.gameType);
					break;
			}
		}

		/// <summary>
		/// [Sit And Go Buyin Popup Handler]
		/// </summary>
		/// <param name="mEvent"></param>
		private void SnGTournamentsBuyinEventHandler(UIEvent mEvent){
			// Some cases cast on the Id alone with no type check, so only the event class that
			// owns each Id may use it.
			switch (mEvent.Id) {
				case MBBuyInEvent.MB_ON_CLICK_GET_FREE_CHIPS:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.showUI (ScreenInfo.ADDialogInfo(false));
					break;
				case MBBuyInEvent.MB_ON_CLICK_BUY_CHIPS:
					PlayButtonClickSound (BUTTON_CLICK);
					OpenStoreScreen ();
					break;
				case MBBuyInEvent.MB_ON_CLICK_PLAY:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetSnGMillionBillionBuyinBuyinDialogInfo);
					switch (((MBBuyInEvent)mEvent).type) {
						case MB_POPUP_TYPE.millionare:
							// The fixed buy-in is stored before the meter gate;
							// HSMDialogEventHandler reads it later to pick the millionaire
							// callback.
							UserInfo.Instance.selectedBuyIn = SnGData.SnGMillionaireBuyIn;
							if (UserInfo.Instance.playerInfo.HSMStatus == 0 && UserInfo.Instance.tempHSMStatus == 0) {
								UIManager.Instance.showUI (ScreenInfo.GetHandStrengthDialogInfo(JsonTags.CAN_PLAY_SnG,true));
							} else {
								AskServerCanUserPlayGame(JsonTags.CAN_PLAY_SnG, OnDoorsOpenForSnGMillionaire);
							}
							break;

						case MB_POPUP_TYPE.billionare:
							UserInfo.Instance.selectedBuyIn = SnGData.SnGBillionaireBuyIn;
							if (UserInfo.Instance.playerInfo.HSMStatus == 0 && UserInfo.Instance.tempHSMStatus == 0) {
								UIManager.Instance.showUI (ScreenInfo.GetHandStrengthDialogInfo(JsonTags.CAN_PLAY_SnG,true));
							} else {
								AskServerCanUserPlayGame(JsonTags.CAN_PLAY_SnG, OnDoorsOpenForSnGBillionaire);
							}
							break;
					}
					break;
				case BlackTieEventPopupEvent.ON_CLICK_PLAY:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetBlackTieBuyinDialog);
					UserInfo.Instance.selectedBuyIn = SnGData.SnGBlackTieBuyIn;
						// The tournament outfit is worn, and bought at a discount if not owned,
						// before the meter gate and the server check.
						WearNewDress (((BlackTieEventPopupEvent)mEvent).article,true);
					if (UserInfo.Instance.playerInfo.HSMStatus == 0 && UserInfo.Instance.tempHSMStatus == 0) {
						UIManager.Instance.showUI (ScreenInfo.GetHandStrengthDialogInfo(JsonTags.CAN_PLAY_SnG,true));
					} else {
						AskServerCanUserPlayGame(JsonTags.CAN_PLAY_SnG, OnDoorsOpenForSnGBlackTie);
					}
					break;
			}
		}

		/// <summary>
		/// Puts the article on the avatar at once; when it is not owned, a discounted or normal
		/// purchase is sent with the new avatar info and price stored in C and the black-tie
		/// purchase flag set.
		/// </summary>
		private void WearNewDress(Article article , bool isOnDiscount){
			// The element, render and material values are concatenated, and ChangeDress uses the
			// first three characters of the result.
			ChangeDress (string.Concat (article.element, article.render, article.material).ToCharArray ());
			if (!article.isOwned) {
				C.ArticleInfo = UserInfo.Instance.playerInfo.avatarInfo.info;
				C.ArticlePrice = article.price;
				C.isPurchasingForBlackTie = 1;
				SendArticlePurchaseRequest (article.articleID,isOnDiscount);
			}
		}

		/// <summary>
		/// Writes three outfit characters into the avatar info string at fixed positions for the
		/// current avatar type.
		/// </summary>
		private void ChangeDress(char[] erm){
			string tmpAvatarInfo = UserInfo.Instance.playerInfo.avatarInfo.info;

			if(UserInfo.Instance.playerInfo.avatarInfo.typeIndex == 0){
				char[] tmpArr = tmpAvatarInfo.ToCharArray();
				int i = 0;
				// For type 0 the loop writes positions 2, 4 and 6 with erm[0], erm[1] and erm[2],
				// so info "abcdefgh" with erm "XYZ" becomes "abXdYfZh".
				for(int j = 2 , n = 8 ; j < n ; j+=2){
					tmpArr [j] = erm [i];
					i++;
				}
				UserInfo.Instance.playerInfo.avatarInfo.info = new string (tmpArr);
			}else{
				char[] tmpArr = tmpAvatarInfo.ToCharArray();
				int i = 0;
				// For the other type the loop writes positions 27, 29 and 31, so the info string
				// must be at least 32 characters long.
				for(int j = 27 , n = 33 ; j < n ; j+=2){
					tmpArr [j] = erm [i];
					i++;
				}
				UserInfo.Instance.playerInfo.avatarInfo.info = new string (tmpArr);
			}
		}

		/// <summary>
		/// [Store Screen Events]
		/// </summary>
		/// <param name="mEvent"></param>
		private void StoreIABEvent(UIEvent mEvent){
			// Some cases cast on the Id alone with no type check, so only the event class that
			// owns each Id may use it.
			switch (mEvent.Id) {
			case StoreScreenEvents.PURCHASE:
				Purchase tmpPurchase = ((PurchaseEvent)mEvent).Purchase;
				// The token and SKU are kept in C because verification may run later, inside a
				// connection callback.
				C.IABToken = tmpPurchase.Token;
				C.SKU_ID = tmpPurchase.Sku;
				CheckServerConnectionAndSendTokenVerificationRequest ();
				break;
			case StoreScreenEvents.BACK_BTN_CLICK:
				UIManager.Instance.hideUI (ScreenInfo.StoreScreen);
				PlayButtonClickSound (BACK_BUTTON_CLICK);
				break;
			}
		}

		/// <summary>
		/// Offline users have no server link, so a connection is made first and verification runs
		/// in its callback; online users verify at once.
		/// </summary>
		private void CheckServerConnectionAndSendTokenVerificationRequest(){
			if (CasinoData.Instance.gameMode == UserInfo.OFFLINE_USER) {
				basicConnectionEstablisher.StartGame (SendTokenVerificationRequest);
			} else {
				SendTokenVerificationRequest ();
			}
		}
	
		private void SendTokenVerificationRequest(){
			DispatcherRequest request;
			string data = JsonTags.GetIABVerifyPurchaseRequest (C.IABToken,C.SKU_ID).ToString();
			request = new DispatcherRequest ("verify_purchase", data, (byte)1);
			GCDispatcher.Instance.SendRequest (request);
		}

		/// <summary>
		/// Updates the dialog event handler.
		/// </summary>
		/// <param name="mEvent">M event.</param>
		private void UpdateDialogEventHandler(UIEvent mEvent){
			if (!(mEvent is UpdateGameEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case UpdateGameEvent.ON_CLICK_UPDATE:
					PlayButtonClickSound (BUTTON_CLICK);
					// Update only closes the dialog when the update is compulsory; other codes
					// leave it open.
					if (CasinoData.Instance.updateAvailableCode == CasinoData.UPDATE_COMPULSORY) {
						UIManager.Instance.hideUI (ScreenInfo.GetUpdateDialogInfo(true));
						if (UserInfo.Instance.isReturningUser) {
							// The welcome-back dialog offers SnG the first time (counter not 1)
							// and Double or Nothing afterwards, because the counter is set to 1
							// right after.
							UIManager.Instance.showUI (ScreenInfo.GetWelcomeBackDialogInfo (C.getReturningUserDialogCounter == 1 ? DalreTro.UI.GAME_TYPE.DOUBLE_OR_NOTHING : DalreTro.UI.GAME_TYPE.SIT_N_GO));
							C.getReturningUserDialogCounter = 1;
						}
					}
					break;
				case UpdateGameEvent.ON_CLICK_CLOSE:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetUpdateDialogInfo(true));
					if (UserInfo.Instance.isReturningUser) {
						UIManager.Instance.showUI (ScreenInfo.GetWelcomeBackDialogInfo (C.getReturningUserDialogCounter == 1 ? DalreTro.UI.GAME_TYPE.DOUBLE_OR_NOTHING : DalreTro.UI.GAME_TYPE.SIT_N_GO));
						C.getReturningUserDialogCounter = 1;
					}
					break;
			}
		}

		/// <summary>
		/// [User Kicked Dialog Events]
		/// </summary>
		/// <param name="mEvent"></param>
		private void UserKickedDialogEventHandler(UIEvent mEvent){
			if (!(mEvent is UserKickedEvent)) {
				return;
			}

			switch (mEvent.Id) {
				case UserKickedEvent.PLAY_AGAIN:
					PlayButtonClickSound (BUTTON_CLICK);
					// Reopens the buy-in dialog for the game the player was kicked from, using the
					// saved gameType.
					UIManager.Instance.hideUI (ScreenInfo.GetUserKickedDialogInfo (USER_KICKED_POPUP_TYPE.none));
					ShowGameBuyinDialog (UserInfo.Instance.gameType);
					break;
			}
		}

		/// <summary>
		/// [Welcom Back Dialog Event Handler]
		/// </summary>
		/// <param name="mEvent"></param>
		private void WelcomBackDialogEventHandler(UIEvent mEvent){
			if (!(mEvent is WelcomeBackEvents)) {
				return;
			}

			switch (mEvent.Id) {
				case WelcomeBackEvents.WELCOME_BACK_OK:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetWelcomeBackDialogInfo(DalreTro.UI.GAME_TYPE.SPIN_AND_WIN));
					break;
				case WelcomeBackEvents.WELCOME_BACK_SPIN_AND_WIN:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.toggleUI(ScreenInfo.GetWelcomeBackDialogInfo(DalreTro.UI.GAME_TYPE.SPIN_AND_WIN),ScreenInfo.ShowFreeSpin);
					break;
				case WelcomeBackEvents.WELCOME_BACK_DOUBLE_OR_NOTHING:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetWelcomeBackDialogInfo(DalreTro.UI.GAME_TYPE.SPIN_AND_WIN));
					// Double or Nothing needs a Facebook account; other modes get the connect
					// prompt.
					if (CasinoData.Instance.gameMode == UserInfo.ONLINE_FB_USER) {
						UIManager.Instance.showUI (ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo (ScreenInfo.DOUBLE_OR_NOTHING_MODE));
					} else {
						UIManager.Instance.showUI (ScreenInfo.GetConnectWithFBInfo (true));
					}
					break;
				case WelcomeBackEvents.WELCOME_BACK_WATCH_VEDIOS:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.hideUI (ScreenInfo.GetWelcomeBackDialogInfo(DalreTro.UI.GAME_TYPE.SPIN_AND_WIN));
					ShowAD (ADManager.WATCH_AD_TYPE_GENERAL);
					break;
				case WelcomeBackEvents.WELCOME_BACK_SIT_N_GO:
					PlayButtonClickSound (BUTTON_CLICK);
					UIManager.Instance.toggleUI(ScreenInfo.GetWelcomeBackDialogInfo(DalreTro.UI.GAME_TYPE.SPIN_AND_WIN),ScreenInfo.GetSnGBuyinSelectionDialogInfo);
					break;
				case WelcomeBackEvents.WELCOME_SUIT_UP_DISCOUNT:
					PlayButtonClickSound (BUTTON_CLICK);
					// The discount offer wears the article and, when not owned, buys it with no
					// discount flag, then closes the dialog.
					WearNewDress (((WelcomeBackEvents)mEvent).article, false);
					UIManager.Instance.hideUI (ScreenInfo.GetWelcomeBackDialogInfo(DalreTro.UI.GAME_TYPE.SPIN_AND_WIN));
					break;
			}
		}
	}
}

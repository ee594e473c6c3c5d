/*
 * Drives the 3D poker table scene from server events. Awake subscribes to GCHandler's event and
 * picks the chip material and background by game type. Start draws the table once from the shared
 * RefreshTableInfo state. Each event string is sent by handleServerResponse to a handler that
 * reads the RefreshTableInfo and UserInfo singletons and then seats avatar models, updates chip
 * stacks, tints the table and drives HUD screens through UIManager. RefreshTableInfo.roomName
 * picks the double-or-nothing path or the poker path. When the local player has left or been
 * kicked, a handler destroys this GameObject, and OnDestroy then unsubscribes and clears the
 * shared player dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DalreTro.UI;
using com.zalrenix.dalretro.server;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.assetBundles;
using com.zalrenix.dalretro.fb;
using com.zalrenix.dalretro.data;
using System;
using com.zalrenix.dalretro.casino;



namespace com.zalrenix.dalretro.poker
{
	/// <summary>
	/// The avatar objects this component instantiates under the seat chairs are owned by it.
	/// Several handlers destroy its own GameObject, and that destruction is what triggers the
	/// unsubscribe in OnDestroy.
	/// </summary>
	public class PokerManager : MonoBehaviour, ICasino, IPoker
	{
		/// <summary>
		/// Holds the seat zones, indexed by PlayerInfo.seatIndex, and the dealer seat zone. Its
		/// Renderer is the object that UpdateTableColor tints.
		/// </summary>
		public TableZone tableZone;
		/// <summary>
		/// Handed to the static PokerInGameSound in Awake, so it must be assigned before the scene
		/// starts.
		/// </summary>
		public AudioSource pokerAmbienceSound;

		/// <summary>
		/// Shared material whose texture is first set to PokerData.bg. For sit-and-go types an
		/// asset-bundle texture may replace it later, asynchronously.
		/// </summary>
		public Material bgMaterial;
		/// <summary>
		/// Flips between 0 and 1 each time a new avatar with typeIndex 0 is created.
		/// femaleSoundIndex does the same for every other typeIndex.
		/// </summary>
		private int maleSoundIndex = 0;
		private int femaleSoundIndex = 0;

		void Awake()
		{
			// Must stay paired with RemoveListener in OnDestroy, because the handlers touch
			// tableZone and this object's transform.
			GCHandler.gCServerEvent.AddListener(handleServerResponse);

			PokerInGameSound.ambientSoundAudioSource = pokerAmbienceSound;

			SetChipColor();
			SetGamePlayBG();
		}

		/// <summary>
		/// Only the four sit-and-go types listed here use chip material 1. "cash_games",
		/// "pvt_table_sng" and any other string fall to 0.
		/// </summary>
		private void SetChipColor()
		{
			switch (UserInfo.Instance.gameType)
			{
				case "cash_games":
					PokerData.Instance.coin.materialIndexCurrentlyUsing = 0;
					break;
				case "sit_and_go_game":
				case "sng_billionaire":
				case "sng_millionaire":
				case "sng_black_tie":
					PokerData.Instance.coin.materialIndexCurrentlyUsing = 1;
					break;
				default:
					PokerData.Instance.coin.materialIndexCurrentlyUsing = 0;
					break;
			}
		}

		private void SetGamePlayBG()
		{
			// The default texture is assigned first, so the material has a texture while a bundle
			// request below is still pending. The bundle callback overwrites it when it arrives.
			bgMaterial.mainTexture = PokerData.Instance.bg;

			switch (UserInfo.Instance.gameType)
			{
				// Billionaire and millionaire tables read bundle 2, while the other sit-and-go
				// types read bundle 0. Both use asset 0 of type 1.
				case "sng_billionaire":
				case "sng_millionaire":
					RequestBgFromAssetBundle(2, 0, 1);
					break;
				case "sit_and_go_game":
				case "pvt_table_sng":
				case "sng_black_tie":
					RequestBgFromAssetBundle(0, 0, 1);
					break;
				case "cash_games":
				case "double_or_nothing_game":
					bgMaterial.mainTexture = PokerData.Instance.bg;
					break;
				default:
					bgMaterial.mainTexture = PokerData.Instance.bg;
					break;
			}
		}

		private void RequestBgFromAssetBundle(int assetBundleIndex, int assetIndex, int assetType)
		{
			// This requires a GameObject tagged "casino_managers" that carries an
			// AssetBundleManager. Otherwise go or sc is null and the next call throws.
			GameObject go = GameObject.FindGameObjectWithTag("casino_managers");
			AssetBundleManager sc = go.GetComponent<AssetBundleManager>();

			sc.GetAsset(new AssetBundleManager.AssetRequestInfo(assetBundleIndex, assetIndex, assetType, (asset) =>
			{
				// The callback may run after Awake returns. The cast requires the delivered asset
				// to be a Texture.
				bgMaterial.mainTexture = (Texture)asset;
			}));
		}

		void Start()
		{
			// Draws the table from whatever RefreshTableInfo already holds before the loading
			// spinner is hidden.
			handleRefreshTable();
			UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
			// ready for next game
			C.gamePlayCounter++;
			// Sit-and-go and both private-table types open with the waiting-for-players screen.
			// Cash and double-or-nothing games skip it.
			switch (UserInfo.Instance.gameType)
			{
				case "sit_and_go_game":
				case "sng_billionaire":
				case "sng_millionaire":
				case "sng_black_tie":
				case "pvt_table_sng":
					UIManager.Instance.updateUI(ScreenInfo.GetWaitingForPlayersScreenInfo(true));
					break;
				case "pvt_table_holdem":
					UIManager.Instance.updateUI(ScreenInfo.GetWaitingForPlayersScreenInfo(true));
					break;
			}
		}

		public void placeDealerOnSeat()
		{
			SeatZone sZone = tableZone.dealerSeatZone;
			// Both conditions are required: an empty chair stops repeated refreshes from stacking
			// dealers, and dealerIndex -1 means no dealer is spawned. dealerIndex indexes
			// avatarTypes to find the resource path of the model.
			if (sZone.onChair.childCount == 0 && RefreshTableInfo.Instance.dealerIndex != -1)
			{
				AvatarData aPData = AvatarData.Instance;
				string fbxPath = aPData.avatarTypes[RefreshTableInfo.Instance.dealerIndex].fbxPath;
				Transform objTrans = Resources.Load<Transform>(fbxPath);
				Transform rTrans = Instantiate(objTrans);
				rTrans.SetParentReset(sZone.onChair);
				rTrans.gameObject.AddComponent<PokerDealer>();
			}
		}

		public void placePokerPlayerOnSeat(int playerIndex)
		{
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			// playerIndex must be a key of playersInfo, and seatIndex must be a valid index into
			// seatsZone, or the lookups throw.
			PlayerInfo pInfo = rTableInfo.playersInfo[playerIndex];
			SeatZone sZone = tableZone.seatsZone[pInfo.seatIndex];
			if (CasinoData.Instance.gameMode == 3)
			{
				UIManager.Instance.showUI(ScreenInfo.BotImageHUDUpdateInfo(pInfo));
			}
			else
			{
				UIManager.Instance.showUI(ScreenInfo.MyProfileInfo(pInfo));
			}
			// The stack update comes before the early return below, so chip counts refresh even
			// when the existing avatar is kept.
			sZone.stackManager.updatePot(pInfo.playingMoney, rTableInfo.tableStake);

			PokerPlayer pp = sZone.onChair.GetComponentInChildren<PokerPlayer>();
			if (pp != null)
			{
				// The avatar object is reused when its avatarInfo compares equal with ==.
				// Otherwise the old model is replaced.
				if (pp.avatarInfo == pInfo.avatarInfo)
				{
					return;
				}
				else
				{
					// Unity's Destroy takes effect at the end of the frame, so for the rest of
					// this frame the old avatar still sits beside the new one.
					Destroy(pp.gameObject);
				}
			}

			AvatarType aType = AvatarData.Instance.avatarTypes[pInfo.avatarInfo.typeIndex];
			Transform oT = Resources.Load<Transform>(aType.fbxPath);
			Transform rT = Instantiate(oT);
			// Passing false keeps the prefab's local position, rotation and scale relative to the
			// chair instead of preserving its world placement.
			rT.SetParent(sZone.onChair, false);
			rT.gameObject.AddComponent<PokerPlayer>();

			// to intruduce some randomness for AI voices
			if (pInfo.avatarInfo.typeIndex == 0)
			{
				if (maleSoundIndex == 0)
				{
					rT.GetComponent<PokerPlayer>().soundType = maleSoundIndex;
					maleSoundIndex = 1;
				}
				else
				{
					rT.GetComponent<PokerPlayer>().soundType = maleSoundIndex;
					maleSoundIndex = 0;
				}
			}
			else
			{
				if (femaleSoundIndex == 0)
				{
					rT.GetComponent<PokerPlayer>().soundType = femaleSoundIndex;
					femaleSoundIndex = 1;
				}
				else
				{
					rT.GetComponent<PokerPlayer>().soundType = femaleSoundIndex;
					femaleSoundIndex = 0;
				}
			}
		}

		/// <summary>
		/// Uses the same reuse-or-replace rule as placePokerPlayerOnSeat, but without HUD profile,
		/// chip stack or voice assignment.
		/// </summary>
		public void placeDoubleOrNothingPlayerOnSeat(int playerIndex)
		{
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			PlayerInfo pInfo = rTableInfo.playersInfo[playerIndex];
			SeatZone sZone = tableZone.seatsZone[pInfo.seatIndex];

			PokerPlayer pp = sZone.onChair.GetComponentInChildren<PokerPlayer>();
			if (pp != null)
			{
				if (pp.avatarInfo == pInfo.avatarInfo)
				{
					return;
				}
				else
				{
					Destroy(pp.gameObject);
				}
			}

			AvatarType aType = AvatarData.Instance.avatarTypes[pInfo.avatarInfo.typeIndex];
			Transform oT = Resources.Load<Transform>(aType.fbxPath);
			Transform rT = Instantiate(oT);
			rT.SetParent(sZone.onChair, false);
			rT.gameObject.AddComponent<PokerPlayer>();
		}

		void OnDestroy()
		{
			GCHandler.gCServerEvent.RemoveListener(handleServerResponse);
			// Emptying the shared dictionary lets the next table scene start with no players.
			// handlePokerRefreshTable then sends a fresh refresh request.
			RefreshTableInfo.Instance.playersInfo.Clear();
		}

		private void handleServerResponse(string responseType)
		{
			// Strings that match no case are ignored. "sit_and_go_prize" goes through the same
			// kick routing as the kick messages.
			switch (responseType)
			{
				case "refresh_table":
					handleRefreshTable();
					break;
				case "user_joined":
					handleUserJoined();
					break;
				case "user_chat":
					handleUserChat();
					break;
				case "user_left":
					handleUserLeft();
					break;
				case "start_game":
					handleStartGame();
					break;
				case "double_or_nothing_player_turn":
				case "player_turn":
					handlePlayerTurn();
					break;
				case "dealer_action":
					handleDealerAction();
					break;
				case "player_action":
					handlePlayerAction();
					break;
				case "game_over":
					handleGameOver();
					break;
				case "kick_user_msg_sit_n_go":
				case "kick_user":
					handleKickUser();
					break;
				case "tournament_over":
					handleTournamentOver();
					break;
				case "rejoin_popup":
					handleRejoinPopUp();
					break;
				case "sit_and_go_prize":
					handleKickUser();
					break;
				case "pvt_final_result":
					HandlePVTSNGFinalResult();
					break;
				case "leave_room_for_pvt":
					// Order matters here. handleLeaveRoomForPVT first moves the other players into
					// playerLeftList, and only then can onLeaveTable zero their stacks and hide
					// their profiles.
					handleLeaveRoomForPVT();
					onLeaveTable();
					break;
				case "pvt_table_holdem":
				case "pvt_table_sng":
					// These messages act only while the flag is set. Resetting it means later
					// messages of the same type do nothing.
					if (UserInfo.Instance.tempJoinedPVTViaIngameNotification)
					{
						handleRefreshTable();
						UserInfo.Instance.tempJoinedPVTViaIngameNotification = false;
						UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
						UIManager.Instance.updateUI(ScreenInfo.GetWaitingForPlayersScreenInfo(true));
					}
					break;
				case "change_table_color":
					HandleChangeTableColor();
					break;
			}
		}

		//In pvt sng . when user has select to leave table view, we 
		//want to handle foe other users as if the user has left.
		private void handleLeaveRoomForPVT()
		{
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			string myPIndex = UserInfo.Instance.playerInfo.playerId;

			// Keys are collected first and removed afterwards, because removing from a Dictionary
			// while enumerating its Keys throws InvalidOperationException.
			List<int> iterateList = new List<int>();
			foreach (int pIndex in rTableInfo.playersInfo.Keys)
			{
				PlayerInfo pInfo = rTableInfo.playersInfo[pIndex];
				// The match is on playerId strings, so only the local player's entry stays in
				// playersInfo. Entries are appended to playerLeftList without clearing what it
				// already holds.
				if (pInfo.playerId != myPIndex)
				{
					rTableInfo.playerLeftList.Add(pInfo);
					iterateList.Add(pIndex);
				}
			}

			foreach (int pIndex in iterateList)
			{
				rTableInfo.playersInfo.Remove(pIndex);
			}
		}

		private void handleRefreshTable()
		{
			// Only "double_or_nothing_game" takes its own path. The listed sit-and-go names run
			// the same method as the default case.
			switch (RefreshTableInfo.Instance.roomName)
			{
				case "double_or_nothing_game":
					HandleDoubleOrNothingRefreshTable();
					break;
				case "sit_and_go_game":
				case "sng_billionaire":
				case "sng_millionaire":
				case "sng_black_tie":
					handlePokerRefreshTable();
					break;
				default:
					handlePokerRefreshTable();
					break;
			}
		}

		private void HandleDoubleOrNothingRefreshTable()
		{
			// The double-or-nothing refresh shows its three screens and seats avatars. It does no
			// stack or empty-seat cleanup.
			UIManager.Instance.showUI(ScreenInfo.getDoubleOrNothingHUDInfo);
			UIManager.Instance.showUI(ScreenInfo.GetSoundToggleInfo);
			UIManager.Instance.showUI(ScreenInfo.getDoNBetInfo);

			placeDealerOnSeat();

			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			foreach (PlayerInfo pInfo in rTableInfo.playersInfo.Values)
			{
				placeDoubleOrNothingPlayerOnSeat(pInfo.playerIndex);
			}
			UpdateTableColor(rTableInfo.tableColor);
		}

		private void handlePokerRefreshTable()
		{
			UIManager.Instance.showUI(ScreenInfo.PokerHud);
			UIManager.Instance.showUI(ScreenInfo.GetSoundToggleInfo);
			// The hand-strength toggle is switched on if either the stored status or the temporary
			// status is on. This method never switches it off.
			if (UserInfo.Instance.playerInfo.HSMStatus == (int)HAND_STRENGTH_STATUS.ON ||
				UserInfo.Instance.tempHSMStatus == 1)
			{
				UserInfo.Instance.isHSMOn = true;
				UIManager.Instance.updateUI(ScreenInfo.GetHandStrengthToggleInfo(UserInfo.Instance.isHSMOn));
			}
			placeDealerOnSeat();
			UpdateHUDDisplay();

			// Six slots, where -1 means empty. Each seated player writes its own seatIndex into
			// its slot. For example, players at seats 0 and 3 give {0,-1,-1,3,-1,-1}, and seats 1,
			// 2, 4 and 5 are then cleared, except the dealer seat. A seatIndex outside 0..5
			// throws.
			int[] occupiedSeats = new[] { -1, -1, -1, -1, -1, -1 };

			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			// With no players known, this sends a "refresh_table" request. The loop below does
			// nothing, so every non-dealer seat is cleared on this pass.
			if (rTableInfo.playersInfo.Values.Count == 0)
			{
				GetRefreshTable();
			}
			foreach (PlayerInfo pInfo in rTableInfo.playersInfo.Values)
			{
				placePokerPlayerOnSeat(pInfo.playerIndex);
				occupiedSeats[pInfo.seatIndex] = pInfo.seatIndex;
			}

			UpdateTableColor(rTableInfo.tableColor);

			UpdateEmptySeats(occupiedSeats);
		}

		private void UpdateEmptySeats(int[] occupiedSeats)
		{
			for (int i = 0, len = occupiedSeats.Length; i < len; i++)
			{
				// The dealer seat index is skipped so that a dealer avatar there is never removed.
				if (occupiedSeats[i] == -1 && i != (int)SeatsCount.DEALER_SEAT)
				{
					SeatZone sZone = tableZone.seatsZone[i];

					// Only the first child of avatarTargets[0] is checked. A seat with no such
					// child keeps its stack and profile as they are.
					Transform player = sZone.avatarTargets[0].childCount > 0 ? sZone.avatarTargets[0].GetChild(0) : null;
					if (player != null)
					{
						Destroy(player.gameObject);

						sZone = tableZone.seatsZone[i];
						sZone.stackManager.updatePot(0, RefreshTableInfo.Instance.tableStake);
						UIManager.Instance.updateUI(ScreenInfo.GetClearProfileInfo(i));
					}
				}
			}
		}

		/// <summary>
		/// Walks every player, not only the newcomer. The reuse rule in placePokerPlayerOnSeat
		/// keeps unchanged avatars, while every profile and picture is refreshed.
		/// </summary>
		private void handleUserJoined()
		{
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			foreach (PlayerInfo pInfo in rTableInfo.playersInfo.Values)
			{
				UpdateHUDDisplay(pInfo);
				placePokerPlayerOnSeat(pInfo.playerIndex);
				UIManager.Instance.updateUI(ScreenInfo.GetDisplayPicInfo(pInfo));
			}
		}

		private void handleUserChat()
		{
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			foreach (PlayerInfo pInfo in rTableInfo.playersInfo.Values)
			{
				if (!String.IsNullOrEmpty(pInfo.chatMsg))
				{
					UIManager.Instance.showUI(ScreenInfo.ChatInfo(pInfo));
					// Clearing the message stops the same text from reappearing on the next
					// "user_chat" event.
					pInfo.chatMsg = string.Empty;
				}
			}
		}

		private void handleUserLeft()
		{
			// Departed players' stacks and profiles are cleared first, whether or not the local
			// player is among them.
			onLeaveTable();
			UserInfo userInfo = UserInfo.Instance;
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			if (rTableInfo.playerLeftList.Contains(userInfo.playerInfo))
			{
				// The destruction is deferred to the end of the frame, so the UI calls below still
				// run. OnDestroy then unsubscribes and clears playersInfo.
				Destroy(transform.gameObject);
				UIManager.Instance.toggleUI(ScreenInfo.PokerHud, ScreenInfo.MainScreen);

				UserInfo.Instance.tempHSMStatus = (int)HAND_STRENGTH_STATUS.OFF;

				// A level-up dialog takes precedence, so at most one of the two dialogs appears,
				// and each flag is reset once its dialog is shown.
				if (UserInfo.Instance.isLevelUp)
				{
					UIManager.Instance.showUI(ScreenInfo.GetLevelUpDialogInfo(true));
					UserInfo.Instance.isLevelUp = false;
					UIManager.Instance.updateUI(ScreenInfo.MainScreen);
				}
				else if (UserInfo.Instance.clickedOnUnpurchasedHSM)
				{
					UIManager.Instance.showUI(ScreenInfo.GetHandStrengthDialogInfo(string.Empty, false));
					UserInfo.Instance.clickedOnUnpurchasedHSM = false;
				}

				// "cash_games" selects the poker kick popup. Every other game type gets the
				// sit-and-go variant.
				UIManager.Instance.showUI(ScreenInfo.GetUserKickedDialogInfo((UserInfo.Instance.gameType == "cash_games") ? USER_KICKED_POPUP_TYPE.poker : USER_KICKED_POPUP_TYPE.poker_sng));
			}
		}

		private void handleStartGame()
		{
			switch (RefreshTableInfo.Instance.roomName)
			{
				case "pvt_table_holdem":
					UpdateHUDDisplay();
					// Only private hold'em tables also start the coroutine that sets the invite
					// buttons on empty seats.
					IEnumerator co = CheckEmptySeatsAndUpdateUI();
					StartCoroutine(co);
					break;
				default:
					UpdateHUDDisplay();
					break;
			}
		}

		private void handlePlayerTurn()
		{
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			// targetPlayerIndex must be a key of playersInfo. The target's actions are cleared
			// after its HUD is drawn, so they show only once.
			PlayerInfo pInfo = rTableInfo.playersInfo[rTableInfo.targetPlayerIndex];
			UpdateHUDDisplay(pInfo);
			pInfo.actions.Clear();
			PlayerInfo myInfo = UserInfo.Instance.playerInfo;
			// On the local player's own turn, the preemptive buttons are hidden. Otherwise, any
			// queued local actions are shown as preemptive buttons and then consumed.
			if (myInfo.playerIndex == rTableInfo.targetPlayerIndex)
			{
				UIManager.Instance.updateUI(ScreenInfo.GetHidePreemptiveButtonInfo);
			}
			else if (myInfo.actions.Count > 0)
			{
				UIManager.Instance.updateUI(ScreenInfo.GetPreemptiveButtonInfo(myInfo));
				myInfo.actions.Clear();
			}
		}

		//Handles dealer's actions such as showing cards (for calling Showdown)
		private void handleDealerAction()
		{
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			// Only "show_cards" has a handler. Any other dealer action is ignored.
			switch (rTableInfo.dealerAction)
			{
				case "show_cards":
					onShowCards();
					break;
			}
		}

		private void handlePlayerAction()
		{
			PlayerInfo pInfo = RefreshTableInfo.Instance.playersInfo[RefreshTableInfo.Instance.targetPlayerIndex];
			UpdateHUDDisplay(pInfo.playerIndex);

			//Player folded
			if (pInfo.action == "fold" && pInfo.seatIndex == (int)SeatsCount.BOTTOM_SEAT)
			{
				int i = 0;
				foreach (string cardString in pInfo.cards)
				{
					// For example, a card string "Kh" loads "cards_thumbnail/kh". Resources.Load
					// returns null when no such sprite exists.
					string cardImagePath = "cards_thumbnail/" + cardString.ToLower();
					Sprite cardImage = Resources.Load<Sprite>(cardImagePath);
					UIManager.Instance.showUI(ScreenInfo.ShowCard(pInfo.seatIndex, i++, cardImage));
				}
			}
		}

		private void handleGameOver()
		{
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;

			// A winner banner appears for every player whose result has isWin set, so more than
			// one can show.
			foreach (PlayerInfo pInfo in rTableInfo.playersInfo.Values)
			{
				if (pInfo.gameResult.isWin)
				{
					UIManager.Instance.showUI(new WinnerInfo(pInfo.seatIndex));
				}
			}

			UIManager.Instance.showUI(ScreenInfo.DealerWinMsg);
			UIManager.Instance.updateUI(ScreenInfo.GetUserStateInfo);
		}

		private void handleKickUser()
		{
			// Room names not listed here ignore kick messages.
			switch (RefreshTableInfo.Instance.roomName)
			{
				case "cash_games":
				case "pvt_table_holdem":
					HandlePokerKickUser();
					break;
				case "sit_and_go_game":
				case "sng_billionaire":
				case "sng_millionaire":
				case "sng_black_tie":
					HandleSnGKickUser();
					break;
				case "pvt_table_sng":
					HandlePVTSnGKickUser();
					break;
				case "double_or_nothing_game":
					HandleDoNKickUser();
					break;
			}
		}

		private void HandleDoNKickUser()
		{
			UserInfo userInfo = UserInfo.Instance;
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			// Unlike the poker variants, this path does not call onLeaveTable or reset the
			// temporary hand-strength status.
			if (rTableInfo.playerLeftList.Contains(userInfo.playerInfo))
			{
				Destroy(transform.gameObject);
				UIManager.Instance.hideUI(ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo(2));
				UIManager.Instance.toggleUI(ScreenInfo.getDoubleOrNothingHUDInfo, ScreenInfo.MainScreen);
				UIManager.Instance.showUI(ScreenInfo.GetUserKickedDialogInfo(USER_KICKED_POPUP_TYPE.doubleornothing));
			}
		}

		private void HandlePVTSNGFinalResult()
		{
			CDebug.Sysouts.Log("HandlePVTSNGFinalResult");
			onLeaveTable();
			UserInfo userInfo = UserInfo.Instance;
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			// The check is for the local playerIndex still being in playersInfo, not for
			// membership of playerLeftList. The rank is shown with amount 0, then rank and amount
			// are reset.
			if (rTableInfo.playersInfo.ContainsKey(userInfo.playerInfo.playerIndex))
			{
				Destroy(transform.gameObject);
				UIManager.Instance.toggleUI(ScreenInfo.PokerHud, ScreenInfo.MainScreen);
				UserInfo.Instance.tempHSMStatus = (int)HAND_STRENGTH_STATUS.OFF;
				CDebug.Sysouts.Log("HandlePVTSNGFinalResult : " + userInfo.sngRank);
				UIManager.Instance.showUI(ScreenInfo.GetPrivateTableSitNGoRankInfo(userInfo.sngRank, false, 0));
				userInfo.sngRank = 0;
				userInfo.sngWinningAmount = 0;
			}
		}

		private void HandlePVTSnGKickUser()
		{
			onLeaveTable();
			UserInfo userInfo = UserInfo.Instance;
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			if (rTableInfo.playerLeftList.Contains(userInfo.playerInfo))
			{
				Destroy(transform.gameObject);
				UIManager.Instance.toggleUI(ScreenInfo.PokerHud, ScreenInfo.MainScreen);

				UserInfo.Instance.tempHSMStatus = (int)HAND_STRENGTH_STATUS.OFF;

				if (UserInfo.Instance.isLevelUp)
				{
					UIManager.Instance.showUI(ScreenInfo.GetLevelUpDialogInfo(true));
					UserInfo.Instance.isLevelUp = false;
					UIManager.Instance.updateUI(ScreenInfo.MainScreen);
				}
				else if (UserInfo.Instance.clickedOnUnpurchasedHSM)
				{
					UIManager.Instance.showUI(ScreenInfo.GetHandStrengthDialogInfo(string.Empty, false));
					UserInfo.Instance.clickedOnUnpurchasedHSM = false;
				}

				// When both rank and winnings are 0, no result dialog is shown and the values are
				// left at 0.
				if (userInfo.sngRank == 0 && userInfo.sngWinningAmount == 0)
					return;

				UIManager.Instance.showUI(ScreenInfo.GetPrivateTableSitNGoRankInfo(userInfo.sngRank, false, userInfo.sngWinningAmount));
				userInfo.sngRank = 0;
				userInfo.sngWinningAmount = 0;
			}
		}

		private void HandleSnGKickUser()
		{
			onLeaveTable();
			UserInfo userInfo = UserInfo.Instance;
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			if (rTableInfo.playerLeftList.Contains(userInfo.playerInfo))
			{
				Destroy(transform.gameObject);
				UIManager.Instance.toggleUI(ScreenInfo.PokerHud, ScreenInfo.MainScreen);

				UserInfo.Instance.tempHSMStatus = (int)HAND_STRENGTH_STATUS.OFF;

				if (UserInfo.Instance.isLevelUp)
				{
					UIManager.Instance.showUI(ScreenInfo.GetLevelUpDialogInfo(true));
					UserInfo.Instance.isLevelUp = false;
					UIManager.Instance.updateUI(ScreenInfo.MainScreen);
				}
				else if (UserInfo.Instance.clickedOnUnpurchasedHSM)
				{
					UIManager.Instance.showUI(ScreenInfo.GetHandStrengthDialogInfo(string.Empty, false));
					UserInfo.Instance.clickedOnUnpurchasedHSM = false;
				}

				// This mirrors HandlePVTSnGKickUser but shows the public sit-and-go result dialog.
				if (userInfo.sngRank == 0 && userInfo.sngWinningAmount == 0)
					return;

				UIManager.Instance.showUI(ScreenInfo.GetSnGResultDialogInfo(userInfo.sngRank, userInfo.sngWinningAmount));
				userInfo.sngRank = 0;
				userInfo.sngWinningAmount = 0;
			}
		}

		private void HandlePokerKickUser()
		{
			onLeaveTable();
			UserInfo userInfo = UserInfo.Instance;
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			if (rTableInfo.playerLeftList.Contains(userInfo.playerInfo))
			{
				Destroy(transform.gameObject);
				UIManager.Instance.toggleUI(ScreenInfo.PokerHud, ScreenInfo.MainScreen);

				UserInfo.Instance.tempHSMStatus = (int)HAND_STRENGTH_STATUS.OFF;

				// Server going under maintenance
				if (rTableInfo.isServerGoingUnderMaintenance == 1)
				{
					UIManager.Instance.showUI(ScreenInfo.GetUpdateServerDialogInfo(PopupType.PLAY_OTHER_GAMES, true, true));
				}
			}
		}

		private void handleTournamentOver()
		{
			CDebug.Warn(" Handle Tournamet Over is Not Implemented ");
		}

		private void handleRejoinPopUp()
		{
			onLeaveTable();
			// Driven by UserInfo.isKicked rather than playerLeftList. The flag is reset after the
			// dialog, so a later "rejoin_popup" without it leaves the scene as is.
			if (UserInfo.Instance.isKicked)
			{
				Destroy(transform.gameObject);
				UIManager.Instance.toggleUI(ScreenInfo.PokerHud, ScreenInfo.MainScreen);

				UserInfo.Instance.tempHSMStatus = (int)HAND_STRENGTH_STATUS.OFF;

				if (UserInfo.Instance.isLevelUp)
				{
					UIManager.Instance.showUI(ScreenInfo.GetLevelUpDialogInfo(true));
					UserInfo.Instance.isLevelUp = false;
					UIManager.Instance.updateUI(ScreenInfo.MainScreen);
				}
				else if (UserInfo.Instance.clickedOnUnpurchasedHSM)
				{
					UIManager.Instance.showUI(ScreenInfo.GetHandStrengthDialogInfo(string.Empty, false));
					UserInfo.Instance.clickedOnUnpurchasedHSM = false;
				}

				UIManager.Instance.showUI(ScreenInfo.GetRejoinKickedDialogInfo);
				UserInfo.Instance.isKicked = false;
			}
		}

		private void HandleChangeTableColor()
		{
			UpdateTableColor(RefreshTableInfo.Instance.tableColor);
		}

		private void UpdateTableColor(string hexString)
		{
			// A null colour string keeps the current table colour. Reading Renderer.material gives
			// this renderer its own material instance, so shared materials are not changed.
			if (hexString != null)
				tableZone.gameObject.GetComponent<Renderer>().material.color = hexString.HexToColor();
		}

		IEnumerator CheckEmptySeatsAndUpdateUI()
		{
			while (true)
			{
				RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
				// Each slot starts with its seat's enum value. Slots of seated players are
				// overwritten with -1, and any seatIndex outside 0..5 throws. For example, players
				// at seats 0 and 2 leave the other four entries to receive invite-button updates,
				// except the dealer seat.
				int[] seats = new[] { (int)SeatsCount.BOTTOM_SEAT, (int)SeatsCount.BOTTOM_LEFT_SEAT, (int)SeatsCount.TOP_LEFT_SEAT, (int)SeatsCount.MID_SEAT, (int)SeatsCount.TOP_RIGHT_SEAT, (int)SeatsCount.BOTTOM_RIGHT_SEAT };
				foreach (PlayerInfo pInfo in rTableInfo.playersInfo.Values)
				{
					seats[pInfo.seatIndex] = -1;
				}
				// Waits one frame before touching the invite buttons. The loop body runs once,
				// because it ends in yield break.
				yield return null;
				for (int i = 0; i < seats.Length; i++)
				{
					if (seats[i] != -1 && seats[i] != (int)SeatsCount.DEALER_SEAT)
					{
						UIManager.Instance.updateUI(ScreenInfo.GetHUDInviteFrndBtnInfo(seats[i], false));
					}
				}
				yield break;
			}
		}

		private void ShowHUDDisplay()
		{
			// Only cash and double-or-nothing rooms show a HUD here. Any other room does nothing.
			switch (RefreshTableInfo.Instance.roomName)
			{
				case "cash_games":
					UIManager.Instance.showUI(ScreenInfo.PokerHud);
					break;
				case "double_or_nothing_game":
					UIManager.Instance.showUI(ScreenInfo.getDoubleOrNothingHUDInfo);
					break;
			}
		}

		private void UpdateHUDDisplay()
		{
			// Double-or-nothing rooms do nothing here. "pvt_table_sng" refreshes every player
			// without the final user-state update that the default path adds.
			switch (RefreshTableInfo.Instance.roomName)
			{
				case "double_or_nothing_game":
					break;
				case "pvt_table_sng":
					updatePVTSNGHUDDisplay();
					break;
				default:
					updatePokerHUDDisplay();
					break;
			}
		}

		private void UpdateHUDDisplay(int playerIndex)
		{
			switch (RefreshTableInfo.Instance.roomName)
			{
				// Double-or-nothing rooms skip per-player updates by index.
				case "double_or_nothing_game":
					break;
				default:
					updatePokerHUDDisplay(playerIndex);
					break;
			}
		}

		private void UpdateHUDDisplay(PlayerInfo pInfo, bool isForAll = false)
		{
			switch (RefreshTableInfo.Instance.roomName)
			{
				// isForAll is not forwarded. The double-or-nothing card selection always receives
				// false.
				case "double_or_nothing_game":
					updateDoNHUDDisplay(pInfo, false); // second parameter is required for marking for all
					break;
				default:
					updatePokerHUDDisplay(pInfo, isForAll);
					break;
			}
		}

		/// <summary>
		/// Updates the poker hUD display.
		/// </summary>
		/// <param name="playerIndex">Player index.</param>
		private void updatePokerHUDDisplay(int playerIndex)
		{
			// playerIndex must be a key of playersInfo. The call then goes back through the
			// room-based dispatcher, which reaches the PlayerInfo overload below for
			// non-double-or-nothing rooms.
			RefreshTableInfo rti = RefreshTableInfo.Instance;

			// update specific user
			PlayerInfo pInfo = rti.playersInfo[playerIndex];
			UpdateHUDDisplay(pInfo);
		}

		/// <summary>
		/// Updates the poker hUD display.
		/// </summary>
		private void updatePokerHUDDisplay()
		{
			// For each player, the profile, action and display picture are refreshed. The
			// user-state screen is updated once after the loop.
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;

			// update for all users
			foreach (PlayerInfo pInfo in rTableInfo.playersInfo.Values)
			{
				UpdateHUDDisplay(pInfo, true);
				UIManager.Instance.updateUI(ScreenInfo.GetDisplayPicInfo(pInfo));
			}

			// show user's state info
			UIManager.Instance.updateUI(ScreenInfo.GetUserStateInfo);
		}

		/// <summary>
		/// Updates the poker hUD display.
		/// </summary>
		/// <param name="pInfo">P info.</param>
		private void updatePokerHUDDisplay(PlayerInfo pInfo, bool isForAll = false)
		{
			// specific or for all, both needed. .....
			// show if not shown, hide if all content is empty when not shown
			UIManager.Instance.showUI(ScreenInfo.MyProfileInfo(pInfo));

			// The profile is shown before the action update is applied to it.
			UIManager.Instance.updateUI(ScreenInfo.MyActionInfo(pInfo));
		}

		/// <summary>
		/// Only the card-selection screen for this player is shown.
		/// </summary>
		private void updateDoNHUDDisplay(PlayerInfo pInfo, bool isForAll = false)
		{
			// specific or for all, both needed. .....
			// show if not shown, hide if all content is empty when not shown
			UIManager.Instance.showUI(ScreenInfo.GetDoNCardSelectionInfo(pInfo));
		}

		/// <summary>
		/// Updates the pVTSN GHUD display.
		/// </summary>
		private void updatePVTSNGHUDDisplay()
		{
			// Same per-player refresh as updatePokerHUDDisplay(), but the user-state screen is not
			// updated.
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;

			// update for all users
			foreach (PlayerInfo pInfo in rTableInfo.playersInfo.Values)
			{
				UpdateHUDDisplay(pInfo, true);
				UIManager.Instance.updateUI(ScreenInfo.GetDisplayPicInfo(pInfo));
			}
		}

		private void onShowCards()
		{
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			// Reveals the target player's cards at their seat with the same path rule as the fold
			// case. Unlike that case, it applies to any seat.
			PlayerInfo pInfo = rTableInfo.playersInfo[rTableInfo.targetPlayerIndex];

			int i = 0;
			foreach (string cardString in pInfo.cards)
			{
				string cardImagePath = "cards_thumbnail/" + cardString.ToLower();
				Sprite cardImage = Resources.Load<Sprite>(cardImagePath);
				UIManager.Instance.showUI(ScreenInfo.ShowCard(pInfo.seatIndex, i++, cardImage));
			}
		}

		private void onLeaveTable()
		{
			RefreshTableInfo rTableInfo = RefreshTableInfo.Instance;
			// For each departed player, the chip stack is zeroed and the profile hidden. Their
			// avatars stay, and playerLeftList is not cleared here.
			foreach (PlayerInfo pInfo in rTableInfo.playerLeftList)
			{
				SeatZone sZone = tableZone.seatsZone[pInfo.seatIndex];
				sZone.stackManager.updatePot(0, rTableInfo.tableStake);
				UIManager.Instance.hideUI(ScreenInfo.MyProfileInfo(pInfo));
			}
		}

		public void GetRefreshTable()
		{
			var jsonRequest = JsonTags.GetRefreshTableRequest().ToString();
			// The request is named "refresh_table" and carries the JSON from JsonTags. No callback
			// is passed, so no result reaches this method.
			DispatcherRequest dRequest = new DispatcherRequest("refresh_table", jsonRequest, 7);
			GCDispatcher.Instance.SendRequest(dRequest, null);
		}

		private void FetchImage(PlayerInfo pInfo)
		{
#pragma warning disable
			StartCoroutine(FbUtil.Instance.LoadPictureUrl(pInfo.imageURL,
				(Texture texture) => {
					// A null texture leaves pInfo.image unchanged. The fixed 215 by 222 rect
					// requires a Texture2D at least that large, with the pivot at its centre.
					if (texture != null)
					{
						Rect rect = new Rect(0, 0, 215, 222);
						pInfo.image = Sprite.Create((Texture2D)texture, rect, new Vector2(0.5f, 0.5f));
					}
				}));
		}
#pragma warning restore
	}
}

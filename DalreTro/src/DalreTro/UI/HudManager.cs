/*
 * Routes the HUD infos sent to showUI, hideUI and updateUI to the seat profiles, buttons and
 * panels that HudZone references, choosing by each info's runtime type. Awake must run first,
 * because every route reads zone. showUI for a HudInfo activates the HUD, and any other info falls
 * through to updateUI. The button handlers send events back through the parent UIRoot or open the
 * exit popup through UIManager. The static sound, music and vibrate flags are public, and this
 * class sets them only on a SoundToggleInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using com.zalrenix.dalretro.fb;

namespace DalreTro.UI
{
	/// <summary>
	/// The table's heads-up display (HudZone.ID). Every HUD info carries that Id, so this component
	/// tells them apart by type and updates the references HudZone holds. Seat indices are the
	/// client's 0-based seats, 0 being the local player.
	/// </summary>
	[RequireComponent(typeof(HudZone))]
	public class HudManager : MonoBehaviour, UIComponent
	{
		/// <summary>
		/// Seat of the profile last opened; the profile comparison reads it.
		/// </summary>
		public static int seatIndex;

		public static bool isSoundEnable = true;
		public static bool isMusicEnable = true;
		public static bool isVibrateEnable = true;

		/// <summary>
		/// Slides the action buttons in and out.
		/// </summary>
		public HudActionBtnAnim anim;

		private HudZone zone;
		private UIRoot uiRoot;

		void Awake()
		{
			zone = GetComponent<HudZone>();
			uiRoot = GetComponentInParent<UIRoot>();
		}

		public string Id { get { return HudZone.ID; } }

		public void onWindowFocusGain(bool focus)
		{
		}

		public void showUI(UIInfo uiInfo)
		{
			if (uiInfo is HudInfo) {
				gameObject.SetActive(true);
				// Chat and dealer tipping are offered only at an online table.
				zone.chatBtn.SetActive(((HudInfo)uiInfo).isOnline);
				zone.tipDealerButton.SetActive(((HudInfo)uiInfo).isOnline);
			} else {
				updateUI(uiInfo);
			}
		}

		public void hideUI(UIInfo uiInfo)
		{
			// Hiding the whole HUD closes its dialogs and empties every seat before deactivating,
			// so a later show starts clean.
			if (uiInfo is HudInfo) {
				zone.dialogManager.CloseAllDialogs();
				foreach (PlayerProfile profile in zone.playerProfiles) {
					profile.Clear();
				}
				gameObject.SetActive(false);
			} else if (uiInfo is ProfileInfo) {
				zone.playerProfiles[((ProfileInfo)uiInfo).playerIndex].Clear();
			} else if (uiInfo is PlayerActionInfo) {
				// A null list disables every action button.
				showActions(null);
			} else if (uiInfo is HidePreEmptiveMovesInfo) {
				// Hiding pre-emptive moves shares its handling with updateUI, which unticks and
				// hides them.
				updateUI(uiInfo);
			}
		}

		public void updateUI(UIInfo uiInfo)
		{
			if (uiInfo is ProfileInfo) {
				ProfileInfo info = (ProfileInfo)uiInfo;
				zone.playerProfiles[info.playerIndex].UpdateProfile(info);
			} else if (uiInfo is PlayerActionInfo) {
				PlayerActionInfo info = (PlayerActionInfo)uiInfo;
				// The progress bar gets every turn update, but only a positive actionTime marks
				// that seat as the current player.
				zone.playerProfiles[info.seatIndex].progressBar.UpdateProgress(info.actionTime, info.isTurnOnceAgain);
				if (info.actionTime > 0) {
					zone.currentPlayerIndex = info.seatIndex;
				}
				// Seat 0 is the local player, so only its turn shows the action buttons.
				if (info.seatIndex == 0) {
					showActions(info.actions);
				}
			} else if (uiInfo is TableInfo) {
				string pot = MoneyFormat.toMillionFormat(((TableInfo)uiInfo).potAmount);
				// The pot text is written to both pot displays, so whichever layout is visible is
				// current.
				zone.potAmount.GetComponentInChildren<Text>().text = pot;
				zone.potAmountForSquareDevice.GetComponentInChildren<Text>().text = pot;
			} else if (uiInfo is CardInfo) {
				CardInfo info = (CardInfo)uiInfo;
				zone.playerProfiles[info.playerIndex].ShowCard(info.cardIndex, info.sprite);
			} else if (uiInfo is WinnerInfo) {
				zone.playerProfiles[((WinnerInfo)uiInfo).playerIndex].winner.SetActive(true);
			} else if (uiInfo is NewHandStartedInfo) {
				// A new hand hides every seat's cards and winner mark, and it also hides the
				// tip-dealer waiting mark and the after-game chat buttons.
				foreach (PlayerProfile profile in zone.playerProfiles) {
					profile.ResetHand();
				}
				zone.waitingTipDealer.gameObject.SetActive(false);
				zone.afterGameChatManager.showChatBtns(false);
			} else if (uiInfo is ClearProfileInfo) {
				zone.playerProfiles[((ClearProfileInfo)uiInfo).seatIndex].Clear();
			} else if (uiInfo is PlayerStateInfo) {
				// Only the local seat's picture fades, to the zone's show or hide alpha.
				zone.playerProfiles[0].SetAlpha(((PlayerStateInfo)uiInfo).isActive ? zone.showProfileAlpha : zone.hideProfileAlpha);
			} else if (uiInfo is OfflinePlayerInfo) {
				OfflinePlayerInfo info = (OfflinePlayerInfo)uiInfo;
				zone.playerProfiles[info.seatIndex].SetBotPicture(info.isMale);
			} else if (uiInfo is DisplayPicInfo) {
				DisplayPicInfo info = (DisplayPicInfo)uiInfo;
				PlayerProfile profile = zone.playerProfiles[info.playerIndex];
				// An empty URL leaves the current picture. The callback keeps the profile found
				// here, and a null texture is ignored.
				if (!string.IsNullOrEmpty(info.imgURL)) {
					StartCoroutine(FbUtil.Instance.LoadPictureUrl(info.imgURL, (Texture texture) => {
						if (texture != null) {
							// The sprite spans the whole texture with a centred pivot.
							profile.SetPicture(Sprite.Create((Texture2D)texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f)));
						}
					}));
				}
			} else if (uiInfo is HUDInviteFrndBtnInfo) {
				// The four invite buttons sit on the seats a guest can take: 1, 2, 4 and 5 (0 is
				// the local player, 3 the dealer).
				HUDInviteFrndBtnInfo info = (HUDInviteFrndBtnInfo)uiInfo;
				// The array is indexed by seat, so seats 0 and 3 hold null and are skipped; only
				// seat indices 0 to 5 can be looked up.
				GameObject[] buttons = { null, zone.inviteFrndBtn_1, zone.inviteFrndBtn_2, null, zone.inviteFrndBtn_3, zone.inviteFrndBtn_4 };
				if (buttons[info.seatIndex] != null) {
					// A button stays visible only while its seat has no joined player.
					buttons[info.seatIndex].SetActive(!info.isPlayerJoin);
				}
			} else if (uiInfo is SoundToggleInfo) {
				SoundToggleInfo info = (SoundToggleInfo)uiInfo;
				SettingsManager settings = zone.settingManager;
				// The flags are stored first because the sprite choice below reads them.
				isSoundEnable = info.isSoundEnable;
				isMusicEnable = info.isMusicEnable;
				isVibrateEnable = info.isVibrateEnable;
				// Index 0 of each sprite pair is the "on" look, index 1 the "off" look.
				settings.soundImg.overrideSprite = settings.sound[isSoundEnable ? 0 : 1];
				settings.musicImg.overrideSprite = settings.music[isMusicEnable ? 0 : 1];
				settings.vibrateImg.overrideSprite = settings.vibrate[isVibrateEnable ? 0 : 1];
			} else if (uiInfo is ShowPreEmptiveMovesInfo) {
				zone.preEmptiveBtnsContainer.gameObject.SetActive(true);
				zone.preEmptiveBtnsContainer.GetComponent<HudActionBtnAnim>().ShowActionButtons();
			} else if (uiInfo is HidePreEmptiveMovesInfo) {
				// Ticked pre-emptive toggles are cleared before hiding, so a choice does not carry
				// into the next showing.
				foreach (Toggle toggle in zone.preEmptiveBtnsContainer.GetComponentsInChildren<Toggle>()) {
					toggle.isOn = false;
				}
				zone.preEmptiveBtnsContainer.GetComponent<HudActionBtnAnim>().Hide();
			} else if (uiInfo is PrivateTableShowStartButtonInfo) {
				PrivateTableShowStartButtonInfo info = (PrivateTableShowStartButtonInfo)uiInfo;
				zone.roomID.text = info.roomID;
				zone.startNowBtn.SetActive(true);
				// The timer starts with the seconds given for the start button.
				zone.startNowBtn.GetComponentInChildren<StartNowTimer>().setStartTimer(true, info.timeInSeconds);
			} else if (uiInfo is PrivateTableHideStartButtonInfo) {
				zone.startNowBtn.SetActive(false);
			} else if (uiInfo is ShowWaitingScreenInfo) {
				zone.waitingForPlayers.ShowWaitingScreen(((ShowWaitingScreenInfo)uiInfo).show);
			} else if (uiInfo is SitNGoNewHandStartedInfo) {
				zone.sngDropDownMsg.updateUI((SitNGoNewHandStartedInfo)uiInfo);
			} else if (uiInfo is AfterGameChatInfo) {
				zone.afterGameChatManager.updateChatBtns(((AfterGameChatInfo)uiInfo).chats);
			} else if (uiInfo is ChatMSGInfo) {
				ChatMSGInfo info = (ChatMSGInfo)uiInfo;
				zone.playerProfiles[info.seatIndex].chatPopup.showUI(info);
			} else if (uiInfo is HandHistoryInfo) {
				// Each history line is added to the chat panel's list as a plain entry.
				RectTransform item = Instantiate(zone.chatManager.messagePrefab);
				item.SetParent(zone.chatManager.contentPanel, false);
				item.GetComponentInChildren<Text>().text = ((HandHistoryInfo)uiInfo).msg;
			} else if (uiInfo is AchievmentDropDownInfo) {
				zone.achievementDropDown.updateAchievment((AchievmentDropDownInfo)uiInfo);
			} else if (uiInfo is HandStrengthInfo) {
				zone.handStrengthMeter.updateHandStrength((HandStrengthInfo)uiInfo);
			} else if (uiInfo is HandStrengthToggleInfo) {
				zone.handStrengthMeter.OnToggleChangeHandStrengthMeter(((HandStrengthToggleInfo)uiInfo).isOn);
			} else if (uiInfo is HandStrengthPurchaseInfo) {
				// The purchase drop-down appears only when the meter has not been bought.
				if (!((HandStrengthPurchaseInfo)uiInfo).isPurchased) {
					zone.hsmDropDownMsg.showHandStrengthMeterDropDown();
				}
			} else if (uiInfo is AddedAsFrenemyDropDownInfo) {
				zone.addedAsFrenemyDropDown.showHandStrengthMeterDropDown(((AddedAsFrenemyDropDownInfo)uiInfo).addedBy);
			} else if (uiInfo is InsufficientBankrollTipDealerInfo) {
				zone.tipDealerDropDown.showDropDown();
			} else if (uiInfo is TipDealerSuccessfullInfo) {
				zone.waitingTipDealer.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Each action button is enabled with the offered action of its kind; buttons whose action
		/// is not offered, or all of them for a null list, are disabled.
		/// </summary>
		private void showActions(PlayerAction[] actions)
		{
			// Every control is visited, so buttons whose action is not offered are switched off
			// rather than left in their last state.
			foreach (PokerActionManager control in zone.actionControls) {
				PlayerAction offered = PlayerAction.NULL;
				bool isOffered = false;
				if (actions != null) {
					foreach (PlayerAction action in actions) {
						// The action name's index in the Action enum is compared with the button's
						// own action; an unknown name gives -1 and matches no button. If two
						// offered actions match, the later one is used.
						if (PlayerAction.getActionIndex(action.action) == (int)control.buttonAction) {
							offered = action;
							isOffered = true;
						}
					}
				}
				control.showPossibleActions(isOffered, offered);
			}
		}

		public void OnClickTipDealer()
		{
			// Tipping the dealer is handled by whatever listens on UIRoot.
			uiRoot.invokeEventListener(new TipDealerEvent());
		}

		public void OnClickInviteFriend()
		{
			uiRoot.invokeEventListener(new PrivateTablePopupEvent(PrivateTablePopupEvent.ON_CLICK_INVITE_FRNDS_FRM_HUD_SCREEN));
		}

		public void OnClickExit()
		{
			// Exiting opens a confirmation popup instead of leaving at once.
			UIManager.Instance.showUI(new ExitHudPopupInfo());
		}
	}
}

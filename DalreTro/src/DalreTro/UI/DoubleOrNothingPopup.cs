/*
 * Shows a bet picker for a guess-and-win round. DoubleOrNothingPopupInfo supplies the bankroll, a
 * bet ladder and payout multiples, and updateUI stores it, picks a starting bet and fills in the
 * labels. The slider moves by bet index, and each change recolours the amounts and switches
 * between the next panel and the get-chips panel, depending on whether the chosen bet fits the
 * bankroll. Button handlers read the stored info and raise DoubleOrNothingPopupEvent through the
 * parent UIRoot, so updateUI or showUI must run before any handler.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace DalreTro.UI{
	public class DoubleOrNothingPopup : MonoBehaviour, UIComponent
	{
		public const String ID = "double or nothing game popup";
		public const int MAIN_SCREEN = 1;
		public const int DoNScreen = 2;
		private UIRoot uiRoot;

		public Text bankroll;
		public Text bet;
		public Text winUpTo;
		public Slider slider;

		public GameObject nextPanel;
		public GameObject getChipsPanel;

		private DoubleOrNothingPopupInfo mInfo;

		private void Awake () {
			this.uiRoot = GetComponentInParent<UIRoot>();
		}

		public void updateUI(UIInfo uiInfo) {

			if(uiInfo is DoubleOrNothingPopupInfo) {
				DoubleOrNothingPopupInfo info = (DoubleOrNothingPopupInfo) uiInfo;
				// Stored before getMaxBet is called, because getMaxBet reads mInfo.level.
				this.mInfo = info;
				this.bankroll.text = MoneyFormat.toMillionFormat(info.bankroll);
				this.slider.minValue = 0;
				// The slider works on bet indices, not amounts, so its range runs from 0 to the
				// last index of bets.
				this.slider.maxValue = info.bets.Length-1;
				this.slider.value = getMaxBet(info.bankroll, info.bets);
				string color = "#ffffffff";
				// Red text and the get-chips panel mark a bet larger than the bankroll; otherwise
				// the next panel is shown.
				if(info.bets[(int)slider.value] > info.bankroll) {
					color = "#ff0000ff";
					nextPanel.SetActive(false);
					getChipsPanel.SetActive(true);
				} else {
					nextPanel.SetActive(true);
					getChipsPanel.SetActive(false);	
				}
				this.bet.text = string.Format("<color={0}>${1}</color>", color, MoneyFormat.toMillionFormat(info.bets[(int)slider.value]));
				// The potential win is the bet times exactCardMultiple; for example, a bet of 1000
				// with a multiple of 3 shows 3000.
				this.winUpTo.text = string.Format("<color={0}>${1}</color>", color, MoneyFormat.toMillionFormat(info.bets[(int)slider.value]*info.exactCardMultiple));
			}
		}

		/// <summary>
		/// Returns the highest index whose bet still fits the bankroll by scanning up to the first
		/// bet above it, and returns the last index if every bet fits. For example, bets {100, 500,
		/// 1000} with bankroll 700 and level 5 give index 1. It returns 0 when the smallest bet
		/// already exceeds the bankroll or the level is below 5.
		/// </summary>
		private int getMaxBet(double bankroll, double[] bets) {
			int maxIndex = bets.Length - 1;
			if(bets[0] > bankroll || mInfo.level < 5) {
				return 0;
			}
			for(int i = 1; i < bets.Length; i++) {
				if(bets[i] > bankroll) {
					maxIndex = i-1;
					break;
				}
			}
			return maxIndex;
		}

		/// <summary>
		/// Slider callback that repeats updateUI's colour and panel logic for the index the slider
		/// now holds.
		/// </summary>
		public void onSliderValueChanged(float value) {
			string color = "#ffffffff";
			if(mInfo.bets[(int)value] > mInfo.bankroll) {
				color = "#ff0000ff";
				nextPanel.SetActive(false);
				getChipsPanel.SetActive(true);
			} else {
				nextPanel.SetActive(true);
				getChipsPanel.SetActive(false);	
			}
			this.bet.text = string.Format("<color={0}>${1}</color>", color, MoneyFormat.toMillionFormat(mInfo.bets[(int)value]));
			this.winUpTo.text = string.Format("<color={0}>${1}</color>", color , MoneyFormat.toMillionFormat(mInfo.bets[(int)value]*mInfo.exactCardMultiple));
		}

		public void showUI(UIInfo uiInfo) {
			this.updateUI (uiInfo);
			this.gameObject.SetActive (true);
			this.transform.SetAsLastSibling ();
		}

		public void hideUI(UIInfo uiInfo) {
			this.gameObject.SetActive (false);
		}

		public void onWindowFocusGain(bool focus) {
		}

		public string Id {
			get {
				return  ID;
			}
		}

		public void close() {
			this.gameObject.SetActive (false);
		}

		public void buttonClickDownAnimation(GameObject obj) {
			iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
		}

		public void buttonClickUpAnimation(GameObject obj) {
			iTween.ScaleTo (obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
		}

		public void OnClickFreeChips() {
			this.uiRoot.invokeEventListener (new DoubleOrNothingPopupEvent ("on click free chips", mInfo.screenNumber));
		}

		public void OnClickNext() {
			// Sends the bet at the slider's current index together with the screen number from the
			// stored info.
			uiRoot.invokeEventListener (new DoubleOrNothingPopupEvent ("on click next", mInfo.bets[(int)slider.value], mInfo.screenNumber));
		}

		public void OnClickGetChips() {
			this.uiRoot.invokeEventListener (new DoubleOrNothingPopupEvent ("on click get chips", mInfo.screenNumber));
		}
	}

	/// <summary>
	/// Click event sent to UIRoot; the two-argument constructor leaves amount at 0, so only the
	/// next event carries a bet.
	/// </summary>
	public struct DoubleOrNothingPopupEvent : UIEvent {
		public const string ON_CLICK_FREE_CHIPS = "on click free chips";
		public const string ON_CLICK_GET_CHIPS = "on click get chips";
		public const string ON_CLICK_NEXT = "on click next";

		string eventID;
		public double amount;
		public int screenNum;

		public DoubleOrNothingPopupEvent(string id, int screenNum){
			this.amount = 0;
			this.eventID = id;
			this.screenNum = screenNum;
		}
		public DoubleOrNothingPopupEvent(string id, double amount, int screenNum){
			this.amount = amount;
			this.eventID = id;
			this.screenNum = screenNum;
		}

		public string Id {
			get {
				return eventID;
			}
		}
	}



	public struct DoubleOrNothingPopupInfo : UIInfo {
		public double bankroll;
		public double[] bets;
		public float colorMultiple;
		public float suitMultiple;
		public float exactCardMultiple;
		public int screenNumber;
		public int level;

		/// <summary>
		/// level defaults to 6, which keeps getMaxBet from forcing the lowest bet when callers
		/// leave it out.
		/// </summary>
		public DoubleOrNothingPopupInfo(double bankroll, double[] bets, float colorMultiple, float suitMultiple, float exactCardMultiple, int screenNumber, int level = 6){
			this.bankroll = bankroll;
			this.bets = bets;
			this.colorMultiple = colorMultiple;
			this.suitMultiple = suitMultiple;
			this.exactCardMultiple = exactCardMultiple;
			this.screenNumber = screenNumber;
			this.level = level;
		}

		public string Id {
			get {
				return "double or nothing game popup";
			}
		}
	}
}

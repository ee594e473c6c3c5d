/*
 * Shows a returning-player popup whose header, button label, artwork and text depend on the
 * GAME_TYPE in WelcomeBackInfo. updateUI loads the dress sprite sheets on first use, fills in the
 * profile fields and then sets up one layout per type. OnClickSpin later reads the same stored
 * info to raise the matching WelcomeBackEvents through UIRoot, so updateUI or showUI has to run
 * before the button handlers.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace DalreTro.UI{
	public class WelcomeBackPopup : MonoBehaviour, UIComponent {
		public const String ID = "welcome back";

		public UIRoot root;
		public Image dp;
		public Image bg;
		public Image dressImg;
		public Text name;
		public Text level;
		public Text bankroll;
		public Text btnTxt;
		public Text watchVideoTxt;
		public Text headerText;
		public Text discountTxt;
		public Sprite spinWheel;
		public Sprite don;
		public Sprite watchVideo;
		public Sprite sitNGo;
		public Sprite discountSprite;
		private WelcomeBackInfo info;

		private Sprite[] maleDresses;
		private Sprite[] femaleDress;

		private void Awake () {
			// Replaces any root assigned in the inspector with the nearest UIRoot among the
			// parents.
			this.root = GetComponentInParent<UIRoot>();
		}

		public void updateUI(UIInfo uiInfo) {
			// The sprite sheets are loaded from Resources once per component and reused on later
			// updates; getWadrobeSprite indexes into them.
			if(maleDresses == null) {
				maleDresses = Resources.LoadAll<Sprite>("suite_stripe");
			}
			if(femaleDress == null) {
				femaleDress = Resources.LoadAll<Sprite>("girl_dress_stripe");
			}

			if(uiInfo is WelcomeBackInfo) {
				info = (WelcomeBackInfo) uiInfo;
				dp.overrideSprite = info.dp;
				name.text = info.name;
				level.text = info.level.ToString ();
				// Bankrolls above one million use the million format, while exactly 1,000,000 and
				// anything below use the plain formatted number.
				if(info.bankroll > 1000000) {
					bankroll.text = MoneyFormat.toMillionFormat(info.bankroll) + " CHIPS";
				} else {
					bankroll.text = Utils.GetFormatedNumber(info.bankroll) + " CHIPS";
				}
					

				// Each case chooses between the bg image and dressImg. SUITE_UP and IAP_OFFERS do
				// not set whether watchVideoTxt is active, so it stays as the previous type left
				// it.
				switch (info.type) {
				case GAME_TYPE.SPIN_AND_WIN:
					headerText.text = "WELCOME BACK";
					btnTxt.text = "SPIN & WIN";
					bg.gameObject.SetActive (true);
					bg.overrideSprite = spinWheel;
					dressImg.gameObject.SetActive (false);
					watchVideoTxt.gameObject.SetActive (false);
					break;

				case GAME_TYPE.DOUBLE_OR_NOTHING:
					headerText.text = "WELCOME BACK";
					btnTxt.text = "GUESS & WIN";
					bg.gameObject.SetActive (true);
					bg.overrideSprite = don;
					dressImg.gameObject.SetActive (false);
					watchVideoTxt.gameObject.SetActive (false);
					break;

				case GAME_TYPE.WATCH_VIDEOS:
					headerText.text = "WELCOME BACK";
					btnTxt.text = "WATCH & EARN";
					dressImg.gameObject.SetActive (false);
					watchVideoTxt.gameObject.SetActive (true);
					watchVideoTxt.text = "WATCH VIDEO AND GET\n" + Utils.GetFormatedNumber(info.watchVideoReward) + " CHIPS FREE.";
					bg.gameObject.SetActive (true);
					bg.overrideSprite = watchVideo;
					break;
				case GAME_TYPE.SIT_N_GO:
					headerText.text = "WELCOME BACK";
					btnTxt.text = "PLAY";
					dressImg.gameObject.SetActive (false);
					watchVideoTxt.gameObject.SetActive (true);
					watchVideoTxt.text = "PLAY 'SIT N GO' AND\n WIN 4X OF YOUR BUY IN.";
					bg.gameObject.SetActive (true);
					bg.overrideSprite = sitNGo;
					break;
				case GAME_TYPE.SUITE_UP:
					headerText.text = "SUIT UP IN STYLE";
					btnTxt.text = "BUY IT";
					bg.gameObject.SetActive (false);
					dressImg.gameObject.SetActive (true);
					// For this type dressImg replaces the background and shows the article's
					// sprite along with its discount percentage.
					dressImg.overrideSprite = getWadrobeSprite(info.article.articleID);
					discountTxt.text = "NOW AT " + info.article.discount + "% DISCOUNT";
					break;
				case GAME_TYPE.IAP_OFFERS:
					headerText.text = "SUPER OFFER";
					btnTxt.text = "BUY IT";
					dressImg.gameObject.SetActive (false);
					bg.gameObject.SetActive (true);
					bg.overrideSprite = discountSprite;
					watchVideoTxt.text = "GET DOUBLE CHIPS ON ANY\nPURCHASE.";
					break;
				}
			}
		}

		/// <summary>
		/// IDs 26 to 37 map to maleDresses at index ID minus 26, and IDs 4 to 15 map to femaleDress
		/// at index ID minus 4; for example, 31 gives maleDresses[5] and 9 gives femaleDress[5].
		/// Any other ID falls back to maleDresses[0]. updateUI fills both arrays before it calls
		/// this method.
		/// </summary>
		Sprite getWadrobeSprite(int wadrobeID) {
			switch (wadrobeID) {
			case 27:
				return this.maleDresses [1];
			case 26:
				return this.maleDresses [0];
			case 29:
				return this.maleDresses [3];
			case 31:
				return this.maleDresses [5];
			case 30:
				return this.maleDresses [4];
			case 36:
				return this.maleDresses [10];
			case 37:
				return this.maleDresses [11];
			case 28:
				return this.maleDresses [2];
			case 32:
				return this.maleDresses [6];
			case 33:
				return this.maleDresses [7];
			case 34:
				return this.maleDresses [8];
			case 35:
				return this.maleDresses [9];
			case 9:
				return this.femaleDress [5];
			case 11:
				return this.femaleDress [7];
			case 15:
				return this.femaleDress [11];
			case 5:
				return this.femaleDress [1];
			case 8:
				return this.femaleDress [4];
			case 14:
				return this.femaleDress [10];
			case 6:
				return this.femaleDress [2];
			case 10:
				return this.femaleDress [6];
			case 7:
				return this.femaleDress [3];
			case 12:
				return this.femaleDress [8];
			case 13:
				return this.femaleDress [9];
			case 4:
				return this.femaleDress [0];
			default:
				return this.maleDresses [0];
			}
		}

		public void onWindowFocusGain(bool focus) {
		}

		public void showUI(UIInfo uiInfo) {
			// The content is filled in before the popup is activated, and moving it to the last
			// sibling draws it above the other UI under the same parent.
			this.updateUI (uiInfo);
			gameObject.SetActive (true);
			transform.SetAsLastSibling ();
		}

		public void hideUI(UIInfo uiInfo) {
			gameObject.SetActive (false);
		}

		public string Id {
			get {
				return  ID;
			}
		}

		/// <summary>
		/// Sends a different event ID for each type, and only SUITE_UP attaches the article so the
		/// listener knows what to buy. Types not listed in these cases send nothing.
		/// </summary>
		public void OnClickSpin() {
			switch (info.type) {
			case GAME_TYPE.SPIN_AND_WIN:
				root.invokeEventListener(new WelcomeBackEvents("welcome back spin and win"));
				break;

			case GAME_TYPE.DOUBLE_OR_NOTHING:
				root.invokeEventListener(new WelcomeBackEvents("welcome back double or nothing"));
				break;

			case GAME_TYPE.WATCH_VIDEOS:
				root.invokeEventListener(new WelcomeBackEvents("welcome back watch vedios"));
				break;
			case GAME_TYPE.SIT_N_GO:
				root.invokeEventListener(new WelcomeBackEvents("welcome back sit n go"));
				break;
			case GAME_TYPE.SUITE_UP:
				root.invokeEventListener(new WelcomeBackEvents("welcome back suit up discount", info.article));
				break;

			case GAME_TYPE.IAP_OFFERS:
				root.invokeEventListener(new WelcomeBackEvents("welcome back buy chips"));
				break;
			}
		}

		public void OnClickOK() {
			root.invokeEventListener(new WelcomeBackEvents("welcome back ok"));
		}

		/// <summary>
		/// A press shrinks the button to 90% over half a second, and the up handler scales it back
		/// to full size.
		/// </summary>
		public void buttonClicDownkAnimation(GameObject obj) {
			iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
		}

		public void buttonClickUpAnimation(GameObject obj) {
			iTween.ScaleTo (obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
		}

		public void close() {
			gameObject.SetActive (false);
		}
	}
}

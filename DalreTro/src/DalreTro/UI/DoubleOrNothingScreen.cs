/*
 * Screen for a guess-the-next-card round. updateUI chooses what to do from the concrete info type:
 * payout multiples, a win or loss result that starts a countdown, a buttons panel that slides up
 * and starts the suit pulse, or the bet amount. Update counts the timer down each frame, rewrites
 * both button labels and raises ON_TIME_COMPLETE once when it reaches zero. Clicks and the timeout
 * are forwarded as DoubleOrNothingScreenEvent through the UIRoot found in Awake. The buttons panel
 * is parked 10 units below its starting position in Start and again in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI {
	public struct DoubleOrNothingScreenEvent : UIEvent {
		public const string ON_CLICK_PLAY_AGAIN = "on click play again";
		public const string ON_CLICK_GUESS_AGAIN = "on click guess again";
		public const string ON_CLICK_EXIT = "on click exit double or nothing";
		public const string ON_TIME_COMPLETE = "on time complete";

		/// <summary>
		/// Unlike CardDealEvent, each instance carries its own id, one of the constants above.
		/// </summary>
		string id;

		public DoubleOrNothingScreenEvent(string id){
			this.id = id;
		}

		public string Id {
			get {
				return id;
			}
		}

	}

	public class DoubleOrNothingScreen : MonoBehaviour, UIComponent {
		public const string ID = "double or nothing game screen";
		public Text winUpTo;
		public Text exactCard;
		public Text suit;
		public Text color;
		public Text congratsText;
		public Text youWonTxt;
		public Text betAmt;
		UIRoot uiRoot;

		/// <summary>
		/// Winning-type codes read by getWinningTypeString.
		/// </summary>
		public const int WON_BY_EXACT_CARD = 0;
		public const int WON_BY_SUIT = 1;
		public const int WON_BY_COLOR = 2;

		public GameObject winUpToPanel;
		public GameObject playAgainPanel;
		public GameObject playAgainBtn;
		public GameObject guessAgainBtn;

		public Image dp;
		public Text playAgain;
		public Text guessAgain;
		public MiniGameProgressBar progressBar;

		/// <summary>
		/// Countdown in seconds; zero means no countdown is running.
		/// </summary>
		float remainingTime = 0;
		public GameObject btnsPanel;
		public Transform suitsContainer;


		Vector3 initPos;
		void Awake(){
			uiRoot = GetComponentInParent<UIRoot>();
		}

		void Start(){
			initPos = btnsPanel.transform.position;
			// Parks the panel 10 world units below initPos until button info slides it up.
			btnsPanel.transform.position = initPos + new Vector3(0, -10, 0);
		}
		void OnDisable(){
			btnsPanel.transform.position = initPos + new Vector3(0, -10, 0);
			// Disabling clears the progress bar and every suit toggle, so the next showing starts
			// empty.
			progressBar.UpdateProgress(0);
			closeAllSuitsAndCards();
		}

		void closeAllSuitsAndCards(){
			foreach(Transform child in suitsContainer){
				child.GetComponent<UnityEngine.UI.Toggle>().isOn = false;
			}
		}

		void Update(){
			transform.SetAsLastSibling();
			if(remainingTime > 0){
				// The cast truncates, so 2.7 s remaining shows "(2)".
				playAgain.text = "PLAY AGAIN (" + (int) remainingTime + ")";
				guessAgain.text = "GUESS AGAIN (" + (int) remainingTime + ")";
				remainingTime-=Time.deltaTime;
				// Clamping to zero means this branch stops running, so the timeout event fires
				// only once per countdown.
				if(remainingTime <= 0){
					remainingTime = 0;
					playAgain.text = "PLAY AGAIN";
					guessAgain.text = "GUESS AGAIN";
					OnTimeComplete();
				}
			}
		}

		void OnTimeComplete(){
			uiRoot.invokeEventListener(new DoubleOrNothingScreenEvent(DoubleOrNothingScreenEvent.ON_TIME_COMPLETE));
			closeAllSuitsAndCards();
		}

		public void updateUI(UIInfo uiInfo){
			if(uiInfo is DoubleOrNothingWinningMultiplesInfo){
				DoubleOrNothingWinningMultiplesInfo info = (DoubleOrNothingWinningMultiplesInfo) uiInfo;
				winUpToPanel.SetActive(true);
				playAgainPanel.SetActive(false);
				// winByCard is used both for the headline and for the exact-card line.
				winUpTo.text = "GUESS THE NEXT CARD AND WIN UP TO : " + info.winByCard + "X";
				exactCard.text = "EXACT CARD : " + info.winByCard + "X";
				suit.text = "SUIT : " + info.winBySuit + "X";
				color.text = "COLOR : " + info.winByColor + "X";
			} else if(uiInfo is DoubleOrNothingWinningInfo) {
				DoubleOrNothingWinningInfo info = (DoubleOrNothingWinningInfo) uiInfo;
				winUpToPanel.SetActive(false);
				playAgainPanel.SetActive(true);  
				if(info.isWon) {
					congratsText.text = "CONGRATULATIONS";
					// An unknown winningType produces an empty message.
					youWonTxt.text = getWinningTypeString(info.winningType, info.winningAmount);
					guessAgainBtn.SetActive(true);
					playAgainBtn.SetActive(false);
				} else {
					congratsText.text = "TOUGH LUCK .";
					youWonTxt.text = "YOU  LOSE " + MoneyFormat.toMillionFormat(info.winningAmount) + " CHIPS";
					guessAgainBtn.SetActive(false);
					playAgainBtn.SetActive(true);
				}
				// Both outcomes restart the countdown from info.time.
				remainingTime = info.time;
			} else if(uiInfo is DoubleOrNothingBtnsInfo){
				DoubleOrNothingBtnsInfo info = (DoubleOrNothingBtnsInfo) uiInfo;
				dp.overrideSprite = info.dp;
				progressBar.UpdateProgress(info.time);
				// Slides the panel back up to its captured start height over 1 s.
				iTween.MoveTo(btnsPanel, iTween.Hash("y", initPos.y, "time", 1, "easeType",  iTween.EaseType.easeOutExpo));
				animateSuitBtnHelp();
			} else if(uiInfo is DoubleOrNothingBetAmountInfo){
				DoubleOrNothingBetAmountInfo info = (DoubleOrNothingBetAmountInfo) uiInfo;
				betAmt.text = MoneyFormat.toMillionFormat(info.betAmt);
			} 
		}

		string getWinningTypeString(int type, double amount){
			switch(type){
			case WON_BY_EXACT_CARD:
				return "YOU WON " + MoneyFormat.toMillionFormat(amount) + " CHIPS BY EXACT CARD !";
			case WON_BY_SUIT:
				return "YOU WON " + MoneyFormat.toMillionFormat(amount) + " CHIPS BY SUIT !";
			case WON_BY_COLOR:
				return "YOU WON " + MoneyFormat.toMillionFormat(amount) + " CHIPS BY COLOR !";
			default:
				return string.Empty;
			}
		}

		public void showUI(UIInfo uiInfo){
			// Content is filled in before the screen is activated and brought to the front.
			updateUI(uiInfo);
			gameObject.SetActive(true);
			transform.SetAsLastSibling();
		}

		public void hideUI(UIInfo uiInfo){
			gameObject.SetActive(false);
		}

		public void onWindowFocusGain(bool focus){

		}

		public void onClickPlayAgain(){
			// Zeroing the countdown first keeps a late timeout event from following the click.
			resetText();
			uiRoot.invokeEventListener(new DoubleOrNothingScreenEvent(DoubleOrNothingScreenEvent.ON_CLICK_PLAY_AGAIN));
		}

		public void onClickGuessAgain(){
			resetText();
			uiRoot.invokeEventListener(new DoubleOrNothingScreenEvent(DoubleOrNothingScreenEvent.ON_CLICK_GUESS_AGAIN));
			// Switches straight back to the multiples panel without waiting for new info.
			playAgainPanel.SetActive(false);
			winUpToPanel.SetActive(true);
		}

		void resetText(){
			remainingTime = 0;
			playAgain.text = "PLAY AGAIN";
			guessAgain.text = "GUESS AGAIN";
		}

		public void onClickExit(){
			uiRoot.invokeEventListener(new DoubleOrNothingScreenEvent(DoubleOrNothingScreenEvent.ON_CLICK_EXIT));
		}

		public string Id {
			get {
				return ID;
			}
		}

		public void OnClickDeal(){
			progressBar.UpdateProgress(0);
			// Drops the panel 10 units; when the tween completes, onCompleteDealAnimation stops
			// the suit pulse.
			iTween.MoveTo(btnsPanel, iTween.Hash("y", initPos.y - 10, "time", 1, "easeType",  iTween.EaseType.easeOutExpo, 
				"onCompleteTarget", gameObject, "onComplete", "onCompleteDealAnimation"));
		}


		public void onCompleteDealAnimation(){
			StopAnimateSuitBtnHelp();
		}

		public void buttonClickDownAnimation(GameObject obj){
			iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
		}

		public void buttonClickUpAnimation(GameObject obj){
			iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
		}
		/// <summary>
		/// A selected suit stops the hint pulse on every suit button, and deselecting restarts it.
		/// </summary>
		public void OnSuitBtnToggleChange(bool isOn){
			if(isOn){
				StopAnimateSuitBtnHelp();
			} else {
				animateSuitBtnHelp();
			}
		}

		void animateSuitBtnHelp(){
			foreach(Transform child in suitsContainer){
				child.GetComponent<ButtonToggler>().startSuitBtnAnim();
			}
		}
		void StopAnimateSuitBtnHelp(){
			foreach(Transform child in suitsContainer){
				child.GetComponent<ButtonToggler>().stopSuitBtnAnim();
			}
		}


	}
}

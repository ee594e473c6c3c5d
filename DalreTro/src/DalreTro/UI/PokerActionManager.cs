/*
 * Runs one HUD action button, optionally with a raise or bet slider. showPossibleActions stores a
 * PlayerAction and either arms or hides the button. A click opens the slider panel or passes to
 * HudActionBtnAnim.HideActionButtons, and OnButtonAction turns slider steps into an amount and
 * sends a PlayerActionEvent through the parent UIRoot. The slider display and the final amount
 * both read the stored playerAction, so both use the action shown last.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace DalreTro.UI
{
	public class PokerActionManager : MonoBehaviour {

		public Slider raise, bet;
		public Action buttonAction;

		public Slider moneySlider;
		public GameObject sliderPanel;
		public Toggle preDecision;

		public Button button;
		public Color disableColor;
		private Color normalColor;
		internal PlayerAction playerAction;

		public Text buttonText;
		public Text handleText;
		public Text confirmText;

		private UIRoot uiRoot;
		private GameObject[] sliders;
		private HudActionBtnAnim anim;

		void OnEnable() {
			if (moneySlider) {
				moneySlider.value = 0;
				sliderPanel.SetActive(false);
				moneySlider.gameObject.SetActive(true);
				moneySlider.fillRect.anchoredPosition = new Vector2(moneySlider.fillRect.anchoredPosition.x, 0);
				moneySlider.handleRect.anchoredPosition = new Vector2(moneySlider.handleRect.anchoredPosition.x, 0);
			}
		}

		void Awake() {
			uiRoot = GetComponentInParent<UIRoot> ();
			anim = GetComponentInParent<HudActionBtnAnim> ();
			if (moneySlider) {
				moneySlider.gameObject.SetActive(true);
				sliderPanel.SetActive(false);
			}
			// This is captured before showPossibleActions below paints the text with disableColor,
			// so normalColor keeps the inspector color.
			normalColor = buttonText.color;
			button.onClick.AddListener (handleButtonAction);
			if (preDecision) {
				preDecision.onValueChanged.AddListener(handlePreDecisionChanged);
			}
			//make all buttons inactive
			showPossibleActions (false, PlayerAction.NULL);
		}

		private void handlePreDecisionChanged(bool isOn) {
			if (uiRoot == null)
				return;
			PlayerAction action = new PlayerAction (buttonAction.ToString (), 0);
			uiRoot.invokeEventListener (new PlayerPreDecisionEvent (action, isOn));
		}

		/// <summary>
		/// Handles the button action.
		/// </summary>
		private void handleButtonAction ()
		{
			// For a slider button, the first click only opens the panel. The next click, with the
			// slider active, closes it and hands this manager to the animator.
			if (moneySlider && !moneySlider.IsActive ()) {
				sliderPanel.SetActive (true);
				return;
			}
			if (moneySlider) {
				sliderPanel.SetActive(false);
			}
			anim.HideActionButtons (this);
		}

		public void OnButtonAction() {
			if (moneySlider && moneySlider.IsActive ()) {
				if (moneySlider == raise) {
					bet.gameObject.SetActive (false);
				} else if (moneySlider == bet) {
					raise.gameObject.SetActive (false);
				}
				moneySlider.gameObject.SetActive (false);
			} else if (!moneySlider) {
				raise.gameObject.SetActive (false);
				bet.gameObject.SetActive (false);
			}

			if (moneySlider == raise) {
				confirmText.text = "RAISE";
			} else if (moneySlider == bet) {
				confirmText.text = "BET";
			}

			// The button is disabled even if no UIRoot is found below, so it cannot send the
			// action twice.
			button.interactable = false;

			if (uiRoot == null)
				return;
			// The amount is whole slider steps times raiseOffset, added to the base amount: a
			// value of 3.7 with offset 50 and amount 200 gives 3*50+200 = 350.
			double amount = moneySlider != null ? (( ((int)moneySlider.value) * playerAction.raiseOffset ) + playerAction.amount) : playerAction.amount;
			PlayerAction action = new PlayerAction (buttonAction.ToString (), amount);
			uiRoot.invokeEventListener (new PlayerActionEvent(action));
		}

		public void HideActionButtons() {
			uiRoot.hideUI(PlayerActionInfo.NULL);
		}

		internal void showPossibleActions (bool active, PlayerAction action)
		{
			playerAction = action;
			button.interactable = active;
			if (active) {
				anim.ShowActionButtons ();
				button.transform.parent.gameObject.SetActive (true);
			} else {
				button.transform.parent.gameObject.SetActive (false);
			}
			buttonText.color = active ? normalColor : disableColor;
			// The slider range is toBetOrRaise divided by raiseOffset, truncated: 1000 and 100
			// give 10 steps. Anything under one step locks the slider at 0.
			if (moneySlider && active) {
				//max value for raise is maxValue +1;
				int addExtraAmount = (int)(action.toBetOrRaise / action.raiseOffset);
				if (addExtraAmount > 0) {
					moneySlider.maxValue = addExtraAmount;
					moneySlider.interactable = true;
				} else {
					moneySlider.maxValue = 0;
					moneySlider.interactable = false;
				}
				handleText.text = action.amount.ToString ();
			}

			//this contain pre_decision text
			buttonText.text = buttonAction.ToString ().Replace ('_', ' ');
			int index = -1;
			if (action.action != null) {
				index = PlayerAction.getActionIndex (action.action);
			}
			// When getActionIndex returns 1 and the amount is positive, the amount is appended on
			// a second line.
			if (index == 1 && action.amount > 0) {
				buttonText.text += "\n";
				buttonText.text += MoneyFormat.toMillionFormat (action.amount);
			}
		}

		public void OnSliderValueChanged(float sliderValue) {
			confirmText.text = "CONFIRM";
			// The shown value is rounded down to a multiple of raiseOffset: amount 230, offset 100
			// and step 2 give 430, shown as 400. At maxValue the text reads All In, and that
			// includes a locked slider whose max is 0.
			int raiseValue = (int)(playerAction.amount + (sliderValue * playerAction.raiseOffset));
			handleText.text = sliderValue >= moneySlider.maxValue ? "All In" :
				(raiseValue - (raiseValue % playerAction.raiseOffset)).ToString ();
		}
	}
}

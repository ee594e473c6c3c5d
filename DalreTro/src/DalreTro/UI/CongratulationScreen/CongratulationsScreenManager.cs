/*
 * Shows a won amount on a congratulation panel. updateUI casts the info to CongratulationsUIInfo
 * and prints its amount, and showUI and hideUI only toggle the GameObject. Because showUI doesn't
 * call updateUI, the amount must be set by a separate updateUI call. The click handler sends a
 * ButtonClickEvent through the parent UIRoot. The screen, its info and its event each report a
 * different id constant.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI.CongratulationScreen
{
    public class CongratulationsScreenManager : MonoBehaviour, UIComponent
    {
        public const string CONGRATULATION_SCREEN = "congratulations screen";
        public const string CONGRATULATION_SCREEN_UI_INFO = "conratulation screen ui info";
        public const string CONGRATULATION_SCREEN_BUTTON_CLICK_EVENT = "conratulation screen button click event";
        
        private UIRoot root;
        
        public Text wonAmountText;
        
        void Awake()
        {
            root = GetComponentInParent<UIRoot>();
        }
        public void updateUI(UIInfo uiInfo)
        {
            // An info of any other type fails the unboxing cast with InvalidCastException.
            wonAmountText.text = ((CongratulationsUIInfo) uiInfo).WON_AMOUNT.ToString();
        }

        public void onWindowFocusGain(bool focus)
        {
            
        }

        public void showUI(UIInfo uiInfo)
        {
            gameObject.SetActive(true);
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }

        public string Id
        {
            get { return CONGRATULATION_SCREEN; }
        }

        /// <summary>
        /// The flag is always true here, so listeners learn only that the click happened.
        /// </summary>
        public void OnClickFacebook()
        {
            root.invokeEventListener(new ButtonClickEvent(true));
        }
        
        /// <summary>
        /// Carries the amount read-only; its Id is the info constant, not the screen constant.
        /// </summary>
        public struct CongratulationsUIInfo : UIInfo
        {
            private int wonAmount;
            public CongratulationsUIInfo(int wonAmt)
            {
                wonAmount = wonAmt;
            }

            public int WON_AMOUNT
            {
                get { return wonAmount; }
            }
            
            public string Id { get { return CongratulationsScreenManager.CONGRATULATION_SCREEN_UI_INFO; } }
        }
        
        /// <summary>
        /// Event raised by the click handler, identified by the button-click constant.
        /// </summary>
        public struct ButtonClickEvent : UIEvent
        {

            private bool isButtonClicked;

            public ButtonClickEvent(bool isButtonClicked)
            {
                this.isButtonClicked = isButtonClicked;
            }

            public bool IS_BUTTON_CLICKED
            {
                get { return isButtonClicked; }
            }

            public string Id { get { return CongratulationsScreenManager.CONGRATULATION_SCREEN_BUTTON_CLICK_EVENT; } }
        }

    }
}

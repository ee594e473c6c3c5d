/*
 * Reward-video dialog that either offers chips for watching a video or congratulates the player
 * after one, and also shows the current bankroll. showUI fills the texts from a
 * WatchVedioDialogInfo and brings the dialog to the front. Close raises a close event and hides
 * it, while Watch raises a watch event and leaves it open.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class WatchVedioDialog : MonoBehaviour, UIComponent
    {
        public const string ID = "watch vedio";
        public const string CLOSE = "close";
        public const string WATCH = "watch";

        private UIRoot uiRoot;

        public Text reward;
        public Text bankroll;
        public Text header;
        public Text watchVideoTxt;

        private void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }

        // Use this for initialization
        void Start()
        {
        }

        public void updateUI(UIInfo uiInfo)
        {
            // Any other UIInfo type leaves all four texts as they were.
            if (uiInfo is WatchVedioDialogInfo)
            {
                WatchVedioDialogInfo temp = (WatchVedioDialogInfo)uiInfo;

                // isUpdate selects the post-reward wording, otherwise the offer wording; in both
                // cases the amount is wrapped in a rich-text color tag to set it apart.
                if (temp.isUpdate)
                {
                    header.text = "CONGRATULATIONS";
                    watchVideoTxt.text = "WATCH MORE";
                    reward.text = "YOU RECIEVED " + string.Format("<color={0}>{1}</color>", "#ffff00ff", Utils.GetFormatedNumber(temp.amount)) + " BONUS CHIPS\n FOR WATCHING VIDEO.";
                }
                else
                {
                    header.text = "WATCH VIDEO";
                    watchVideoTxt.text = "WATCH";
                    reward.text = "WATCH VIDEO AND GET " + string.Format("<color={0}>{1}</color>", "#ffff00ff", Utils.GetFormatedNumber(temp.amount)) + " FREE CHIPS.";
                }

                // Only bankrolls above ten million use the million format: 12,500,000 goes to
                // MoneyFormat.toMillionFormat, while exactly 10,000,000 still goes through
                // Utils.GetFormatedNumber.
                if (temp.bankroll > 10000000.0)
                {
                    bankroll.text = MoneyFormat.toMillionFormat(temp.bankroll) + " CHIPS";
                }
                else
                {
                    bankroll.text = Utils.GetFormatedNumber(temp.bankroll) + " CHIPS";
                }
            }
        }

        public void showUI(UIInfo uiInfo)
        {
            this.updateUI(uiInfo);
            this.gameObject.SetActive(true);
            this.gameObject.transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            this.gameObject.SetActive(false);
        }

        public void onWindowFocusGain(bool focus)
        {
        }

        public string Id
        {
            get
            {
                return ID;
            }
        }

        public void OnClickClose()
        {
            this.uiRoot.invokeEventListener(new WatchVedioDialogEvent(CLOSE));
            this.gameObject.SetActive(false);
        }

        public void OnClickWatchVedio()
        {
            // Unlike OnClickClose, this does not hide the dialog.
            this.uiRoot.invokeEventListener(new WatchVedioDialogEvent(WATCH));
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", .9f, "y", .9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
    }
}

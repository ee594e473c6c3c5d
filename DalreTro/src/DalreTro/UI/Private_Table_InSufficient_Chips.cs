/*
 * Compares a bankroll with a table buy-in. PrivateTableInsufficientChipsInfo computes the
 * difference. With a difference of zero or more, updateUI shows a join button and a success
 * message; otherwise it shows free-chips and buy buttons with an apology. Each button sends a
 * PrivateTableInsufficientChipsEvent through the parent UIRoot, with an Id that matches one of
 * that event's constants.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class PrivateTableInsufficientChips : MonoBehaviour, UIComponent
    {
        public const string ID = "private table insufficient chips";
        UIRoot root;
        public Text bankrol, textContent;
        public GameObject getFreeBtn;
        public GameObject buyBtn;
        public GameObject joinBtn;

        // Use this for initialization
        void Awake()
        {
            root = GetComponentInParent<UIRoot>();
        }

        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is PrivateTableInsufficientChipsInfo)
            {
                PrivateTableInsufficientChipsInfo info = (PrivateTableInsufficientChipsInfo)uiInfo;
                // An exact match counts as enough. For example, a bankroll of 500 against a buy-in
                // of 500 gives 0, which shows the join button.
                joinBtn.SetActive(info.amtDiffrence >= 0);
                getFreeBtn.SetActive(info.amtDiffrence < 0);
                buyBtn.SetActive(info.amtDiffrence < 0);
                textContent.text = info.amtDiffrence < 0 ? "SORRY YOU DON'T HAVE ENOUGH\nCHIPS TO PLAY THIS TABLE." : "CONGRATULATIONS YOU HAVE ENOUGH\nCHIPS TO JOIN THE TABLE\nJOIN NOW.";
                // Amounts below 10,000,000 use Utils.GetFormatedNumber and larger ones use
                // MoneyFormat.toMillionFormat. So 9,999,999 takes the first path and 10,000,000
                // the second.
                if (info.bankroll < 10000000)
                {
                    bankrol.text = Utils.GetFormatedNumber(info.bankroll);
                }
                else
                {
                    bankrol.text = MoneyFormat.toMillionFormat(info.bankroll);
                }
            }
        }

        public void showUI(UIInfo uiInfo)
        {
            // The info is applied before activation, and moving to the last sibling draws the
            // popup above its siblings.
            updateUI(uiInfo);
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        public void onWindowFocusGain(bool focus)
        {

        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }

        public string Id
        {
            get
            {
                return ID;
            }
        }

        public void OnClickGetFree()
        {
            root.invokeEventListener(new PrivateTableInsufficientChipsEvent("private table insufficient chips  get free chips"));
        }

        public void OnClickBuy()
        {
            root.invokeEventListener(new PrivateTableInsufficientChipsEvent("private table insufficient chips  buy chips"));
        }

        public void OnClickJoin()
        {
            root.invokeEventListener(new PrivateTableInsufficientChipsEvent("private table insufficient chips  on click join"));
        }

        /// <summary>
        /// Only sends an event. The popup stays visible until hideUI is called.
        /// </summary>
        public void OnClickClose()
        {
            root.invokeEventListener(new PrivateTableInsufficientChipsEvent("private table insufficient chips on click close"));
        }

        /// <summary>
        /// Shrinks the pressed button to 90% over half a second. buttonClickUpAnimation scales it
        /// back to full size.
        /// </summary>
        public void buttonClicDownkAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", .9f, "y", .9f, "time", .5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", .5f));
        }
    }

    public struct PrivateTableInsufficientChipsInfo : UIInfo
    {
        public double bankroll;
        public double buyIn;
        public double amtDiffrence;

        public PrivateTableInsufficientChipsInfo(double bankroll, double buyIn)
        {
            this.bankroll = bankroll;
            this.buyIn = buyIn;
            // Computed once in the constructor. A default struct has all zeros, which reads as
            // enough chips.
            amtDiffrence = bankroll - buyIn;
        }

        public string Id
        {
            get { return PrivateTableInsufficientChips.ID; }
        }
    }

    public struct PrivateTableInsufficientChipsEvent : UIEvent
    {
        public const string PRIVATE_TABLE_GET_FREE = "private table insufficient chips  get free chips";
        public const string PRIVATE_TABLE_BUY = "private table insufficient chips  buy chips";
        public const string PRIVATE_TABLE_ON_CLICK_JOIN = "private table insufficient chips  on click join";
        public const string PRIVATE_TABLE_ON_CLICK_CLOSE = "private table insufficient chips on click close";
        string id;
        public PrivateTableInsufficientChipsEvent(string id)
        {
            this.id = id;
        }

        public string Id
        {
            get { return id; }
        }
    }
}

/*
 * Shows a buy-in popup for one of two high-stakes tiers and decides which buttons the player sees
 * from their bankroll. A full MBBuyInInfo sets the tier, labels and bankroll. A later
 * MBBuyInBankrollUpdateInfo only refreshes the bankroll, reusing the tier stored from the earlier
 * info. With enough chips only Play is shown; otherwise Get Free and Buy Chips are shown instead.
 * Button clicks are sent to the parent UIRoot as MBBuyInEvent objects tagged with the stored tier.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class MBBuyInPopup : MonoBehaviour, UIComponent
    {
        public const string ID = "millionare billionare popup";

        /// <summary>
        /// Found in Awake on a parent object and used only to dispatch click events.
        /// </summary>
        private UIRoot uiRoot;

        public Text header;
        public Text bankrollTxt;
        public Text winningAmt;
        public Text buyInAmt;

        /// <summary>
        /// Kept from the last MBBuyInInfo; its type picks the threshold for later bankroll updates
        /// and is sent with every click event.
        /// </summary>
        private MBBuyInInfo info;

        public GameObject playBtn;
        public GameObject getFreeBtn;
        public GameObject buyChipsBtn;

        void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }

        /// <summary>
        /// Any UIInfo other than the two handled kinds is ignored, leaving the popup unchanged.
        /// </summary>
        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is MBBuyInInfo)
            {
                info = (MBBuyInInfo)uiInfo;
                bankrollTxt.text = Utils.GetFormatedNumber(info.bankroll);
                if (info.type == MB_POPUP_TYPE.millionare)
                {
                    winningAmt.text = "6M";
                    buyInAmt.text = "$1M CHIPS";
                    header.text = "MILLIONAIRE'S CLUB";
                    // The comparison is strict: a bankroll of 999,999 hides Play and shows the
                    // other two buttons, while exactly 1,000,000 shows only Play.
                    if (info.bankroll < 1000000d)
                    {
                        playBtn.SetActive(false);
                        getFreeBtn.SetActive(true);
                        buyChipsBtn.SetActive(true);
                    }
                    else
                    {
                        playBtn.SetActive(true);
                        getFreeBtn.SetActive(false);
                        buyChipsBtn.SetActive(false);
                    }
                }
                else if (info.type == MB_POPUP_TYPE.billionare)
                {
                    winningAmt.text = "6B";
                    buyInAmt.text = "$1B CHIPS";
                    header.text = "BILLIONAIRE'S CLUB";
                    // Same rule as the other tier, with a threshold of 1,000,000,000.
                    if (info.bankroll < 1000000000d)
                    {
                        playBtn.SetActive(false);
                        getFreeBtn.SetActive(true);
                        buyChipsBtn.SetActive(true);
                    }
                    else
                    {
                        playBtn.SetActive(true);
                        getFreeBtn.SetActive(false);
                        buyChipsBtn.SetActive(false);
                    }
                }
            }
            else if (uiInfo is MBBuyInBankrollUpdateInfo)
            {
                // Only the label and buttons change; the stored info keeps its original bankroll.
                double bankroll = ((MBBuyInBankrollUpdateInfo)uiInfo).bankroll;
                bankrollTxt.text = Utils.GetFormatedNumber(bankroll);
                // The tier is not part of the update, so it comes from the stored info.
                if (info.type == MB_POPUP_TYPE.millionare)
                {
                    
                    if (bankroll < 1000000d)
                    {
                        playBtn.SetActive(false);
                        getFreeBtn.SetActive(true);
                        buyChipsBtn.SetActive(true);
                    }
                    else
                    {
                        playBtn.SetActive(true);
                        getFreeBtn.SetActive(false);
                        buyChipsBtn.SetActive(false);
                    }
                }
                else if (info.type == MB_POPUP_TYPE.billionare)
                {
                    if (bankroll < 1000000000d)
                    {
                        playBtn.SetActive(false);
                        getFreeBtn.SetActive(true);
                        buyChipsBtn.SetActive(true);
                    }
                    else
                    {
                        playBtn.SetActive(true);
                        getFreeBtn.SetActive(false);
                        buyChipsBtn.SetActive(false);
                    }
                }
            }
        }

        public void showUI(UIInfo uiInfo)
        {
            // Content is filled before activation so the popup appears with current values, and
            // moving it to last sibling draws it above its siblings.
            updateUI(uiInfo);
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            // The argument is not used; hiding only deactivates the object.
            gameObject.SetActive(false);
        }

        public void close()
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

        public void onWindowFocusGain(bool focus)
        {
        }

        public void onClickPlay()
        {
            // Each click event pairs a fixed event name with the stored tier.
            uiRoot.invokeEventListener(new MBBuyInEvent("millionare billionare popup on click play", info.type));
        }

        public void onClickGetFree()
        {
            uiRoot.invokeEventListener(new MBBuyInEvent("millionare billionare get free chips", info.type));
        }

        public void onClickBuyChips()
        {
            uiRoot.invokeEventListener(new MBBuyInEvent("millionare billionare buy chips", info.type));
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            // Press feedback shrinks the object to 90% scale over half a second.
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            // Release feedback tweens the scale back to 1 over the same half second.
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
    }
}

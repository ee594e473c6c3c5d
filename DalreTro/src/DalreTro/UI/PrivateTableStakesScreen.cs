/*
 * Runs a two-step choice of private-table stakes and buy-in. updateUI takes a
 * PrivateTableStakesScreenInfo, shows the bankroll and preselects a stake tier from the bankroll
 * and level. onClickNext moves to the buy-in panel and sizes the buy-in slider in multiples of
 * stakesMin. OnBuyInValueChanged turns the slider into buyInMoney, and onClickPlay sends that
 * amount, the tier and the saved auto flags to the parent UIRoot before hiding the screen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class PrivateTableStakesScreen : MonoBehaviour, UIComponent
    {
        public const string ID = "Private Tablestakes screen";

        /// <summary>
        /// Stored as 1 or 0, and a missing key reads as 1. These strings differ from StakesScreen's
        /// keys, so the two screens keep separate choices.
        /// </summary>
        public const string AUTO_TOP_UP_KEY = "private table auto top up key";
        public const string AUTO_BUY_IN_KEY = "private table auto buy in key";

        /// <summary>
        /// Looked up in Awake. onClickFreeChips, onClickGetChips and CloseStakesScreen call it
        /// without a null check, so they need a UIRoot among the parents.
        /// </summary>
        private UIRoot uiRoot;
        public Text bankroll;
        public Text stakesText;
        public Text buyInText;
        public Text buyInAmountText;
        public Button selectStakesButton;
        public Slider stakesSlider;
        public Slider buyInSlider;

        /// <summary>
        /// Set only in updateUI; the slider handlers, onClickNext and onClickPlay read it, so
        /// showUI or updateUI must run first.
        /// </summary>
        private PrivateTableStakesScreenInfo info;
        private PrivateTableChipsStakes selectedChipsStakes;
        /// <summary>
        /// Last buy-in from OnBuyInValueChanged, rounded down to a multiple of stakesMin;
        /// onClickPlay sends it unchanged.
        /// </summary>
        private long buyInMoney;

        public GameObject stakesPanel;
        public GameObject buyInPanel;
        public GameObject playBtnPanel;
        public GameObject getChipsPanel;
        public GameObject nextBtnPanel;
        public GameObject sGetChipsPanel;

        private bool isBackToStakes = false;

        public GameObject panel;

        public Toggle autoTopUp;

        public Toggle autoBuyIn;

        void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }

        public void onWindowFocusGain(bool focus)
        {

        }

        // Use this for initialization
        void Start()
        {
            isBackToStakes = true;
        }

        /// <summary>
        /// Runs on every enable, including the SetActive in showUI, so each opening starts on the
        /// stakes panel with the toggles reloaded; PunchScale adds a short 10% bounce.
        /// </summary>
        private void OnEnable()
        {
            if (PlayerPrefs.GetInt(AUTO_TOP_UP_KEY, 1) == 1)
                autoTopUp.isOn = true;
            else
                autoTopUp.isOn = false;

            if (PlayerPrefs.GetInt(AUTO_BUY_IN_KEY, 1) == 1)
                autoBuyIn.isOn = true;
            else
                autoBuyIn.isOn = false;

            stakesPanel.gameObject.SetActive(true);
            buyInPanel.gameObject.SetActive(false);
            iTween.PunchScale(panel, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.6f));
        }

        public void OnAutoBuyInToggleChange(bool isOn)
        {
            if (isOn)
                PlayerPrefs.SetInt(AUTO_BUY_IN_KEY, 1);
            else
                PlayerPrefs.SetInt(AUTO_BUY_IN_KEY, 0);
        }

        public void OnAutoTopUpToggleChange(bool isOn)
        {
            if (isOn)
                PlayerPrefs.SetInt(AUTO_TOP_UP_KEY, 1);
            else
                PlayerPrefs.SetInt(AUTO_TOP_UP_KEY, 0);
        }

        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is PrivateTableStakesScreenInfo)
            {
                info = (PrivateTableStakesScreenInfo)uiInfo;

                if (info.bankroll <= 100000000)
                    bankroll.text = Utils.GetFormatedNumber(info.bankroll);
                else
                    bankroll.text = MoneyFormat.toMillionFormat(info.bankroll);


                autoBuyIn.gameObject.SetActive(!info.isOffline);
                autoTopUp.gameObject.SetActive(!info.isOffline);


                PrivateTableChipsStakes stakes = info.getStakes(getMaxStakeSliderValue(info));
                // Casting drops any fraction before comparing with buyInMin; below it, the tier
                // text turns red and the select button is disabled.
                long longBR = (long)info.bankroll;
                if (stakes.Equals(PrivateTableChipsStakes.NULL) == false)
                {
                    string color = "#ffffffff";
                    if (longBR < stakes.buyInMin)
                    {
                        color = "#ff0000ff";
                        selectStakesButton.interactable = false;
                    }
                    else
                    {
                        selectStakesButton.interactable = true;
                    }

                    stakesText.text = string.Format("<color={0}>${1}/ ${2}</color>", color, MoneyFormat.toMillionFormat(stakes.stakesMin), MoneyFormat.toMillionFormat(stakes.stakesMax));
                    buyInText.text = string.Format("<color={0}>${1} / ${2}</color>", color, MoneyFormat.toMillionFormat(stakes.buyInMin), MoneyFormat.toMillionFormat(stakes.buyInMax));
                }

                // One slider step per tier, so stakesList must not be empty: the buy-in setup
                // below indexes it directly at the slider value.
                stakesSlider.maxValue = info.stakesList.Count - 1;
                stakesSlider.minValue = 0;
                stakesSlider.value = (float)getMaxStakeSliderValue(info);

                buyInSlider.minValue = 20;
                buyInSlider.maxValue = 200;
                buyInSlider.value = getMaxBuyInSliderValue(info.bankroll, info.stakesList[(int)stakesSlider.value]);
            }
        }

        /// <summary>
        /// Data goes in before SetActive, whose OnEnable then resets panels and toggles;
        /// SetAsLastSibling draws the screen above its siblings.
        /// </summary>
        public void showUI(UIInfo uiInfo)
        {
            updateUI(uiInfo);
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Like the check in updateUI, but it also swaps the Next button for a get-chips panel when
        /// the bankroll is short. An out-of-range index yields NULL and changes nothing.
        /// </summary>
        public void onStakesValueChanged(float value)
        {
            PrivateTableChipsStakes stakes = info.getStakes((int)value);
            long longBR = (long)info.bankroll;
            if (stakes.Equals(PrivateTableChipsStakes.NULL) == false)
            {
                string color = "#ffffffff";
                if (longBR < stakes.buyInMin)
                {
                    color = "#ff0000ff";
                    selectStakesButton.interactable = false;
                    nextBtnPanel.SetActive(false);
                    sGetChipsPanel.SetActive(true);
                }
                else
                {
                    nextBtnPanel.SetActive(true);
                    sGetChipsPanel.SetActive(false);
                    selectStakesButton.interactable = true;
                }

                stakesText.text = string.Format("<color={0}>${1}/ ${2}</color>", color, MoneyFormat.toMillionFormat(stakes.stakesMin), MoneyFormat.toMillionFormat(stakes.stakesMax));
                buyInText.text = string.Format("<color={0}>${1} / ${2}</color>", color, MoneyFormat.toMillionFormat(stakes.buyInMin), MoneyFormat.toMillionFormat(stakes.buyInMax));
            }
        }

        public void OnBuyInValueChanged(float sliderValue)
        {
            PrivateTableChipsStakes stakes = info.getStakes((int)stakesSlider.value);
            if (stakes != PrivateTableChipsStakes.NULL)
            {
                // The slider holds a multiple of stakesMin. Example: slider 50 at stakesMin 200
                // gives 10000.
                long buyIn = (long)((double)sliderValue * stakes.stakesMin);
                string color = "#ffffffff";
                // A buy-in above the bankroll is colored red and shows the get-chips panel in
                // place of Play.
                if (buyIn > info.bankroll)
                {
                    color = "#ff0000ff";
                    playBtnPanel.SetActive(false);
                    getChipsPanel.SetActive(true);
                }
                else
                {
                    playBtnPanel.SetActive(true);
                    getChipsPanel.SetActive(false);
                }
                // Rounds down to a whole multiple of stakesMin: slider 50.5 at stakesMin 200 gives
                // 10100, minus 10100 % 200 = 100, leaving 10000.
                buyInMoney = buyIn - (buyIn % stakes.stakesMin);

                buyInAmountText.text = string.Format("<color={0}>${1}</color>", color, Utils.GetFormatedNumber(buyInMoney));
            }
        }

        public void onClickFreeChips()
        {
            uiRoot.invokeEventListener(new PrivateTableStoreAndFreeChipsEvent("PrivateTable free chips"));
        }

        /// <summary>
        /// Moves to step two for the tier on the stakes slider. Example: buyInMin 4000, buyInMax
        /// 40000 and stakesMin 200 give a slider range of 20 to 200.
        /// </summary>
        public void onClickNext()
        {
            stakesPanel.gameObject.SetActive(false);
            buyInPanel.gameObject.SetActive(true);
            isBackToStakes = false;
            selectedChipsStakes = info.getStakes((int)stakesSlider.value);

            if (selectedChipsStakes != PrivateTableChipsStakes.NULL)
            {
                buyInSlider.minValue = selectedChipsStakes.buyInMin / selectedChipsStakes.stakesMin;
                int value = getMaxBuyInSliderValue(info.bankroll, selectedChipsStakes);

                // The value is set before maxValue changes, so the Slider clamps it against the
                // earlier maximum. The direct OnBuyInValueChanged call fills buyInMoney even when
                // no change event fires.
                buyInSlider.value = value;
                buyInSlider.maxValue = selectedChipsStakes.buyInMax / selectedChipsStakes.stakesMin;
                OnBuyInValueChanged(buyInSlider.value);
            }
        }

        /// <summary>
        /// Below level 5 the slider starts at 20. Otherwise it is 200 if 200 × stakesMin is under
        /// the bankroll, else bankroll / stakesMin truncated: bankroll 15000 at stakesMin 100 gives
        /// 150.
        /// </summary>
        private int getMaxBuyInSliderValue(double bankroll, PrivateTableChipsStakes selectedStake)
        {
            if (info.level < 5)
            {
                return 20;
            }

            if ((200L * selectedStake.stakesMin) < bankroll)
            {
                return 200;
            }

            return (int)(bankroll / selectedStake.stakesMin);
        }

        /// <summary>
        /// Level below 5 always gets tier 0. Otherwise it returns the index before the first tier
        /// whose buyInMin exceeds the bankroll, floored at 0: buyInMins 1000, 5000, 20000 with
        /// bankroll 8000 stop at index 2 and return 1.
        /// </summary>
        private int getMaxStakeSliderValue(PrivateTableStakesScreenInfo info)
        {
            if (info.level < 5)
            {
                return 0;
            }
            int value = 0;
            for (int i = 0; i < info.stakesList.Count; i++)
            {
                if (info.bankroll < info.stakesList[i].buyInMin)
                {
                    value = i - 1;
                    break;
                }
            }

            if (value < 0)
            {
                value = 0;
            }

            return value;
        }

        /// <summary>
        /// The string matches PrivateTableStoreAndFreeChipsEvent.GET_CHIPS, leading space included;
        /// onClickFreeChips likewise matches FREE_CHIPS.
        /// </summary>
        public void onClickGetChips()
        {
            uiRoot.invokeEventListener(new PrivateTableStoreAndFreeChipsEvent(" PrivateTable get chips"));
        }

        /// <summary>
        /// The flags come from PlayerPrefs, which the toggle handlers keep current. close(false)
        /// hides the screen without a close event, so listeners get only the selection.
        /// </summary>
        public void onClickPlay()
        {
            PrivateTableChipsStakes stakeSelected = info.getStakes((int)stakesSlider.value);
            PrivateTableStakesSelectionEvent e = new PrivateTableStakesSelectionEvent(buyInMoney, stakeSelected,
                PlayerPrefs.GetInt(AUTO_TOP_UP_KEY, 1) == 1,
                PlayerPrefs.GetInt(AUTO_BUY_IN_KEY, 1) == 1);

            if (uiRoot != null)
            {
                uiRoot.invokeEventListener(e);
            }

            close(false);
        }

        /// <summary>
        /// Always hides the screen; only with isCross true does it also send
        /// PrivateTableStakeScreenCloseEvent.
        /// </summary>
        public void close(bool isCross)
        {
            gameObject.SetActive(false);

            if (uiRoot != null && isCross)
            {
                uiRoot.invokeEventListener(new PrivateTableStakeScreenCloseEvent());
            }

        }

        public void onBackToStakesPanel()
        {
            isBackToStakes = true;
            stakesPanel.gameObject.SetActive(true);
            buyInPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Sends the close event but, unlike close(true), does not deactivate the screen itself.
        /// </summary>
        public void CloseStakesScreen()
        {
            uiRoot.invokeEventListener(new PrivateTableStakeScreenCloseEvent());
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }

        public string Id
        {
            get { return ID; }
        }
    }
}

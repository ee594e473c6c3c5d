/*
 * Runs the two-step stakes and buy-in choice for StakesScreenInfo. updateUI shows the bankroll and
 * preselects a tier from the bankroll and level, and onClickNext opens the buy-in panel with a
 * slider counted in multiples of stakesMin. onClickPlay sends buyInMoney, the tier, the saved auto
 * flags and the info's type and gameType in a StakesSelectionEvent, then hides the screen. Toggle
 * choices persist in PlayerPrefs and default to on.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class StakesScreen : MonoBehaviour, UIComponent
    {
        public const string ID = "stakes screen";

        /// <summary>
        /// Values are 1 or 0, and a missing key reads as 1. These keys are distinct from the
        /// private-table screen's.
        /// </summary>
        public const string AUTO_TOP_UP_KEY = "auto top up key";
        public const string AUTO_BUY_IN_KEY = "auto buy in key";

        /// <summary>
        /// Set in Awake from the parents; the chips handlers and CloseStakesScreen call it with no
        /// null check, so a UIRoot must exist above.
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
        /// Filled only by updateUI; every slider handler and button reads it, so showUI must come
        /// first.
        /// </summary>
        private StakesScreenInfo info;
        private ChipsStakes selectedChipsStakes;
        /// <summary>
        /// Holds the rounded buy-in from OnBuyInValueChanged until onClickPlay sends it.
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
        /// Called on every enable, so each opening restarts on the stakes panel with the toggles
        /// reloaded; the punch adds a 10% bounce for 0.6 seconds.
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

        /// <summary>
        /// Ignores other UIInfo types. Bankrolls above 100,000,000 switch to million format, and
        /// the auto toggles are hidden offline.
        /// </summary>
        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is StakesScreenInfo)
            {
                info = (StakesScreenInfo)uiInfo;

                if (info.bankroll <= 100000000)
                    bankroll.text = Utils.GetFormatedNumber(info.bankroll);
                else
                    bankroll.text = MoneyFormat.toMillionFormat(info.bankroll);


                autoBuyIn.gameObject.SetActive(!info.isOffline);
                autoTopUp.gameObject.SetActive(!info.isOffline);


                ChipsStakes stakes = info.getStakes(getMaxStakeSliderValue(info));
                // The bankroll is truncated before comparing with buyInMin; a short bankroll turns
                // the tier red and disables the select button.
                long longBR = (long)info.bankroll;
                if (stakes.Equals(ChipsStakes.NULL) == false)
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

                // stakesList must not be empty, since the buy-in setup below indexes it at the
                // slider value. The 20 to 200 buy-in range is a default that onClickNext replaces.
                stakesSlider.maxValue = info.stakesList.Count - 1;
                stakesSlider.minValue = 0;
                stakesSlider.value = (float)getMaxStakeSliderValue(info);

                buyInSlider.minValue = 20;
                buyInSlider.maxValue = 200;
                buyInSlider.value = getMaxBuyInSliderValue(info.bankroll, info.stakesList[(int)stakesSlider.value]);
            }
        }

        /// <summary>
        /// Updates before SetActive, so OnEnable's panel reset runs on fresh data; SetAsLastSibling
        /// draws the screen on top.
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
        /// Repeats updateUI's affordability check and also trades the Next button for a get-chips
        /// panel; an out-of-range index gives NULL and no change.
        /// </summary>
        public void onStakesValueChanged(float value)
        {
            ChipsStakes stakes = info.getStakes((int)value);
            long longBR = (long)info.bankroll;
            if (stakes.Equals(ChipsStakes.NULL) == false)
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

        /// <summary>
        /// Slider value × stakesMin is the buy-in; above the bankroll it turns red, and Play gives
        /// way to get-chips.
        /// </summary>
        public void OnBuyInValueChanged(float sliderValue)
        {
            ChipsStakes stakes = info.getStakes((int)stakesSlider.value);
            if (stakes != ChipsStakes.NULL)
            {
                long buyIn = (long)((double)sliderValue * stakes.stakesMin);
                string color = "#ffffffff";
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
                // Rounds down to a multiple of stakesMin: 37.5 at stakesMin 40 gives 1500, and
                // 1500 % 40 = 20, so 1480.
                buyInMoney = buyIn - (buyIn % stakes.stakesMin);

                buyInAmountText.text = string.Format("<color={0}>${1}</color>", color, Utils.GetFormatedNumber(buyInMoney));
            }
        }

        public void onClickFreeChips()
        {
            uiRoot.invokeEventListener(new StoreAndFreeChipsEvent("free chips"));
        }

        /// <summary>
        /// Example range: buyInMin 1000, buyInMax 10000 and stakesMin 50 give 20 to 200. Setting
        /// value before maxValue clamps it against the old maximum, and the direct
        /// OnBuyInValueChanged call sets buyInMoney even when no change event fires.
        /// </summary>
        public void onClickNext()
        {
            stakesPanel.gameObject.SetActive(false);
            buyInPanel.gameObject.SetActive(true);
            isBackToStakes = false;
            selectedChipsStakes = info.getStakes((int)stakesSlider.value);

            if (selectedChipsStakes != ChipsStakes.NULL)
            {
                buyInSlider.minValue = selectedChipsStakes.buyInMin / selectedChipsStakes.stakesMin;
                int value = getMaxBuyInSliderValue(info.bankroll, selectedChipsStakes);

                buyInSlider.value = value;
                buyInSlider.maxValue = selectedChipsStakes.buyInMax / selectedChipsStakes.stakesMin;
                OnBuyInValueChanged(buyInSlider.value);
            }
        }

        /// <summary>
        /// Level below 5 gets 20. Otherwise it is 200 when 200 × stakesMin is under the bankroll,
        /// else the truncated quotient: bankroll 9000 at stakesMin 60 gives 150.
        /// </summary>
        private int getMaxBuyInSliderValue(double bankroll, ChipsStakes selectedStake)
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
        /// Level below 5 gets tier 0. Otherwise it returns the index just before the first tier the
        /// bankroll cannot buy into, floored at 0; if tier 0 is already too costly, -1 becomes 0.
        /// </summary>
        private int getMaxStakeSliderValue(StakesScreenInfo info)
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
        /// The string equals StoreAndFreeChipsEvent.GET_CHIPS, as onClickFreeChips's string equals
        /// FREE_CHIPS.
        /// </summary>
        public void onClickGetChips()
        {
            uiRoot.invokeEventListener(new StoreAndFreeChipsEvent("get chips"));
        }

        /// <summary>
        /// Auto flags are read from PlayerPrefs, which the toggle handlers keep current.
        /// close(false) hides the screen without a close event.
        /// </summary>
        public void onClickPlay()
        {
            ChipsStakes stakeSelected = info.getStakes((int)stakesSlider.value);
            StakesSelectionEvent e = new StakesSelectionEvent(buyInMoney, stakeSelected,
                PlayerPrefs.GetInt(AUTO_TOP_UP_KEY, 1) == 1,
                PlayerPrefs.GetInt(AUTO_BUY_IN_KEY, 1) == 1, info.type, info.gameType);

            if (uiRoot != null)
            {
                uiRoot.invokeEventListener(e);
            }

            close(false);
        }

        /// <summary>
        /// Hiding always happens; only with isCross true does it also send StakeScreenCloseEvent.
        /// </summary>
        public void close(bool isCross)
        {
            gameObject.SetActive(false);

            if (uiRoot != null && isCross)
            {
                uiRoot.invokeEventListener(new StakeScreenCloseEvent());
            }

        }

        public void onBackToStakesPanel()
        {
            isBackToStakes = true;
            stakesPanel.gameObject.SetActive(true);
            buyInPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Sends the close event without deactivating the screen.
        /// </summary>
        public void CloseStakesScreen()
        {
            uiRoot.invokeEventListener(new StakeScreenCloseEvent());
        }

        /// <summary>
        /// Shrinks the pressed object to 90% over 0.5 seconds; the up handler restores scale 1.
        /// </summary>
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

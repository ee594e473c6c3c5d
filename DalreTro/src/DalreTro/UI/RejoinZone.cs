/*
 * Runs the rejoin offer: shows the bankroll, starts the countdown bar and lets the player pick a
 * buy-in with a slider scaled in multiples of the minimum stake. UpdateUI stores the info and
 * resets the slider; OnBuyInValueChanged recomputes the amount from that stored info; OnClickPlay
 * sends the last computed amount. When the countdown finishes, the player is treated as having
 * quit.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class RejoinZone : MonoBehaviour
    {
        public Image dp;
        public ProgressBarTimer bar;
        public Text bankroll;
        public Text buyIn;
        public Slider slider;
        public Button playBtn;

        /// <summary>
        /// The buy-in last shown to the player, rounded down to a multiple of minStakes;
        /// OnClickPlay sends this value.
        /// </summary>
        long mbuyInAmount;

        /// <summary>
        /// Kept so the slider callback can read minStakes and bankroll after UpdateUI returns.
        /// </summary>
        RejoinScreenInfo info;
        UIRoot uiRoot;

        void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }

        public void UpdateUI(RejoinScreenInfo info)
        {
            this.info = info;
            dp.overrideSprite = info.dp;
            SetSlider(info);
            // Bankrolls up to 100,000,000 are shown with Utils.GetFormatedNumber; larger ones
            // switch to the compact million format.
            if (info.bankroll <= 1e8)
            {
                bankroll.text = Utils.GetFormatedNumber(info.bankroll);
            }
            else
            {
                bankroll.text = MoneyFormat.toMillionFormat(info.bankroll);
            }
            bar.StartTimer(info.timer);
        }

        void SetSlider(RejoinScreenInfo info)
        {
            // The slider runs from 20 to 200 times the minimum stake and is reset to 20 on every
            // update.
            int minValue = 20;
            slider.minValue = minValue;
            slider.maxValue = 200;
            slider.value = minValue;
            // With minStakes 50 the opening buy-in is 20 * 50 = 1000; as an exact multiple, the
            // remainder is 0 and it stays 1000.
            int actualBuyInAmount = ((int)(minValue * info.minStakes));
            mbuyInAmount = actualBuyInAmount - (actualBuyInAmount % info.minStakes);
            string color = "#ffffffff";
            // An unaffordable buy-in is still shown, but in red and with Play disabled.
            if (actualBuyInAmount > info.bankroll)
            {
                color = "#ff0000ff";
                playBtn.interactable = false;
            }
            else
            {
                playBtn.interactable = true;
            }
            buyIn.text = string.Format("<color={0}>${1}</color>", color, mbuyInAmount.ToString());
        }

        public void OnBuyInValueChanged(float sliderValue)
        {
            // The slider value may be fractional: 37.6 * 50 = 1880, and 1880 % 50 = 30 rounds it
            // down to 1850. Affordability is checked on 1880, before rounding.
            long actualBuyInAmount = ((long)(sliderValue * info.minStakes));
            string color = "#ffffffff";
            if (actualBuyInAmount > info.bankroll)
            {
                color = "#ff0000ff";
                playBtn.interactable = false;
            }
            else
            {
                playBtn.interactable = true;
            }
            mbuyInAmount = actualBuyInAmount - (actualBuyInAmount % info.minStakes);
            buyIn.text = string.Format("<color={0}>${1}</color>", color, mbuyInAmount.ToString());
        }

        public void OnTimerComplete()
        {
            // Running out of time behaves like pressing quit.
            OnClickQuit();
        }

        public void OnClickPlay()
        {
            uiRoot.invokeEventListener(new RejoinScreenEvent(mbuyInAmount));
        }

        public void OnClickQuit()
        {
            uiRoot.invokeEventListener(new RejoinQuitEvent());
        }
    }
}

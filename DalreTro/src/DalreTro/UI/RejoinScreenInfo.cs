/*
 * Input for RejoinZone.UpdateUI: the picture, the minimum stake that scales the buy-in slider, the
 * bankroll that limits an affordable buy-in, and the timer value passed to
 * ProgressBarTimer.StartTimer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public struct RejoinScreenInfo : UIInfo
    {
        public Sprite dp;
        public long minStakes;
        public double bankroll;
        public int timer;

        public RejoinScreenInfo(Sprite dp,long minStakes,double bankroll,int timer)
        {
            this.dp = dp;
            this.minStakes = minStakes;
            this.bankroll = bankroll;
            this.timer = timer;
        }

        public string Id
        {
            get
            {
                return RejoinScreen.ID;
            }
        }
    }
}

/*
 * Shows a countdown for a store offer in a Text box. InitTimer turns millisecond end and start
 * values into TimeSpans, draws the first reading, and starts a one-second repeating tick that
 * advances startTime, which acts as the current time. StartTimer works out the remaining time,
 * writes it at a granularity that suits its size, and reschedules itself by name with a matching
 * delay, so the text refreshes hourly, then each minute, then each second. When no time remains it
 * shows "Expired" and marks the shared offer data unavailable. StopTimer ends both the tick and
 * any pending refresh.
 */
using com.zalrenix.dalretro.data;

using System;

using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class StoreOfferHeaderManager : MonoBehaviour
    {
        private const string START_TIMER = "StartTimer";
        private const string TIME_LEFT = "TIME LEFT ";

        public Text timeLeftTextBox;

        /// <summary>
        /// startTime stands for "now"; UpdateStartTime moves it forward so endTime minus startTime
        /// shrinks over time.
        /// </summary>
        private TimeSpan timeLeft, endTime, startTime;

        private double timeLeftinMillis;


        public void InitTimer(long endTime,long startTime)
        {
            this.endTime = TimeSpan.FromMilliseconds(endTime);
            this.startTime = TimeSpan.FromMilliseconds(startTime);

            StartTimer();
            // The tick is started after the first StartTimer call, so the first reading uses the
            // unadvanced start time.
            InvokeRepeating("UpdateStartTime", 0f, 1.0f);
        }


        private void UpdateStartTime()
        {
            startTime = startTime.Add(new TimeSpan(0, 0, 1));
        }

        private void CalculateTimeLeft()
        {
            timeLeft = endTime.Subtract(startTime);
        }

        private void StartTimer()
        {
            CalculateTimeLeft();
            // Example: 2 days 3 hours left gives Days 2, shows "TIME LEFT  : 2 Days" (TIME_LEFT
            // already ends in a space), and checks again in 3600 seconds.
            if(timeLeft.Days>0)
            {
                RunDayWatch();
                Invoke(START_TIMER, 3600f);             
            }
            else if (timeLeft.Hours > 0)
            {
                // With less than a day left, the text shows hours and minutes, so a refresh each
                // minute is enough.
                RunHoursAndMinWatch();
                Invoke(START_TIMER, 60f);               
            }
            else if (timeLeft.Minutes > 0)
            {
                RunMinSecWatch();
                Invoke(START_TIMER, 1f);
            }
            else if (timeLeft.Seconds > 0)
            {
                RunSecWatch();
                Invoke(START_TIMER, 1f);
            }
            else
            {
                // A zero or negative remaining time lands here, because each component is then not
                // positive, and no further StartTimer is scheduled.
                timeLeftTextBox.text = "Expired";
                CasinoData.Instance.iapOffersInfo.isOfferAvailable = false;
            }
        }

        private void RunDayWatch()
        {
            if (timeLeft.Days > 1)
            {
                timeLeftTextBox.text = TIME_LEFT + " : " + timeLeft.Days + " Days";
            }
            else
            {
                timeLeftTextBox.text = TIME_LEFT + " : " + timeLeft.Days + " Day";
            }
        }

        private void RunHoursAndMinWatch()
        {
            timeLeftTextBox.text = TIME_LEFT + " : " + timeLeft.Hours + "h " + timeLeft.Minutes + "m" ;
        }

        private void RunMinSecWatch()
        {
            timeLeftTextBox.text = TIME_LEFT +  " : " + timeLeft.Minutes + "m " + timeLeft.Seconds + "s";
        }

        private void RunSecWatch()
        {
            if (timeLeft.Seconds > 1)
            {
                timeLeftTextBox.text = TIME_LEFT +  " : " + timeLeft.Seconds + "secs" ;
            }
            else
            {
                timeLeftTextBox.text = TIME_LEFT +  " : " + timeLeft.Seconds  + "Sec";
            }
        }

        public void StopTimer()
        {
            // CancelInvoke with no arguments cancels every Invoke on this behaviour: the
            // per-second tick and any pending StartTimer.
            CancelInvoke();
        }

    }
}

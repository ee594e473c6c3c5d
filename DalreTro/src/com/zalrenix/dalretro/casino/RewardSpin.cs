/*
 * Process-wide store for the reward-spin table.
 */
using UnityEngine;

namespace com.zalrenix.dalretro.casino
{
    public static class RewardSpin
    {
        /// <summary>
        /// Static and shared; it stays null until assigned.
        /// </summary>
        public static RewardSpinInfo[] rewardSpinInfos;

        public struct RewardSpinInfo
        {
            public int rewardID;
            public int rewardAmount;
            public string rewardDescription;

            public RewardSpinInfo(int rewardID, int rewardAmount, string rewardDesc)
            {
                this.rewardID = rewardID;
                this.rewardAmount = rewardAmount;
                this.rewardDescription = rewardDesc;
            }
        }
    }
}

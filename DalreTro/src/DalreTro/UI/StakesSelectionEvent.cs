/*
 * Carries the player's choice from StakesScreen.onClickPlay to the UIRoot listeners: the buy-in,
 * the chosen stakes row, the two auto flags, and the mode and game type from StakesScreenInfo.
 */
using UnityEngine;

namespace DalreTro.UI
{
    /// <summary>
    /// Sent when Play is pressed. buyinAmount is already a whole multiple of the chosen row's
    /// stakesMin.
    /// </summary>
    public struct StakesSelectionEvent : UIEvent
    {
        /// <summary>
        /// This differs from the private-table id, which adds a "PrivateTable " prefix.
        /// </summary>
        public const string STAKES_SELECTION_EVENT = "STAKES_SELECTION_EVENT";
        private long mBuyinAmount;
        private ChipsStakes mStakesInfo;
        /// <summary>
        /// onClickPlay fills both auto flags from PlayerPrefs, so they carry the saved values even
        /// when the toggles are hidden offline.
        /// </summary>
        public bool autoTopUp;
        public bool autoBuyIn;
        public MODE_TYPE type;
        public string gameType;

        public StakesSelectionEvent(long mBuyinAmount, ChipsStakes mStakesInfo, bool autoTopUp, bool autoBuyIn, MODE_TYPE type, string gameType)
        {
            this.mBuyinAmount = mBuyinAmount;
            this.mStakesInfo = mStakesInfo;
            this.autoTopUp = autoTopUp;
            this.autoBuyIn = autoBuyIn;
            this.type = type;
            this.gameType = gameType;
        }

        public string Id
        {
            get { return STAKES_SELECTION_EVENT; }
        }

        public ChipsStakes stakesInfo
        {
            get
            {
                return mStakesInfo;
            }
        }

        public long buyinAmount
        {
            get
            {
                return mBuyinAmount;
            }
        }
    }
}

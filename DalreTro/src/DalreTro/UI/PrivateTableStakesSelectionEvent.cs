/*
 * Carries a private-table choice from onClickPlay to UIRoot listeners: the buy-in, already a
 * multiple of stakesMin, and the chosen tier, both exposed through getter properties. It also
 * holds the auto top-up and auto buy-in flags, and its Id is always STAKES_SELECTION_EVENT.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct PrivateTableStakesSelectionEvent : UIEvent
    {
        public const string STAKES_SELECTION_EVENT = "PrivateTable STAKES_SELECTION_EVENT";
        private long mBuyinAmount;
        private PrivateTableChipsStakes mStakesInfo;
        /// <summary>
        /// Public fields, so unlike the amount and tier they can be changed after construction.
        /// </summary>
        public bool autoTopUp;
        public bool autoBuyIn;

        public PrivateTableStakesSelectionEvent(long mBuyinAmount, PrivateTableChipsStakes mStakesInfo, bool autoTopUp, bool autoBuyIn)
        {
            this.mBuyinAmount = mBuyinAmount;
            this.mStakesInfo = mStakesInfo;
            this.autoTopUp = autoTopUp;
            this.autoBuyIn = autoBuyIn;
        }

        public string Id
        {
            get { return STAKES_SELECTION_EVENT; }
        }

        public PrivateTableChipsStakes stakesInfo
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

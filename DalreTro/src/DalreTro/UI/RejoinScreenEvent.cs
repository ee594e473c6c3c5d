/*
 * Carries the buy-in the player picked on the rejoin screen, already rounded down to a multiple of
 * the minimum stake by RejoinZone.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct RejoinScreenEvent : UIEvent
    {
        public const string REJOIN_EVENT = "rejoin event";

        public long buyInAmount;

        public string Id
        {
            get
            {
                return REJOIN_EVENT;
            }
        }

        public RejoinScreenEvent(long mBuyInAmount)
        {
            buyInAmount = mBuyInAmount;
        }
    }
}

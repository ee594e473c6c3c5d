/*
 * Id is the constructor's string; StakesScreen passes values equal to FREE_CHIPS or GET_CHIPS, so
 * listeners can compare against them.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct StoreAndFreeChipsEvent : UIEvent
    {
        public const string FREE_CHIPS = "free chips";
        public const string GET_CHIPS = "get chips";
        string mId;

        public StoreAndFreeChipsEvent(string whichBtn)
        {
            mId = whichBtn;
        }

        public string Id
        {
            get { return mId; }
        }
    }
}

/*
 * The Id is the constructor's string; the screen passes values equal to FREE_CHIPS or GET_CHIPS,
 * the latter with a leading space.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct PrivateTableStoreAndFreeChipsEvent : UIEvent
    {
        public const string FREE_CHIPS = "PrivateTable free chips";
        public const string GET_CHIPS = " PrivateTable get chips";
        string mId;

        public PrivateTableStoreAndFreeChipsEvent(string whichBtn)
        {
            mId = whichBtn;
        }

        public string Id
        {
            get { return mId; }
        }
    }
}

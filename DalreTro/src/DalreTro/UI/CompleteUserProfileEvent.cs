/*
 * Carries which profile-screen button was pressed as its Id; CompleteUserProfile passes literal
 * strings equal to these four constants, so listeners can compare against them.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct CompleteUserProfileEvent : UIEvent
    {
        public const string ON_CLICK_BACK_BTN = "on click back btn";
        public const string ON_CLICK_FACEBOOK = "on click facebook";
        public const string ON_CLICK_BUY_CHIPS = "on click buy chips";
        public const string ON_CLICK_MANAGE_FRIENDS = "on click manage friends";

        string mID;

        public CompleteUserProfileEvent(string mID)
        {
            this.mID = mID;
        }

        public string Id
        {
            get
            {
                return mID;
            }
        }
    }
}

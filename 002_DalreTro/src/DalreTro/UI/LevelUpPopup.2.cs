using UnityEngine;

namespace DalreTro.UI
{
    /// <summary>
    /// Carries the XP bar state before and after a level-up so the popup can show both; the Id is a
    /// fixed string, so every instance routes to the same popup.
    /// </summary>
    public struct LevelUpPopupInfo : UIInfo
    {
        public int level;
        public float oldXP;
        public float oldMaxXP;
        public float newXP;
        public float newMaxXP;

        public LevelUpPopupInfo(int level, float oldXP, float oldMaxXP, float newXP, float newMaxXP)
        {
            this.level = level;
            this.oldXP = oldXP;
            this.newXP = newXP;
            this.oldMaxXP = oldMaxXP;
            this.newMaxXP = newMaxXP;
        }

        public string Id
        {
            get { return "level up popup id"; }
        }
    }

    public struct LevelUpPopupEvent : UIEvent
    {
        /// <summary>
        /// Event id sent when the watch-video button is pressed; listeners match on this exact
        /// string.
        /// </summary>
        public const string ON_CLICK_WATCH_VIDEO = "on click watch video level up popup";
        public string eventID;
        public LevelUpPopupEvent(string eventID)
        {
            this.eventID = eventID;
        }
        public string Id
        {
            get { return eventID; }
        }
    }
}

/*
 * Reports a settings-popup action by string Id; SettingsPopupManager passes literals equal to
 * these constants, so "back_btn" matches BACK. The toggle events carry no on/off value.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct SettingsEvent : UIEvent
    {
        public const string SOUND = "sound";
        public const string MUSIC = "music";
        public const string VIBRATE = "vibrate";
        public const string FB = "on click fb";
        public const string BACK = "back_btn";

        public string mid;

        public SettingsEvent(string id)
        {
            mid = id;
        }

        public string Id
        {
            get
            {
                return mid;
            }
        }
    }
}

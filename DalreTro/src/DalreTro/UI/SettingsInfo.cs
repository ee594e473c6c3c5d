/*
 * Initial state for SettingsPopupManager: the login flag for the Facebook button label and three
 * toggle states it copies into its own fields. The constructor order is login, sound, music,
 * vibrate.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct SettingsInfo : UIInfo
    {
        public bool isLogin;
        public bool isSoundOn;
        public bool isMusicOn;
        public bool isVibrateOn;

        public SettingsInfo(bool isLogin, bool isSoundOn, bool isMusicOn, bool isVibrateOn)
        {
            this.isLogin = isLogin;
            this.isSoundOn = isSoundOn;
            this.isMusicOn = isMusicOn;
            this.isVibrateOn = isVibrateOn;
        }

        public string Id
        {
            get { return SettingsPopupManager.ID; }
        }
    }
}

/*
 * Input for SettingsZone.UpdateUI: a profile picture (null shows the placeholder), the name, the
 * three toggle states in CheckBoxInfo and the login flag that picks the LOGIN/LOGOUT label.
 */
using DalreTro.UI;
using UnityEngine;

namespace DalreTro.UI
{
    public struct SettingInfo : UIInfo
    {
        public Sprite dp;
        public string name;
        public CheckBoxInfo info;
        public bool isLogin;

        public SettingInfo(Sprite dp, string name, CheckBoxInfo info, bool isLogin)
        {
            this.dp = dp;
            this.name = name;
            this.info = info;
            this.isLogin = isLogin;
        }

        public string Id
        {
            get
            {
                return SettingManager.ID;
            }
        }
    }
}

/*
 * Data types for the private-table mode choice. The info struct opens the select-mode popup under
 * a fixed Id. The event reports the chosen MODE_TYPE, and its Id is always PRIVATE_TABLE_MODE.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public struct PrivateTableSelectModeInfo : UIInfo
    {
        public string Id
        {
            get { return "private table select mode popup"; }
        }
    }
    public struct PrivateTableSelectModeEvent : UIEvent
    {
        public const string PRIVATE_TABLE_MODE = "private table mode";
        public MODE_TYPE mode;

        public PrivateTableSelectModeEvent(MODE_TYPE mode)
        {
            this.mode = mode;
        }

        public string Id
        {
            get { return PRIVATE_TABLE_MODE; }
        }
    }
}

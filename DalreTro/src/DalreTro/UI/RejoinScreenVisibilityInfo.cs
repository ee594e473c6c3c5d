/*
 * Tells RejoinScreen.updateUI to show or hide the screen without touching its contents; it shares
 * RejoinScreen's Id with RejoinScreenInfo.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct RejoinScreenVisibilityInfo : UIInfo
    {
        public bool isVisible;

        public RejoinScreenVisibilityInfo(bool isVisible)
        {
            this.isVisible = isVisible;
        }

        public string Id
        {
            get
            {
                return RejoinScreen.ID;
            }
        }
    }
}

/*
 * Data types for the private-table popup. PrivateTablePopupInfo carries a bankroll under a fixed
 * Id. PrivateTablePopupEvent reports clicks, with one of its three constants as the Id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public struct PrivateTablePopupInfo : UIInfo
    {
        public double bankroll;

        public PrivateTablePopupInfo(double bankroll)
        {
            this.bankroll = bankroll;
        }

        public string Id
        {
            get { return "private table popup"; }
        }
    }

    public struct PrivateTablePopupEvent : UIEvent
    {
        string id;
        public string roomID;
        public const string ON_CLICK_CREATE_TABLE = "private table on click create table";
        public const string ON_CLICK_INVITE_FRNDS_FRM_HUD_SCREEN = "private table on click invite frnds frm hud screen";
        public const string ON_CLICK_JOIN = "private table on click join";
        public PrivateTablePopupEvent(string id)
        {
            this.id = id;
            // The one-argument form sets roomID to empty rather than null.
            roomID = string.Empty;
        }

        /// <summary>
        /// Carries a room ID along with the event id, for events that need one.
        /// </summary>
        public PrivateTablePopupEvent(string id, string roomID)
        {
            this.id = id;
            this.roomID = roomID;
        }

        public string Id
        {
            get { return id; }
        }
    }
}

/*
 * Info struct that passes a bankroll, a room ID and a popup type to the create private table popup
 * under a fixed Id.
 */
using UnityEngine;

namespace DalreTro.UI 
{
	public struct CreatePrivateTablePopupInfo : UIInfo 
	{
        public double bankroll;
        public string roomID;
        public CREATE_PRIVATE_TABLE_POPUP_TYPE type;

        /// <summary>
        /// Callers may omit type, which then defaults to NORMAL.
        /// </summary>
        public CreatePrivateTablePopupInfo(double bankroll, string roomID, CREATE_PRIVATE_TABLE_POPUP_TYPE type = CREATE_PRIVATE_TABLE_POPUP_TYPE.NORMAL)
        {
            this.bankroll = bankroll;
            this.roomID = roomID;
            this.type = type;
        }

        public string Id { get { return "create private table popup"; } }
	}
}

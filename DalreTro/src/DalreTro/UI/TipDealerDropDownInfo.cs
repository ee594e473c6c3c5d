/*
 * Two data carriers holding a ROOM_STATUS. They are identical except for the Id each reports:
 * "notification popup" or "private table popup".
 */
using UnityEngine;
namespace DalreTro.UI{
	public struct RoomStateDropDownInfo:UIInfo
	{
		public ROOM_STATUS status;
		public RoomStateDropDownInfo(ROOM_STATUS status)
		{
			this.status = status;
		}


		public string Id {
			get {
				return "notification popup";
			}
		}
}
	public struct PrivateTablePopupRoomStateDropDownInfo:UIInfo
	{
		public ROOM_STATUS status;
		public PrivateTablePopupRoomStateDropDownInfo(ROOM_STATUS status)
		{
			this.status = status;
		}


		public string Id {
			get {
				return "private table popup";
			}
		}
	}
}

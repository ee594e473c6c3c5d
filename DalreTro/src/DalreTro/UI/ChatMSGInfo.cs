/*
 * Chat message payload routed to the HEADS_UP_DISPLAY UI. PopupManager shows it for time seconds.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public struct ChatMSGInfo: UIInfo {

		public string name;
		public string message;
		public float time;
		public int seatIndex;

		public ChatMSGInfo(string name, string message, float time, int seatIndex) {
			this.name = name;
			this.message = message;
			this.time = time;
			this.seatIndex = seatIndex;
		}

		public ChatMSGInfo(string name, string message, int seatIndex) {
			this.name = name;
			this.message = message;
			this.seatIndex = seatIndex;
			// The short constructor fixes the display time at 3 seconds.
			time = 3;
		}

		public string Id {
			get{return "HEADS_UP_DISPLAY";}
		}
	}
}

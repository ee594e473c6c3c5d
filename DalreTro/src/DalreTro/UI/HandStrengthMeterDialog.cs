/*
 * Messages for the hand strength meter dialog: three UIInfo types that all address the same dialog
 * Id, and one UIEvent that carries a button key together with a request type. Because the three
 * Ids are equal, the dialog can tell the info types apart only by their type.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public struct HandStrengthMeterDialogInfo : UIInfo 
	{
		/// <summary>
		/// HandStrengthMeterDialogEvent also carries a requestType, so a button press can be tied
		/// to the request that opened the dialog.
		/// </summary>
		public string requestType;
		public bool isPlayBtnActive;

		public HandStrengthMeterDialogInfo (string requestType, bool isPlayBtnActive)
		{
			this.requestType = requestType;
			this.isPlayBtnActive = isPlayBtnActive;
		}

		public string Id 
		{
			get 
			{
				return "hand strength meter dialog";
			}
		}
	}

	public struct HandStrengthMeterPurchaseSuccessfullInfo : UIInfo 
	{
		public string Id 
		{
			get 
			{
				return "hand strength meter dialog";
			}
		}
	}

	public struct HandStrengthMeterWatchVideoSuccessfullInfo : UIInfo 
	{
		public string Id 
		{
			get 
			{
				return "hand strength meter dialog";
			}
		}
	}

	public struct HandStrengthMeterDialogEvent : UIEvent
	{
		public const string ON_CLICK_BUY_NOW = "hand strength dialog on click buy now";
		public const string ON_CLICK_HSM_PLAY = "hand strength dialog on click play";
		public const string ON_CLICK_HSM_WATCH_VIDEO = "hand strength dialog on click watch video";
		private string eventID;
		public string requestType;

		/// <summary>
		/// eventID is one of the three ON_CLICK constants and is returned as Id.
		/// </summary>
		public HandStrengthMeterDialogEvent (string eventID, string requestType)
		{
			this.eventID = eventID;
			this.requestType = requestType;
		}

		public string Id
		{
			get
			{
				return eventID;
			}
		}
	}
}

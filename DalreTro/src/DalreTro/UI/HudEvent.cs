/*
 * HUD UIEvent that carries only the Id given to its constructor. A default instance has a null Id.
 */
using UnityEngine;

namespace DalreTro.UI
{
	/// <summary>
	/// All Hud events
	/// </summary>
	public struct HudEvent: UIEvent {
		
		public const string HOME_SCREEN_EVENT = "HOME_SCREEN_EVENT";
		public const string JOIN_NEW_TABLE_EVENT = "JOIN_NEW_TABLE_EVENT";

		private string mId;

		public HudEvent(string id) {
			mId = id;
		}

		public string Id {
			get {
				return mId;
			}
		}
	
	}
}

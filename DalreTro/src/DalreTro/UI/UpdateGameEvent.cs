/*
 * Click event raised by the update popup; its Id is whichever of the two constants the sender
 * passes in.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public struct UpdateGameEvent:UIEvent
	{
		public string id;

		public const string ON_CLICK_UPDATE="on click update";
		public const string ON_CLICK_CLOSE="on click close update";
		public UpdateGameEvent(string id)
		{
			this.id = id;
		}
		public string Id {
			get {
				return id;
			}
		}
	}
}

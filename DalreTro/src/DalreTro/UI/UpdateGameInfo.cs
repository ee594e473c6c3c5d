/*
 * Data for the update popup, routed to it by Id, saying whether the popup may be closed.
 */
using UnityEngine;
using DalreTro.UI;

namespace DalreTro.UI
{
	public struct UpdateGameInfo:UIInfo
	{
		public bool isCloseEnable;
		public UpdateGameInfo (bool isCloseEnable)
		{
			this.isCloseEnable = isCloseEnable;
		}
		public string Id {
			get {
				return UpdateGamePopup.ID;
			}
		}

	}
}

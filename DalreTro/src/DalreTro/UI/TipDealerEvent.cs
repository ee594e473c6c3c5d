/*
 * A UIEvent with no payload whose Id is always ON_CLICK_TIP_DEALER.
 */
using UnityEngine;

namespace DalreTro.UI
{
	/// <summary>
	/// Tip dealer event.
	/// </summary>
	public struct TipDealerEvent: UIEvent {
		
		public const string ON_CLICK_TIP_DEALER = "on click tip dealer";

		public string Id {
			get {
				return ON_CLICK_TIP_DEALER;
			}
		}

	}
}

using UnityEngine;

namespace DalreTro.UI
{
	//This is event class for any user related activity in buyIn screen, this include clicking on any button and so on.
	public struct SitNGoBuyInEvent:UIEvent
	{
		public const string SIT_N_GO_ON_CLICK_FREE_CHIPS = "sit n go on click free chips";
		public const string SIT_N_GO_ON_CLICK_GET_CHIPS = "sit n go on click get chips";
		public const string SIT_N_GO_ON_CLICK_NEXT = "sit n go on click next";

		/// <summary>
		/// Returned as Id, so listeners match on one of the constants above.
		/// </summary>
		string eventID;
		public double buyIn;
		public SNG_TYPE type;

		/// <summary>
		/// Use this for clicks that carry no amount. buyIn is set to 0.
		/// </summary>
		public SitNGoBuyInEvent (string eventID, SNG_TYPE type)
		{
			this.eventID = eventID;
			this.type = type;
			buyIn = 0;
		}

		/// <summary>
		/// The type is carried back to listeners so they can tell which kind of sit n go the click
		/// belongs to.
		/// </summary>
		public SitNGoBuyInEvent(string eventID, double buyIn, SNG_TYPE type)
		{
			this.eventID = eventID;
			this.type = type;
			this.buyIn = buyIn;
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

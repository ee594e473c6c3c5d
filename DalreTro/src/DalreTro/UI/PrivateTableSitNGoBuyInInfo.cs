using UnityEngine;

namespace DalreTro.UI
{
	//This is info class for whole BuyIn screen, this contains all the value required for updating buyin screen
	public struct PrivateTableSitNGoBuyInInfo:UIInfo
	{
		/// <summary>
		/// Chips the player holds. The popup this struct feeds decides from it which buy-ins are
		/// affordable.
		/// </summary>
		public double bankroll;
		public int firstPrizeMultiplier;
		public int level;
		/// <summary>
		/// The buy-in amounts offered to the player. Nothing here enforces a length or an order,
		/// and null passes through untouched.
		/// </summary>
		public double[] buyIn;

		/// <summary>
		/// level defaults to 10 when callers leave it out.
		/// </summary>
		public PrivateTableSitNGoBuyInInfo(double bankroll, int firstPrizeMultiplier, double[] buyIn, int level = 10)
		{
			this.bankroll = bankroll;
			this.firstPrizeMultiplier = firstPrizeMultiplier;
			this.buyIn = buyIn;
			this.level = level;
		}

		public string Id
		{
			get
			{
				// Fixed id used to route this info to its popup. It must match the popup's own id
				// string exactly.
				return "private table sit n go buy in popup";
			}
		}
	}


	//This is event class for any user related activity in buyIn screen, this include clicking on any button and so on.
	public struct PrivateTableSitNGoBuyInEvent:UIEvent
	{
		public const string PRIVATE_TABLE_SIT_N_GO_ON_CLICK_FREE_CHIPS = "private table sit n go on click free chips";
		public const string PRIVATE_TABLE_SIT_N_GO_ON_CLICK_GET_CHIPS = "private table sit n go on click get chips";
		public const string PRIVATE_TABLE_SIT_N_GO_ON_CLICK_NEXT = "private table sit n go on click next";

		string eventID;
		/// <summary>
		/// Stays 0 for events that carry no amount, such as the free chips and get chips clicks.
		/// </summary>
		public double buyIn;

		public PrivateTableSitNGoBuyInEvent(string eventID)
		{
			this.eventID = eventID;
			buyIn = 0;
		}

		public PrivateTableSitNGoBuyInEvent(string eventID, double buyIn)
		{
			this.eventID = eventID;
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

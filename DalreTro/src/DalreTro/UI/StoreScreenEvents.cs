using OnePF;

namespace DalreTro.UI
{
	/// <summary>
	/// Raised by the store screen: its back button, or (as PurchaseEvent) a purchase the store
	/// reports paid.
	/// </summary>
	public struct StoreScreenEvents : UIEvent
	{
		public const string PURCHASE = "store purchase";
		public const string BACK_BTN_CLICK = "store back btn click";

		private string mID;

		public StoreScreenEvents(string mID)
		{
			this.mID = mID;
		}

		public string Id { get { return mID; } }
	}

	/// <summary>
	/// A paid purchase whose token still has to be verified by the game server.
	/// </summary>
	public struct PurchaseEvent : UIEvent
	{
		public Purchase Purchase;

		public PurchaseEvent(Purchase purchase)
		{
			Purchase = purchase;
		}

		public string Id { get { return StoreScreenEvents.PURCHASE; } }
	}
}

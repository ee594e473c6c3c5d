// Stand-in for the OpenIAB billing SDK (OnePF): the store has no product details and nothing is ever paid for.
namespace OnePF
{
	public class SkuDetails
	{
		public string CurrencyCode { get; }
		public string PriceValue { get; }
	}

	public class Inventory
	{
		public SkuDetails GetSkuDetails(string sku)
		{
			return null;
		}

		public bool HasDetails(string sku)
		{
			return false;
		}
	}

	public class Purchase
	{
		public string Sku { get; }
		public string Token { get; }
	}
}

namespace OnePF
{
	/// <summary>The store's answers: an inventory without product details, and a failure for every purchase.</summary>
	public static class OpenIABEventManager
	{
		public static event System.Action<Inventory> queryInventorySucceededEvent;
		public static event System.Action<Purchase> purchaseSucceededEvent;
		public static event System.Action<int, string> purchaseFailedEvent;

		internal static void QueryInventoryDone (Inventory inventory)
		{
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent (inventory);
		}

		internal static void PurchaseFailed (int errorCode, string error)
		{
			if (purchaseFailedEvent != null)
				purchaseFailedEvent (errorCode, error);
		}
	}

	public static class OpenIAB
	{
		public static void queryInventory (string[] skus) { OpenIABEventManager.QueryInventoryDone (new Inventory ()); }

		public static void purchaseProduct (string sku) { OpenIABEventManager.PurchaseFailed (-1, "Billing is not available here: " + sku + " was not paid."); }
	}
}

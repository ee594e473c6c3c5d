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

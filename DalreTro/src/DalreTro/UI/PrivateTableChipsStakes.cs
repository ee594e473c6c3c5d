namespace DalreTro.UI
{
	/// <summary>
	/// One row of the private table stakes screen: the blinds and the buy-in range, in whole chips.
	/// </summary>
	public struct PrivateTableChipsStakes
	{
		public long stakesMin, stakesMax, buyInMin, buyInMax;

		/// <summary>
		/// Returned for an index outside the stakes list.
		/// </summary>
		public static readonly PrivateTableChipsStakes NULL = new PrivateTableChipsStakes();

		public PrivateTableChipsStakes(long sb, long bb, long minBuyIn, long maxBuyIn)
		{
			stakesMin = sb;
			stakesMax = bb;
			buyInMin = minBuyIn;
			buyInMax = maxBuyIn;
		}

		public static bool operator ==(PrivateTableChipsStakes a, PrivateTableChipsStakes b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(PrivateTableChipsStakes a, PrivateTableChipsStakes b)
		{
			return !a.Equals(b);
		}
	}
}

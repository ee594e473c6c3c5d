namespace DalreTro.UI
{
	/// <summary>
	/// One row of the stakes screen: the blinds and the buy-in range, in whole chips.
	/// </summary>
	public struct ChipsStakes
	{
		public long stakesMin, stakesMax, buyInMin, buyInMax;

		/// <summary>
		/// Returned for an index outside the stakes list.
		/// </summary>
		public static readonly ChipsStakes NULL = new ChipsStakes();

		public ChipsStakes(long sb, long bb, long minBuyIn, long maxBuyIn)
		{
			stakesMin = sb;
			stakesMax = bb;
			buyInMin = minBuyIn;
			buyInMax = maxBuyIn;
		}

		public static bool operator ==(ChipsStakes a, ChipsStakes b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(ChipsStakes a, ChipsStakes b)
		{
			return !a.Equals(b);
		}
	}
}

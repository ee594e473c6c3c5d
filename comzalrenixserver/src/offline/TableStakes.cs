using com.zalrenix.server.simplejson;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// The offline cash table stakes, in the shape the client's table_stakes reader takes.
	/// </summary>
	public static class TableStakes
	{
		/// <summary>
		/// No stakes exist in the repo: these small blinds are chosen, multiples of 50 as chips are
		/// counted (Util.roundToCips). The big blind is twice the small one, as the client sends it.
		/// </summary>
		private static readonly long[] SMALL_BLINDS = { 50, 100, 250, 500, 1000, 2500, 5000, 10000 };

		/// <summary>
		/// The buy-in runs from the table limit, 10 big blinds (CasinoZoneAdapterOffline), to the
		/// client's default maximum of 100 big blinds.
		/// </summary>
		private const int MIN_BB_MULTIPLE = 10;
		private const int MAX_BB_MULTIPLE = 100;

		public static JSONNode buildTableStakesArray()
		{
			JSONClass tableStakes = new JSONClass();
			tableStakes.Add("min_bb_multiple", "" + MIN_BB_MULTIPLE);
			tableStakes.Add("max_bb_multiple", "" + MAX_BB_MULTIPLE);
			JSONArray stakeValues = new JSONArray();
			foreach (long smallBlind in SMALL_BLINDS)
			{
				JSONClass stake = new JSONClass();
				stake.Add("small_blind", "" + smallBlind);
				stake.Add("big_blind", "" + (smallBlind * 2));
				stakeValues.Add(stake);
			}
			tableStakes.Add("stake_values", stakeValues);
			return tableStakes;
		}
	}
}

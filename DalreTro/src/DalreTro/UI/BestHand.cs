namespace PokerGame
{
	/// <summary>
	/// Hand ranks as the server sends them in best_hand_win: 1 is High Card up to 9 for Straight
	/// Flush (see C.GetBestHandWinString); 0 means no win yet.
	/// </summary>
	public class BestHand
	{
		public enum hand
		{
			HIGH_CARD = 1,
			PAIR,
			TWO_PAIR,
			THREE_OF_A_KIND,
			STRAIGHT,
			FLUSH,
			FULL_HOUSE,
			FOUR_OF_A_KIND,
			STRAIGHT_FLUSH
		}
	}
}

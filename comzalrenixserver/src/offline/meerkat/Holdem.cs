/*
 * Street numbers and action indices for hold'em. CHECK and CALL share 1 and BET and RAISE share 2,
 * matching Action.ActionIndex.
 */
namespace com.zalrenix.server.offline.meerkat
{
	
	public class Holdem
	{
		
		public const int PREFLOP = 0;
		public const int FLOP = 1;
		public const int TURN = 2;
		public const int RIVER = 3;
		public const int SHOWDOWN = 4;
		public const int MAX_PLAYERS = 10;
		public const int MAX_RAISES = 4;
		public const int FOLD = 0;
		public const int CHECK = 1;
		public const int CALL = 1;
		public const int BET = 2;
		public const int RAISE = 2;
		
		
	}
}

/*
 * Static hand-ranking helpers that pass hands to HandEval's rank methods and build comparisons and
 * strength figures from the integer ranks. The two-card overloads rank hole cards together with a
 * shared hand object, which they modify in place while ranking.
 */
using com.zalrenix.server.offline.meerkat.util;
namespace com.zalrenix.server.offline.meerkat
{
	
	public class HandEvaluator
	{
		private static HandEval eval;
		public static int rankHand(Hand h)
		{
			return HandEval.rankHand(h);
		}
		public static int rankHand7(Hand h)
		{
			return HandEval.rankHand7(h);
		}
		public static int rankHand6(Hand h)
		{
			return HandEval.rankHand6(h);
		}
		public static int rankHand5(Hand h)
		{
			return HandEval.rankHand5(h);
		}
		public static int rankHand(int c1, int c2, Hand h)
		{
			// Adds both cards to the caller's hand to rank it, then calls removeCard twice to undo
			// the additions before returning.
			h.addCard(c1);
			h.addCard(c2);
			int rank = HandEval.rankHand(h);
			h.removeCard();
			h.removeCard();
			return rank;
		}
		public static int rankHand(Card c1, Card c2, Hand h)
		{
			h.addCard(c1);
			h.addCard(c2);
			int rank = HandEval.rankHand(h);
			h.removeCard();
			h.removeCard();
			return rank;
		}
		
		public static int compareHands(Hand h1, Hand h2)
		{
			// Returns 1 when the first rank is larger, 2 when the second is larger and 0 on a tie,
			// not the usual -1/0/1.
			int r1 = rankHand(h1);
			int r2 = rankHand(h2);
			if (r1 > r2)
			{
				return 1;
			}
			else if (r1 < r2)
			{
				return 2;
			}
			else
			{
				return 0;
			}
		}
		
		public static int compareHands(int rank1, Hand h2)
		{
			int r1 = rank1;
			int r2 = rankHand(h2);
			if (r1 > r2)
			{
				return 1;
			}
			else if (r1 < r2)
			{
				return 2;
			}
			else
			{
				return 0;
			}
		}
		
		public static NChoose2IntTable getRanks(Hand board)
		{
			Hand h = new Hand(board);
			NChoose2IntTable table;
				table = new NChoose2IntTable(52);
			return table;
		}
		
		
		//calculates the average strength of 2 cards for each opponent:: ^ N
		public static double handRank(Card c1, Card c2, Hand h, int np)
		{
			// Raises the single-opponent figure to the power np; 0.5 with np 3 gives 0.125, and np
			// of 1 or less returns it unchanged.
			double avg = handRank(c1, c2, h);
			double res = avg;
			for (int i = 0; i < np - 1; i++)
			{
				res *= avg;
			}
			return res;
		}
		public static double handRank(Card c1, Card c2, Hand h)
		{
			//should be in sorted order
			Hand d1 = new Hand(h);
			Hand d2 = new Hand(h);
			d1.addCard(c1);
			d1.addCard(c2);
			int d1rank = rankHand(d1);
			int better = 0;
			int worse = 0;
			int tie = 0;
			return ((better + tie / 2.0) / (better + worse + tie));
		}
		
		public static double handRank(Card c1, Card c2, NChoose2IntTable rankCache, Deck dk)
		{
			//should be in sorted order
			int i1 = c1.Index;
			int i2 = c2.Index;
			int d1rank = rankCache.get(i1, i2);
			int better = 0;
			int worse = 0;
			int tie = 0;
			return ((better + tie / 2.0) / (better + worse + tie));
		}

		public static bool isTheNuts(Card c1, Card c2, Hand board, NChoose2IntTable rankCache)
		{
			return true;
		}
	
		/// <summary>
		/// Holds a shared evaluator instance in a static field, so every caller sees the same one.
		/// </summary>
		public static HandEval HandEval
		{
			get
			{
				return eval;
			}
			
			set
			{
				eval = value;
			}
			
		}
	}
}

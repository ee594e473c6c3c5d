namespace com.zalrenix.server.offline.handeval
{
	/* Card indexing used in this class:
	 * 
	 * cards are indexed as rank * 4 + suit.
	 *  
	 * suit is (card & 3), rank is (card >> 2).  Suit can assume the
	 * values CLUBS, DIAMONDS, HEARTS, or SPADES.
	 */


	/// <summary>
	/// Fast evaluation of poker hands.
	/// Each method takes the (indices of) cards as arguments, 
	/// and returns a single integer encapsulating the hand value.  Compare
	/// the values returned by different calls using the usual &lt; and &gt; comparison operators,
	/// NOT by comparing individual bits.
	/// </summary>
	public sealed class FastEval
	{

		//--------------------------------------------------------
		// setup constants to make card manipulation more readable
		//--------------------------------------------------------

		/*
		* the lowest 2 bits of an single card index encapsulate the suit
		*/
		private const int CLUBS = 0, DIAMONDS = 1, HEARTS = 2, SPADES = 3; //index of suits

		/// <summary>
		/// Suit occupies the low two bits of a card index, so SUIT_MASK is 3 and card &amp;
		/// SUIT_MASK gives 0..3.
		/// </summary>
		private const int SUIT_COUNT = 4; //number of suits
		private const int SUIT_MASK = SUIT_COUNT - 1; //mask to mask off the suit bits
		/// <summary>
		/// Shifting a card index right by this amount drops the suit and leaves the rank.
		/// </summary>
		private const int LOG2_SUIT_COUNT = 2; //
		private const int FLUSH_COUNT = 5; //number of cards in player hand required for a flush

		//------------------
		// SUIT CALCULATION
		//
		// Each suit owns a 4-bit field.  Every field starts at 3 ("SUIT_INIT") and each
		// card adds 1 to the field of its suit, so the high bit of a field is set once
		// five or more cards share that suit.
		//------------------

		private const int SUIT_INIT = 3; // starting value of each suit field
		/// <summary>
		/// Clubs use bits 0-3, so a field that starts at 3 reaches 8 (bit 3) with five clubs. Seven
		/// cards reach at most 3 + 7 = 10, which stays below 16 and never carries into the diamond
		/// field.
		/// </summary>
		private const int CLUB_FLUSH = 8; // if 5 or more cards are clubs, then CLUB_FLUSH is set
		/// <summary>
		/// Diamonds use bits 4-7, and 128 is bit 7.
		/// </summary>
		private const int DIAMOND_FLUSH = 128; // if 5 or more cards are diamonds, then DIAMOND_FLUSH is set
		/// <summary>
		/// Hearts use bits 8-11, and 2048 is bit 11.
		/// </summary>
		private const int HEART_FLUSH = 2048; // if 5 or more cards are hearts, then HEART_FLUSH is set
		/// <summary>
		/// Spades use bits 12-15, and 32768 is bit 15.
		/// </summary>
		private const int SPADE_FLUSH = 32768; // if 5 or more cards are spades, then SPADE_FLUSH is set


		//a mask to check for a flush.  flush is possible if CLUB_FLUSH, DIAMOND_FLUSH, HEART_FLUSH, or SPADE_FLUSH is set.
		private const int FLUSH_MASK = 34952; //1000 1000 1000 1000

		/// <summary>
		/// Puts SUIT_INIT (3) into all four suit fields at once.
		/// </summary>
		private const int SUIT_INIT_MASK = 13107; //0011 0011 0011 0011; 

		/*
		* There are 13 card ranks.  When a card value is shifted right by 2, this gives the rank.
		* The suit and rank of a card can be extracted by:
		*  int suit = card & SUIT_MASK;
		*  int rank = card >> 2;
		* 
		* This rank/suit representation is used as an interface to the user of this library.
		*/
		public const int RANK_COUNT = 13;

		/// <summary>
		/// Three ranks are packed 4 bits apart (16 slots each) to form the first index into
		/// fst5123, fst6123 and fst7123.
		/// </summary>
		public const int WIDE_RANK = 16;

		private const int WIDE_RANK_SHIFT = 4;

		// RANK_MASK clears the suit bits of a card index
		private const int RANK_MASK = ~WIDE_RANK_SHIFT + 1; //0xfffffffC

		private const int ONE_CARD_WIDE_RANK_SHIFT = LOG2_SUIT_COUNT;

		//-----------
		//HAND TYPES
		//-----------

		/*
		* The value returned from the fast evaluator encapsulates information
		* about the hand type and rank;  e.g., Full House, 3 9's over 10's .
		* The next constants are flags to determine the hand type from the
		* returned value
		*/
		public const int NO_PAIR = 0, PAIR = 1, TWO_PAIR = 2, THREE_OF_A_KIND = 3, STRAIGHT = 4, FLUSH = 5, FULL_HOUSE = 6, FOUR_OF_A_KIND = 7, STRAIGHT_FLUSH = 8; //a straight that is also a flush


		/*
		* A set of fast lookup tables for evaluating multiple hand types.
		*/
		private static readonly char[] fst5123; //used for all 5 card hands
		/// <summary>
		/// The fst tables are chained: each stage's result, plus the next card's rank, indexes the
		/// following stage.
		/// </summary>
		private static readonly char[] fst54;
		private static readonly char[] fst55;
		/// <summary>
		/// The flush tables are indexed by a 13-bit set of ranks, one bit per rank, from the cards
		/// of the flush suit.
		/// </summary>
		private static readonly char[] flush5;


		private static readonly char[] fst6123; //used for all 6 card hands
		private static readonly char[] fst64;
		private static readonly char[] fst65;
		private static readonly char[] fst66;
		private static readonly char[] flush6;

		private static readonly char[] fst7123; //used for all 7 card hands
		private static readonly char[] fst74;
		private static readonly char[] fst75;
		private static readonly char[] fst76;
		private static readonly char[] fst77;
		private static readonly char[] flush7;

		/*
		* tables converting results to and from the Brecher convention.
		*/
		private static readonly int[] toBrecher5_Renamed;
		/// <summary>
		/// Reverse lookups. An input that is not a key throws KeyNotFoundException.
		/// </summary>
		private static readonly System.Collections.Generic.Dictionary<int, int> fromBrecher5_Renamed;

		private static readonly int[] toBrecher6_Renamed;
		private static readonly System.Collections.Generic.Dictionary<int, int> fromBrecher6_Renamed;

		private static readonly int[] toBrecher7_Renamed;
		private static readonly System.Collections.Generic.Dictionary<int, int> fromBrecher7_Renamed;

		/// <summary>
		/// The class has only static members, so it is never instantiated.
		/// </summary>
		private FastEval()
		{
		}

		//---------------
		// USEFUL METHODS
		//---------------------

		/*
		* Extract the suit and rank from a single card index.  Suit can asume the
		* values CLUBS, DIAMONDS, HEARTS, or SPADES.  Rank can assume the value 0-12,
		* where 12 = Ace and 0 = Deuce
		*/
		public static int suitOf(int card)
		{
			// Gives 0..3 for any card index.
			return card & SUIT_MASK;
		}

		public static int rankOf(int card)
		{
			// Gives 0..12 for a card index in 0..51.
			return card >> 2;
		}

		/*
		* Encode a card rank and suit into a single value
		*/
		public static int encode(int rank, int suit)
		{
			// Example: encode(12, 3) = 51, and encode(0, 0) = 0.
			return ((rank) << 2) | (suit);
		}

		/// <summary>
		/// Evaluates two hole cards and five face-up cards. 
		/// </summary>
		/// <param name="card1"> the first card in the hand, encoded as c = rank * 4 + suit, 
		/// where club = 0, diamond = 1, heart = 2, spade = 3. </param>
		/// <param name="card2">  the value of the second card </param>
		/// <param name="card3">  the value of the third card </param>
		/// <param name="card4"> the value of the fourth card </param>
		/// <param name="card5">  the value of the fifth card </param>
		/// <param name="card6">  the value of the sixth card </param>
		/// <param name="card7">  the value of the seventh card </param>
		public static int eval7(int card1, int card2, int card3, int card4, int card5, int card6, int card7)
		{
            // Only ranks index the tables here, and suits are handled by the flush test below.
            // Ranks 12, 11, 10 give 12*256 + 11*16 + 10 = 3258, and the largest possible index is
            // 3276.
            int hand = fst7123[((card1 & RANK_MASK) << 6) + ((card2 >> 2) << 4) + (card3 >> 2)];
			// Results from fst7123 and fst74 are used directly as offsets. Results from fst75 and
			// fst76 are multiplied by 13 to select a row of the next table.
			hand = fst77[fst76[fst75[fst74[hand + (card4 >> 2)] + (card5 >> 2)] * RANK_COUNT + (card6 >> 2)] * RANK_COUNT + (card7 >> 2)]; 

			// test for flush
			int handInfo = (SUIT_INIT_MASK)+(1 << ((card1 & SUIT_MASK) << 2)) + (1 << ((card2 & SUIT_MASK) << 2)) + (1 << ((card3 & SUIT_MASK) << 2)) + (1 << ((card4 & SUIT_MASK) << 2)) + (1 << ((card5 & SUIT_MASK) << 2)) + (1 << ((card6 & SUIT_MASK) << 2)) + (1 << ((card7 & SUIT_MASK) << 2));

			// A set high bit in any field means at least five cards share that suit. Only one suit
			// can reach five with seven cards, so the order of the tests below does not change the
			// result.
			if ((handInfo & FLUSH_MASK) != 0)
			{
				int flushSuit;
				if ((handInfo & SPADE_FLUSH) != 0)
				{
					flushSuit = SPADES;
				}
				else if ((handInfo & 128) != 0)
				{
					flushSuit = DIAMONDS;
				}
				else if ((handInfo & 8) != 0)
				{
					flushSuit = CLUBS;
				}
				else
				{
					flushSuit = HEARTS;
				}

				//collect the ranks of the cards of the flush suit
				int pattern = 0;
				// Cards of the flush suit are distinct, so each rank bit is set at most once.
				if ((card1 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card1 >> 2); //rank == (card1 >> 2) 
				}
				if ((card2 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card2 >> 2);
				}
				if ((card3 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card3 >> 2);
				}
				if ((card4 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card4 >> 2);
				}
				if ((card5 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card5 >> 2);
				}
				if ((card6 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card6 >> 2);
				}
				if ((card7 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card7 >> 2);
				}

				// With five cards of one suit among seven, only two cards are left in other suits.
				// That is too few for four of a kind or a full house, so the flush result always
				// outranks the rank-only result it replaces.
				hand = flush7[pattern];
			}

			return hand;
		}

        /// <summary>
        /// Evaluates two hole cards and four face-up cards. 
        /// </summary>
        /// <param name="card1">  the first card in the hand, encoded as c = rank * 4 + suit, 
        /// where club = 0, diamond = 1, heart = 2, spade = 3. </param>
        /// <param name="card2">  the value of the second card </param>
        /// <param name="card3">  the value of the third card </param>
        /// <param name="card4">  the value of the fourth card </param>
        /// <param name="card5">  the value of the fifth card </param>
        /// <param name="card6">  the value of the sixth card </param>
		public static int eval6(int card1, int card2, int card3, int card4, int card5, int card6)
		{
			// Same chain as eval7, with the fst65 result scaled by 13.
			int hand = fst66[fst65[fst64[fst6123[((card1 & RANK_MASK) << 6) + ((card2 >> 2) << 4) + (card3 >> 2)] + (card4 >> 2)] + (card5 >> 2)] * RANK_COUNT + (card6 >> 2)];

			// test for flush
			int handInfo = (SUIT_INIT_MASK) + (1 << ((card1 & SUIT_MASK) << 2)) + (1 << ((card2 & SUIT_MASK) << 2)) + (1 << ((card3 & SUIT_MASK) << 2)) + (1 << ((card4 & SUIT_MASK) << 2)) + (1 << ((card5 & SUIT_MASK) << 2)) + (1 << ((card6 & SUIT_MASK) << 2));

			// With six cards only one suit can reach five, and the one remaining card cannot form
			// four of a kind or a full house.
			if ((handInfo & FLUSH_MASK) != 0)
			{
				int flushSuit;

				//SPADE_FLUSH = 32768
				if ((handInfo & SPADE_FLUSH) != 0)
				{
					flushSuit = SPADES;
				}
					//DIAMOND_FLUSH = 128
				else if ((handInfo & 128) != 0)
				{
					flushSuit = DIAMONDS;
				}
					//CLUB_FLUSH=8
				else if ((handInfo & 8) != 0)
				{
					flushSuit = CLUBS;
				}
				else
				{
					flushSuit = HEARTS;
				}

				int pattern = 0;
				if ((card1 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card1 >> 2);
				}
				if ((card2 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card2 >> 2);
				}
				if ((card3 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card3 >> 2);
				}
				if ((card4 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card4 >> 2);
				}
				if ((card5 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card5 >> 2);
				}
				if ((card6 & SUIT_MASK) == flushSuit)
				{
					pattern |= 1 << (card6 >> 2);
				}

                hand = flush6[pattern];
			}

			return hand;
		}

        public static int eval5(int card1, int card2, int card3, int card4, int card5)
        {
            // With five cards, every stage result is used directly as an offset.
            int hand =
            fst55[
                fst54[
                    fst5123[
                        ((card1 & RANK_MASK) << 6) +
                            ((card2 >> 2) << 4) +
                            (card3 >> 2)
                    ] +
                    (card4 >> 2)
                ] +
                (card5 >> 2)
            ];
            int handInfo =
                (SUIT_INIT_MASK) +
                (1 << ((card1 & SUIT_MASK) << 2)) +
                (1 << ((card2 & SUIT_MASK) << 2)) +
                (1 << ((card3 & SUIT_MASK) << 2)) +
                (1 << ((card4 & SUIT_MASK) << 2)) +
                (1 << ((card5 & SUIT_MASK) << 2));
            // With five cards, a flush means all five cards share the suit, so every card goes
            // into the pattern and no suit search is needed.
            if ((handInfo & FLUSH_MASK) != 0)
            {
                int pattern =
                    (1 << (card1 >> 2)) |
                    (1 << (card2 >> 2)) |
                    (1 << (card3 >> 2)) |
                    (1 << (card4 >> 2)) |
                    (1 << (card5 >> 2));
                hand = flush5[pattern];
            }
            return hand;
        }

        //--------------
        // BRECHER CODE
        //--------------

        public static int toBrecher5(int eqvClass)
		{
			// eqvClass must be a value returned by eval5, because it is used directly as an array
			// index.
			return toBrecher5_Renamed[eqvClass];
		}

		public static int toBrecher6(int eqvClass)
		{
			return toBrecher6_Renamed[eqvClass];
		}

		public static int toBrecher7(int eqvClass)
		{
			return toBrecher7_Renamed[eqvClass];
		}

        public static int fromBrecher5(int val)
        {
            return fromBrecher5(new int?(val));
        }

        public static int fromBrecher5(int? val)
        {
            // A null val throws InvalidOperationException before the dictionary lookup.
            return fromBrecher5_Renamed[val.Value];
        }

        public static int fromBrecher6(int val)
        {
            return fromBrecher6(new int?(val));
        }

        public static int fromBrecher6(int? val)
		{
			return fromBrecher6_Renamed[val.Value];
		}

        public static int fromBrecher7(int val)
        {
            return fromBrecher7(new int?(val));
        }

        public static int fromBrecher7(int? val)
        {
            return fromBrecher7_Renamed[val.Value];
        }
        

        //STRING METHODS
        //===============

        internal static string[] _cardStrings = new string[] { "bad1", "bad2", "Deuce", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Jack", "Queen", "King", "Ace" };

		/// <summary>
		/// Return a verbose description of a result from any eval method.
		/// </summary>
		/// <param name="brecherValue">  a value returned by an eval method </param>
		public static string handString(int brecherValue)
		{
			// _cardStrings is indexed by rank + 2, so index 2 is Deuce and index 14 is Ace.
			System.Text.StringBuilder output = new System.Text.StringBuilder();

			// Layout: hand class from bit 24 up, top rank in bits 20-23, bottom rank in bits
			// 16-19, and kicker ranks as a set of bits in the low 16 bits.
			int handClass = brecherValue >> 24;
			int handTop = (brecherValue >> 20) & 0x0f;
			int handBottom = (brecherValue >> 16) & 0x0f;
			int kickers = brecherValue & 0xffff;

			switch (handClass)
			{

				case 1: // PAIR:
					output.Append("a pair of ");
					output.Append(plural(handBottom + 2));
					output.Append(" with a ");
					output.Append(_cardStrings[kicker(kickers, 1)]);
					output.Append(" ");
					output.Append(_cardStrings[kicker(kickers, 2)]);
					output.Append(" ");
					output.Append(_cardStrings[kicker(kickers, 3)]);
					output.Append(" kicker");
					break;

				case 2: // TWO_PAIR:
					output.Append("win by two pair, ");
					break;

				case 3: // THREE_OF_A_KIND:
					output.Append("win by three of a kind, ");
					break;

				case 4: // STRAIGHT:
					output.Append("win by a straight");
					break;

				case 5: // FLUSH:
					output.Append("win by a flush");
					break;

				case 6: // FULL_HOUSE:
					output.Append("win by a full house");
					break;

				case 7: // FOUR_OF_A_KIND:
					output.Append("win by four of a kind");
					break;

				case 8: // STRAIGHT_FLUSH:
					output.Append("win by a straight flush");
					break;

				default: // NO_PAIR:
					output.Append("win by high card");
					break;
			}

			return output.ToString();
		}

		/// <summary>
		/// Returns the _cardStrings index of the pos-th highest set rank bit, where bit 12 is Ace
		/// (14) and bit 0 is Deuce (2). Example: mask 0x1801 gives 14, 13 and 2 for pos 1, 2 and 3.
		/// Returns 0 when fewer than pos bits are set.
		/// </summary>
		private static int kicker(int mask, int pos)
		{
			int i = 0;
			int shiftMask = 4096;
			int place = 14;

			while (shiftMask != 0)
			{
				if ((shiftMask & mask) != 0)
				{
					if (++i == pos)
					{
						return place;
					}
				}
				--place;
				shiftMask >>= 1;
			}
			return 0;
		}

		//because there's no pluralizing "Deuce"
		private static string plural(int val)
		{
			// Index 6 is "Six", which takes "es". Every other rank gets "s".
			return _cardStrings[val] + (val == 6 ? "es" : "s");
		}
	}
}

namespace com.zalrenix.server.offline.handeval
{
    using System;

	/// <summary>
	/// Card is an immutable class that represents a playing card from a poker deck. Each is indexed by a rank from 2 to Ace and a
	/// suit from Clubs to Spades.
	/// </summary>


    public class Card : IComparable<Card>
    {
        /// <summary>
        /// These values double as indexes into RANK_CHARS and as the rank term in suit * 13 + rank.
        /// </summary>
        public enum Rank
        {
            TWO = 0,
            THREE = 1,
            FOUR = 2,
            FIVE = 3,
            SIX = 4,
            SEVEN = 5,
            EIGHT = 6,
            NINE = 7,
            TEN = 8,
            JACK = 9,
            QUEEN = 10,
            KING = 11,
            ACE = 12
        }
        public enum Suit
        {
            CLUB = 0,
            DIAMOND = 1,
            HEART = 2,
            SPADE = 3
        }

        public char toChar(Rank rank)
        {
            return RANK_CHARS[(int)rank];
        }

        public static Rank RankfromChar(char c)
        {
            // Upper-cased first, so 't' reads as TEN. The position in RANK_CHARS equals the enum
            // value.
            int pos = RANK_CHARS.IndexOf(char.ToUpper(c));
            if (pos >= 0)
                return (Rank)Enum.GetValues(typeof(Rank)).GetValue(pos);
            throw new ArgumentException("'" + c + "'");
        }

        public int pipValue(Rank rank)
        {
            // TWO gives 2 and ACE gives 14.
            return (int)rank + 2;
        }

        public char toChar(Suit suit)
        {
            return SUIT_CHARS[(int)suit];
        }

        public static Suit SuitfromChar(char c)
        {
            // Lower-cased first, so 'S' reads as SPADE.
            int pos = SUIT_CHARS.IndexOf(char.ToLower(c));
            if (pos >= 0)
                return (Suit)Enum.GetValues(typeof(Suit)).GetValue(pos);
            throw new ArgumentException("'" + c + "'");
        }


        /// <summary>
        /// Constructs a card using the given rank and suit
        /// </summary>
        /// <param name="rank"> - the card's rank</param>
        /// <param name="suit"> - the card's suit </param>
        public Card(Rank rank, Suit suit)
        {
            this.rank = rank;
            this.suit = suit;
        }

        /// <summary>
        /// Constructs a card using the given string ie "4c"
        /// </summary>
        /// <param name="rs"> - rank = char string[0], suit = char string[1]</param>
        public Card(String rs)
        {
            // A null string fails here with NullReferenceException before any parsing.
            if (!(rs.Length==2))
            {
                throw new ArgumentException('"' + rs + "\".length != 2");
            }
            try
            {
                rank = RankfromChar(rs[0]);
                suit = SuitfromChar(rs[1]);
            }
            catch (ArgumentException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Fills theCards suit-major: clubs deuce to ace occupy 0 to 12, then diamonds, hearts and
        /// spades.
        /// </summary>
        static Card()
        {
            theCards = new Card[52];
            int index = 0;
            foreach (Suit suit in Enum.GetValues(typeof(Suit)))
            {
                foreach (Rank rank in Enum.GetValues(typeof(Rank)))
                {
                    theCards[index++] = new Card(rank, suit);
                }
            }
        }
        
        /**
             * Returns a Card using the given rank and suit
             */
        public static Card getInstance(Rank rank, Suit suit)
        {
            // Matches the fill order above, so the ace of hearts is 2 * 13 + 12 = 38. This returns
            // a shared instance. The public constructor makes new ones, which Equals treats as the
            // same card.
            return theCards[(((int)suit) * 13) + ((int) rank)];
        }

        /// <summary>
        /// returns a Card using the given string ie "4c"
        /// </summary>
        /// <param name="rs"> - "rs" where rank = char rs[0], suit = char rs[1]</param>
        /// <returns></returns>
        public static Card getInstance(string rs)
        {
            if (rs.Length != 2)
            {
                throw new ArgumentException('"' + rs + "\".length != 2");
            }
            try
            {
			    Rank rank = RankfromChar(rs[0]);
			    Suit suit = SuitfromChar(rs[1]);
                return theCards[(((int)suit) * 13) + ((int)rank)];
            }
            catch (ArgumentException e)
            {
                throw e;
            }
        }


        public override String ToString()
        {
		    return string.Format("{0}{1}", toChar(rank), toChar(suit));
        }

        public virtual Rank rankOf()
        {
            return rank;
        }

        public virtual Suit suitOf()
        {
            return suit;
        }

        public override bool Equals(Object that)
        {
            if (!(that is Card))
            {
                return false;
            }
            Card thatCard = (Card) that;
            return rank == thatCard.rank && suit == thatCard.suit;
        }

        public override int GetHashCode()
        {
            // Gives a distinct value from 0 to 51 for every card, so equal cards always hash
            // alike.
            return ((int) rank)*4 + ((int) suit);
        }

        public virtual int CompareTo(Card that)
        {
            // Orders by rank first. Suit only breaks ties, so CLUB sorts below SPADE at the same
            // rank.
            int rankComparison = rank.CompareTo(that.rank);
            if (rankComparison != 0)
            {
                return rankComparison;
            }
            return suit.CompareTo(that.suit);
        }
        private readonly Rank rank;
        private readonly Suit suit;
        public const String RANK_CHARS = "23456789TJQKA";
        public const String SUIT_CHARS = "cdhs";
        private static readonly Card[] theCards;

    }
}

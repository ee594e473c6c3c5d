/*
 * Represents a playing card as a single index 0 to 51 computed as 13*suit + rank, with -1 marking
 * a bad card. Rank and suit are derived from that index, and it converts to and from two-character
 * text such as "Qh". Equality and hashing use only the index.
 */
using System;
using System.Text;

namespace com.zalrenix.server.offline.meerkat
{

    [Serializable]
    public sealed class Card
    {
        private const long serialVersionUID = 1L;

        public const int SPADES = 0;

        public const int HEARTS = 1;

        public const int DIAMONDS = 2;

        public const int CLUBS = 3;

        public const int BAD_CARD = -1;

        public const int TWO = 0;

        public const int THREE = 1;

        public const int FOUR = 2;

        public const int FIVE = 3;

        public const int SIX = 4;

        public const int SEVEN = 5;

        public const int EIGHT = 6;

        public const int NINE = 7;

        public const int TEN = 8;

        public const int JACK = 9;

        public const int QUEEN = 10;

        public const int KING = 11;

        public const int ACE = 12;

        public const int NUM_SUITS = 4;

        public const int NUM_RANKS = 13;

        public const int NUM_CARDS = 52;

        /// <summary>
        /// Card index: 0 to 51 for a real card and -1 for a bad one. Only the int and string
        /// constructors force out-of-range input to -1.
        /// </summary>
        int gIndex;

        /// <summary>
        /// Create a new bad card.
        /// </summary>
        public Card()
        {
            gIndex = -1;
        }


        /// <summary>
        /// Create a new card of the given rank & suit.
        /// </summary>
        public Card(int rank, int suit)
        {
            // Rank and suit are not range-checked here, so the result can fall outside 0 to 51;
            // valid() reports this.
            gIndex = toIndex(rank, suit);
        }

        /// <summary>
        /// Create a new card of the given index.
        /// </summary>
        public Card(int index)
        {
            if ((index >= 0) && (index < NUM_CARDS))
                gIndex = index;
            else
                gIndex = -1;
        }

        /// <summary>
        /// Create a new card from the given string.
        /// The string should consist of 2 characters: rank & suit.
        /// </summary>
        public Card(string s)
        {
            // Any string not exactly two characters long gives a bad card, and so does an unknown
            // rank or suit character.
            if (s.Length == 2)
            {
                gIndex = chars2index(s[0], s[1]);
            }
            else
                gIndex = -1;
        }

        /// <summary>
        /// All bad cards compare equal to one another, because only the index is compared.
        /// </summary>
        public bool Equals(Card c)
        {
            if (c == null)
                return false;

            return c.gIndex == gIndex;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Card);
        }

        public override int GetHashCode()
        {
            return gIndex;
        }


        /// <summary>
        /// Create a new card of the given chars.
        /// </summary>
        public Card(char rank, char suit)
        {
            gIndex = chars2index(rank, suit);
        }

        int chars2index(char rank, char suit)
        {
            int rnk = -1;
            rnk = Card.getRankFromChar(rank);

            int su = -1;
            su = Card.getSuitFromChar(suit);

            if ((su != -1) && (rnk != -1))
                return toIndex(rnk, su);

            return -1;
        }

        /// <summary>
        /// Get the index corresponding to this card.
        /// </summary>
        public int Index
        {
            get
            {
                return gIndex;
            }
            // The setter stores any value unchecked.
            set
            {
                gIndex = value;
            }

        }

        /// <summary>
        /// Given a rank and suit, returns the corresponding index.
        /// </summary>
        public static int toIndex(int rank, int suit)
        {
            // For example, the queen of hearts is rank 10 and suit 1, giving 13*1 + 10 = 23, and
            // the ace of clubs gives 13*3 + 12 = 51.
            return Card.NUM_RANKS * suit + rank;
        }

        /// <summary>
        /// Reset the suit and rank of the event card object.
        /// </summary>
        public void setCard(int rank, int suit)
        {
            gIndex = toIndex(rank, suit);
        }

        public int Rank
        {
            get
            {
                // For index -1, C# truncating arithmetic gives Rank -1 and Suit 0, so check
                // valid() before trusting either.
                return gIndex % Card.NUM_RANKS;
            }
        }

        public static int getRank(int i)
        {
            return i % Card.NUM_RANKS;
        }

        public static int getSuit(int i)
        {
            return i / NUM_RANKS;
        }

        public int Suit
        {
            get
            {
                return gIndex / NUM_RANKS;
            }
        }

        /// <summary>
        /// Return a String representation of a card.
        /// </summary>
        public override string ToString()
        {
            // A bad card prints "??"; otherwise the result is an uppercase rank and a lowercase
            // suit, such as "Qh" for 23.
            if (gIndex < 0)
                return "??";

            System.Text.StringBuilder sb = new StringBuilder(2);

            sb.Append(Card.getRankChar(Rank));
            sb.Append(Card.getSuitChar(Suit));

            return sb.ToString();
        }

        public static int getRankFromChar(char rank)
        {
            int result = -1;

            // Accepts 2 to 9 and T, J, Q, K, A in either case, and returns -1 for anything else.
            switch (rank)
            {
                case '2': result = 0; break;
                case '3': result = 1; break;
                case '4': result = 2; break;
                case '5': result = 3; break;
                case '6': result = 4; break;
                case '7': result = 5; break;
                case '8': result = 6; break;
                case '9': result = 7; break;
                case 'T':
                case 't': result = 8; break;
                case 'J':
                case 'j': result = 9; break;
                case 'Q':
                case 'q': result = 10; break;
                case 'K':
                case 'k': result = 11; break;
                case 'A':
                case 'a': result = 12; break;
            }
            return result;
        }

        public static int getSuitFromChar(char suit)
        {
            int result = -1;

            // Suit letters in either case map to spades 0, hearts 1, diamonds 2 and clubs 3; any
            // other character gives -1.
            switch (suit)
            {
                case 'H': result = 1; break;
                case 'h': result = 1; break;
                case 'D': result = 2; break;
                case 'd': result = 2; break;
                case 'S': result = 0; break;
                case 's': result = 0; break;
                case 'C': result = 3; break;
                case 'c': result = 3; break;
            }
            return result;
        }

        /// <summary>
        /// Face cards and ten get letters. Ranks 0 to 7 fall to ForDigit with r+2, so rank 5
        /// becomes '7'.
        /// </summary>
        public static char getRankChar(int r)
        {
            char result;
            switch (r)
            {
                case ACE:
                    result = 'A';
                    break;
                case KING:
                    result = 'K';
                    break;
                case QUEEN:
                    result = 'Q';
                    break;
                case JACK:
                    result = 'J';
                    break;
                case 8:
                    result = 'T';
                    break;
                default:
                    result = Card.ForDigit(r + 2, 36);
                    break;
            }

            return result;
        }


        public static char getSuitChar(int s)
        {
            // Unknown suits print as '*'.
            char result = '*';
            switch (s)
            {
                case HEARTS: result = 'h'; break;
                case DIAMONDS: result = 'd'; break;
                case CLUBS: result = 'c'; break;
                case SPADES: result = 's'; break;
            }

            return result;
        }

        public bool valid()
        {
            return ((gIndex >= 0) && (gIndex < NUM_CARDS));
        }

        /// <summary>
        /// Gives the character for a digit in the given base: '0' to '9' for values below 10 and
        /// lowercase letters from 10 up. It returns '\0' when the digit is negative or not below
        /// the base, or when the base is outside 2 to 36.
        /// </summary>
        public static char ForDigit(int paramInt1, int paramInt2)
        {
            if ((paramInt1 >= paramInt2) || (paramInt1 < 0))
                return '\0';
            if ((paramInt2 < 2) || (paramInt2 > 36))
                return '\0';
            if (paramInt1 < 10)
                return (char)(48 + paramInt1);
            return (char)(87 + paramInt1);
        }

    }
}

using System;

namespace com.zalrenix.server.offline.meerkat
{
    /// <summary>
    /// cards[0] holds the count and cards[1..count] hold the card indexes, so the array is
    /// MAX_CARDS + 1 long and positions start at 1.
    /// </summary>
    [Serializable]
    public sealed class Hand
    {
        private const long serialVersionUID = 1L;

        public const int MAX_CARDS = 7;

        private int[] cards;

        /// <summary>
        /// Construct an empty hand (no cards).
        /// </summary>
        public Hand()
        {
            cards = new int[MAX_CARDS + 1];
            cards[0] = 0;
        }

        /// <summary>
        /// Construct a hand from the given string.
        /// This is currently not implemented.
        /// </summary>
        /// <param name="cs"></param>
        public Hand(string cs)
        {
            cards = new int[MAX_CARDS + 1];
            cards[0] = 0;
        }

        /// <summary>
        /// Construct a hand from the given hand (copy constructor).
        /// </summary>
        public Hand(Hand h)
        {
            cards = new int[MAX_CARDS + 1];

            // Only the occupied positions are copied.
            cards[0] = h.size();
            for (int i = 1; i <= cards[0]; i++)
            {
                cards[i] = h.cards[i];
            }
        }

        public void clear()
        {
            cards[0] = 0;
        }

        public int size()
        {
            return cards[0];
        }

        /// <summary>
        /// Remove a card from the end of this hand.
        /// </summary>
        public void removeCard()
        {
            // Only lowers the count, with no check, so the hand must not be empty.
            cards[0]--;
        }

        public void makeEmpty()
        {
            cards[0] = 0;
        }

        /// <summary>
        /// Add a card to the end of this hand.
        /// Return TRUE when it worked. FALSE is none got added.
        /// </summary>
        public bool addCard(Card c)
        {
            // A full hand (7 cards) or a null card adds nothing.
            if ((c == null) || (cards[0] == MAX_CARDS))
                return false;
            else
            {
                cards[0]++;
                cards[cards[0]] = c.Index;
                return true;
            }
        }

        /// <summary>
        /// Add a card to the end of this hand.
        /// Return TRUE when it worked. FALSE is none got added.
        /// </summary>
        public bool addCard(int i)
        {
            // The index is stored as given, without validation.
            if (cards[0] == MAX_CARDS)
                return false;
            else
            {
                cards[0]++;
                cards[cards[0]] = i;
                return true;
            }
        }


        /// <summary>
        /// Get the card at position pos (numbering from 1).
        /// </summary>
        public Card getCard(int pos)
        {
            return new Card(cards[pos]);
        }

        /// <summary>
        /// Just integer at the pos
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public int getCardIndex(int pos)
        {
            return cards[pos];
        }

        public int LastCardIndex
        {
            get
            {
                return cards[cards[0]];
            }
        }


        /// <summary>
        /// Set the card at position pos (numbering from 1).
        /// NOTE: you should have already added a filler of size pos.
        /// </summary>
        public void setCard(int pos, Card c)
        {
            // Writing past the count extends the hand. Skipped positions keep whatever they held.
            // A position above 7 throws.
            if (cards[0] < pos)
                cards[0] = pos;

            cards[pos] = c.Index;
        }

        /// <summary>
        /// Set the card at position pos (numbering from 1).
        /// NOTE: you should have already added a filler of size pos.
        /// </summary>
        public void setCard(int pos, int cInd)
        {
            if (cards[0] < pos)
                cards[0] = pos;

            cards[pos] = cInd;
        }

        public int[] CardArray
        {
            get
            {
                // Returns the live array, count slot included, so changes write through.
                return cards;
            }
        }


        /// <summary>
        /// Sort this hand.
        /// </summary>
        public void sort()
        {
            // Insertion sort of positions 1..count by index, that is by suit and then by rank.
            const int low = 1;
            for (int n = cards[0], i = low; i <= n; i++)
            {
                for (int k = i; k > low && cards[k - 1] > cards[k]; k--)
                {
                    int x = cards[k]; cards[k] = cards[k - 1]; cards[k - 1] = x;
                }

            }
        }

        /// <summary>
        /// Tests for object equality.
        /// </summary>
        public bool Equals(Hand h)
        {
            // Needs the same count and the same order, so unsorted hands holding the same cards
            // compare unequal.
            if (h.size() != cards[0])
                return false;

            for (int i = 1; i <= cards[0]; i++)
            {
                if (cards[i] != h.cards[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Return a String representation of a hand.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            
            for (int i = 1; i <= cards[0]; i++)
            {
                ret = ret + " " + getCard(i).ToString();
            }

            return ret.Trim();
        }

        /// <summary>
        /// Return a String representation of a hand excluding undefined cards.
        /// </summary>
        public string flashingString()
        {
            string ret = "";

            for (int i = 1; i <= cards[0]; i++)
            {
                string card = getCard(i).ToString();
                // "??" is the text of an invalid card.
                if (!card.Equals("??"))
                 ret = ret + " " + card;
            }

            return ret.Trim();
        }

        /// <summary>
        /// Check if a card is in the hand...
        /// </summary>
        public bool contains(Card c)
        {
            if (c == null)
                return false;

            for (int i = 1; i <= size(); i++)
            {
                if (getCard(i).Equals(c))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Add all the cards in h to this hand.
        /// </summary>
        public void addHand(Hand h)
        {
            for (int i = 1; i <= h.size(); i++)
            {
                // Cards past MAX_CARDS are dropped without notice.
                addCard(h.getCard(i));
            }
        }

        /// <summary>
        /// Clear the bad cards.
        /// </summary>
        public void clearBadCards()
        {
            // Walks from the end so a removal never shifts an unchecked card into a checked
            // position.
            for (int i = size(); i > 0; i--)
            {
                if (!getCard(i).valid())
                    removeCard(i);
            }
        }

        /// <summary>
        /// Remove the card at the ith position.
        /// </summary>
        public void removeCard(int i)
        {
            for (int j = i; j < size(); j++)
            {
                cards[j] = cards[j + 1];
            }

            // The count never drops below zero here.
            if (cards[0] > 0) cards[0]--;
        }

        /// <summary>
        /// Names a two-card holding with the higher rank first. Pairs get no suffix; otherwise "s"
        /// means suited and "o" offsuit. Example: 9h and Ah give "A9s". Any bad card gives "??".
        /// </summary>
        public static string getCardString(Card c1, Card c2)
        {
            if (!c1.valid() || !c2.valid())
                return "??";

            if (c1.Rank < c2.Rank)
            {
                Card c = c1; c1 = c2; c2 = c;
            }


            if (c1.Rank == c2.Rank)
            {
                return "" + Card.getRankChar(c1.Rank) + Card.getRankChar(c2.Rank);
            }
            else if (c1.Suit == c2.Suit)
            {
                return "" + Card.getRankChar(c1.Rank) + Card.getRankChar(c2.Rank) + "s";
            }
            else
            {
                return "" + Card.getRankChar(c1.Rank) + Card.getRankChar(c2.Rank) + "o";
            }
        }

        public Card LastCard
        {
            get
            {
                return getCard(cards[0]);
            }
        }


        public Card FirstCard
        {
            get
            {
                return getCard(1);
            }
        }

        public Card SecondCard
        {
            get
            {
                return getCard(2);
            }
        }
    }
}

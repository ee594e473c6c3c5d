/*
 * Groups the player positions that fall in one hand category and ranks them against each other. A
 * caller adds indexes into a player list, then calls sort, which orders them strongest first and
 * writes each player's OrderRank. The returned rank lets the next category's sort continue the
 * numbering. The integer constants are the category codes that sort's handType switches on.
 */
using System.Collections.Generic;

namespace com.zalrenix.server.offline
{

    public class GameHands
    {
        /// <summary>
        /// Codes run 0 to 10; sort compares codes 0, 1, 3, 4, 5 and 9 by Sum alone and every other
        /// code by getMainCardsSum first, then Sum.
        /// </summary>
        public const int ROYAL_FLUSH= 0;
        public const int STRAIGHT_FLUSH = 1;
        public const int FOUR_OF_A_KIND = 2;
        public const int FULL_HOUSE = 3;
        public const int FLUSH = 4;
        public const int STRAIGHT = 5;
        public const int THREE_OF_A_KIND = 6;
        public const int TWO_PAIR = 7;
        public const int PAIR = 8;
        public const int HIGH_CARD = 9;
        public const int FOLD = 10;

        /// <summary>
        /// Positions into the player list passed to sort, not player ids; sort reorders this list
        /// in place.
        /// </summary>
        internal List<int> indexes;

        public GameHands()
        {
            indexes = new List<int>();
        }

        public void add(int index)
        {
            indexes.Add(index);
        }

        public int Size
        {
            get
            {
                return indexes.Count;
            }
        }

        /// <summary>
        /// Insertion sort of indexes from strongest to weakest within one category, then assigns
        /// OrderRank starting at rank + 1. Equal players share a rank, and the last rank used is
        /// returned so the next category continues from it. Example: rank 0 and Sums 40, 40, 35
        /// give ranks 1, 1, 2 and return 2.
        /// </summary>
        public int sort(List<PokerPlayer> player, List<ConvertedCard> cardsOnDeck, int handType, int rank)
        {
            // Insertion sort, descending: an entry moves left only while strictly stronger than
            // its neighbour, so equal players keep the order in which they were added.
            int i = 1;
            for (; i < indexes.Count; ++i)
            {
                for (int j = i; j > 0; --j)
                {
                    bool compareBySum;
                    switch(handType)
                    {
                        case ROYAL_FLUSH:
                        case STRAIGHT_FLUSH:
                        case FULL_HOUSE:
                        case FLUSH:
                        case STRAIGHT:
                        case HIGH_CARD:
                            compareBySum = true;
                            break;
                        default:
                            compareBySum = false;
                            break;
                    }

                    if (compareBySum)
                    {
                        if (player[indexes[j]].Sum > player[indexes[j - 1]].Sum)
                        {
                            int temp = indexes[j];
                            indexes[j] = indexes[j - 1];
                            indexes[j - 1] = temp;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        // Main-card sums are compared first, and Sum only breaks a tie between
                        // equal main sums; for PAIR, main sums 10 and 12 put the 12 first whatever
                        // their Sums.
                        if (player[indexes[j]].getMainCardsSum(handType) > player[indexes[j - 1]].getMainCardsSum(handType))
                        {
                            int temp = indexes[j];
                            indexes[j] = indexes[j - 1];
                            indexes[j - 1] = temp;
                        }
                        else if (player[indexes[j]].getMainCardsSum(handType) == player[indexes[j - 1]].getMainCardsSum(handType))
                        {
                            if (player[indexes[j]].Sum > player[indexes[j - 1]].Sum)
                            {
                                int temp = indexes[j];
                                indexes[j] = indexes[j - 1];
                                indexes[j - 1] = temp;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            // Assumes at least one index was added, since an empty list makes indexes[0] throw;
            // the first player gets rank + 1.
            player[indexes[0]].OrderRank = ++rank;
            i = 0;
            // Each neighbour pair gets a new rank when the later player is weaker, else shares the
            // earlier rank, so ranks never skip numbers.
            for (; i < indexes.Count - 1; ++i)
            {
                switch(handType)
                {
                    case ROYAL_FLUSH:
                    case STRAIGHT_FLUSH:
                    case FULL_HOUSE:
                    case FLUSH:
                    case STRAIGHT:
                    case HIGH_CARD:
                        if (player[indexes[i + 1]].Sum < player[indexes[i]].Sum)
                        {
                            player[indexes[i + 1]].OrderRank = ++rank;
                        }
                        else
                        {
                            player[indexes[i + 1]].OrderRank = rank;
                        }
                        continue;
                    default:
                        // Here equal main sums with a lower Sum still separate the players; with
                        // rank 3, main sums 10, 10 and Sums 30, 25, the players get ranks 4 and 5.
                        if (player[indexes[i + 1]].getMainCardsSum(handType) < player[indexes[i]].getMainCardsSum(handType))
                        {
                            player[indexes[i + 1]].OrderRank = ++rank;
                        }
                        else if (player[indexes[i + 1]].Sum < player[indexes[i]].Sum)
                        {
                            player[indexes[i + 1]].OrderRank = ++rank;
                        }
                        else
                        {
                            player[indexes[i + 1]].OrderRank = rank;
                        }
                        continue;
                }
            }
            // Returns the last rank given out, to be passed as rank to the next category's sort.
            return rank;
        }
    }
}

/*
 * Keeps a set of distinct cards in two places at once: the inherited HashSet and a private list
 * that holds their order. Each mutating method below updates both and checks duplicates against
 * the list, while reads go to the list. A shared 52-card template, built once by suit and then
 * rank, is copied for every fresh or shuffled deck, so callers never get the template itself.
 */
namespace com.zalrenix.server.offline.handeval
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using com.zalrenix.server.offline.handeval;

	/// <summary>
	/// CardSet is a set of unique cards. It can be instantiated empty, with an
	/// initial capacity, or as a copy of another set; duplicates are rejected.
	/// </summary>

	public class CardSet : HashSet<Card>
	{
        /// <summary>
        /// Contents live in this list, which keeps insertion order. The methods below keep the
        /// inherited HashSet storage in step with this list.
        /// </summary>
        private List<Card> cards;

        static CardSet()
        {
            madeDeck = new CardSet(52);
            foreach (Card.Suit suit in Enum.GetValues(typeof(Card.Suit)))
            {
                foreach (Card.Rank rank in Enum.GetValues(typeof(Card.Rank)))
                {
                    madeDeck.add(new Card(rank, suit));
                }
            }
        }

        public static CardSet freshDeck()
        {
            return new CardSet(madeDeck);
        }

        public static CardSet shuffledDeck()
        {
            CardSet deck = new CardSet(madeDeck);
            // The copy's own list is what gets passed, so the shared template is not reordered.
            ShuffleDeck.Shuffle(deck.cards, new System.Random());
            return deck;
        }


        public CardSet() {
            cards = new List<Card>();
        }


        /// <summary>
        /// Only the list is presized; the inherited set starts with its default capacity.
        /// </summary>
        public CardSet(int initialCapacity) {
            cards = new List<Card>(initialCapacity);
        }


        /// <summary>
        /// The base set and the new list are both filled from the source's list, so the copy starts
        /// in step with itself and in the same order as the source.
        /// </summary>
        public CardSet(CardSet source) : base(source.cards)
        {
            cards = new List<Card>(source.cards);
        }

        
        /// <summary>
        /// Duplicates are found by a linear scan of the list using Card.Equals. Calling the
        /// inherited Add instead would update only the hash set and leave the card out of the list.
        /// </summary>
        public  virtual bool add(Card c)
        {
            if (cards.Contains(c))
                return false;
            else
            {
                cards.Add(c);
                base.Add(c);
                return true;
            }
        }

        public virtual bool addAll<T1>(ICollection<T1> coll) where T1 : Card
        {
            bool modified = false;
            foreach (Card c in coll)
            {
                // The |= operator does not short-circuit, so every card is tried, and the result
                // is true if at least one of them was new.
                modified |= add(c);
            }
            return modified;
        }

        public virtual void clear()
        {
            cards.Clear();
            base.Clear();
        }

        public virtual bool contains(Card o)
        {
            // This is a linear scan of the list, not a hash lookup.
            return cards.Contains(o);
        }

        public virtual bool containsAll(ICollection<Card> coll)
        {
            // An empty collection yields true.
            foreach (Card c in coll)
            {
                if (!cards.Contains(c))
                {
                    return false;
                }
            }
            return true;
        }

        public override bool Equals(Object that)
        {
            if (!(that is List<Card>) || ((List<Card>)that).Count != cards.Count)
            {
                return false;
            }
            else
            {
                foreach (Card c in cards)
                {
                    if (!((List<Card>)that).Contains(c)) {
                        return false;
                }
            }
                return true;
            }
        }

        /// <summary>
        /// Card hashes are distinct, from 0 to 51, and a sum ignores order, so the same cards in
        /// any order hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int sum = 0;
            foreach (Card c in cards) {
            sum += c.GetHashCode();
               }
            return sum;
        }

        public virtual bool Empty
        {
            get
            {
                return (cards.Count == 0);
            }

        }

		
        /// <summary>
        /// Walks the list in its stored order. A foreach over the CardSet itself uses the inherited
        /// HashSet enumerator instead, whose order may differ.
        /// </summary>
        public virtual IEnumerator<Card> iterator()
        {
            return ((IEnumerable<Card>)cards).GetEnumerator();
        }

        public virtual bool remove(Card o)
        {
            base.Remove(o);
            return cards.Remove(o);
        }

        public virtual bool removeAll(ICollection<Card> coll)
        {
            // All or nothing: if any card in coll is missing, nothing is removed and the result is
            // false. An empty coll returns true.
            if (containsAll(coll))
            {
                foreach (Card c in coll)
                {
                    cards.Remove(c);
                    base.Remove(c);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public virtual bool retainAll(ICollection<Card> coll)
        {
            // Keeps only the cards also in coll and reports whether any were removed.
            int removed = cards.RemoveAll(c => !coll.Contains(c));
            // This keeps the base set matching the trimmed list.
            base.IntersectWith(coll);
            return removed > 0;
        }

        public virtual void shuffle()
        {
            // Only the list is passed, because order lives there; the hash set has none.
            ShuffleDeck.Shuffle(cards, new System.Random());
        }

        public virtual int size()
        {
            return cards.Count;
        }

        public virtual object[] toArray()
        {
            return cards.ToArray();
        }

        public virtual Card[] toArray(Card[] a)
        {
            // The argument is replaced, not filled, so the caller gets back a new array built from
            // the list.
            a = cards.ToArray();
            return a;
        }

        public override String ToString()
        {
            return cards.ToString();
        }

	    private static readonly CardSet  madeDeck;

	}
}

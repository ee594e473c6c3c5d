/*
 * Provides a 52-card deck reshuffled per hand. Cards 0 to 4 of the shuffled list are the community
 * cards, and each seat's two hole cards follow them.
 */
using System;
using System.Collections.Generic;
using com.zalrenix.server.offline.meerkat;

namespace com.zalrenix.server.offline
{
    public class RandomDeck : Deck
    {

        private Random random = new Random();

        private List<Card> shuffledDeck = new List<Card>();

        private IList<Card> unshuffledDeck;

        public static DeckFactory createFactory()
        {
            return new DeckFactoryAnonymousInnerClassHelper();
        }

        private class DeckFactoryAnonymousInnerClassHelper : DeckFactory
        {
            public DeckFactoryAnonymousInnerClassHelper()
            {
            }

            public virtual Deck createDeck()
            {
                return new RandomDeck();
            }
        }

        /// <summary>
        /// Builds the ordered cards 0 to 51 once as a read-only template; nextGame copies that
        /// template before every shuffle, so each deal starts from a full, ordered deck.
        /// </summary>
        public RandomDeck()
        {
            List<Card> shuffledDeck = new List<Card>();
            for (int i = 0; i < 52; i++)
            {
                shuffledDeck.Add(new Card(i));
            }
            this.unshuffledDeck = shuffledDeck.AsReadOnly();
            nextGame();
        }

        public virtual Card getCommunityCard(int communityCardNumber)
        {
            if (communityCardNumber < 0 || communityCardNumber > 4)
            {
                throw new System.NotSupportedException("communitycardnumber not in rang 0-4");
            }
            return shuffledDeck[communityCardNumber];
        }

        public virtual Hand getPlayerCards(int seat)
        {
            Hand hand = new Hand();
            int communityCardsCount = 5;
            // Seat s gets positions 5+2s and 6+2s, for example seat 3 gets 11 and 12, so valid
            // seats run from 0 to 22.
            hand.addCard(shuffledDeck[seat * 2 + communityCardsCount]);
            hand.addCard(shuffledDeck[seat * 2 + communityCardsCount + 1]);
            return hand;
        }

        public virtual void nextGame()
        {
            shuffledDeck = new List<Card>(unshuffledDeck);
            ShuffleDeck.Shuffle(shuffledDeck, new Random());
        }
    }


}

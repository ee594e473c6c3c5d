/*
 * Ranks 5-, 6- or 7-card Hands by turning each card's Rank and Suit into an index with
 * PartialStageFastEval.encode, running the eval method for that card count and mapping its result
 * through the toBrecher method of the same size.
 */
using com.zalrenix.server.offline.meerkat;

namespace com.zalrenix.server.offline
{
    public class HandEvalImpl : HandEval
    {
        private int cardToKlaatuIndex(Card card)
        {
            return PartialStageFastEval.encode(card.Rank, card.Suit);
        }


        /// <summary>
        /// Dispatches on hand size; any size other than 5, 6 or 7 returns -1 instead of a rank.
        /// </summary>
        public int rankHand(Hand hand)
        {
            switch (hand.size())
            {
                default:
                    return -1; //won't happen;

                case 5:
                    return rankHand5(hand);

                case 6:
                    return rankHand6(hand);

                case 7:
                    return rankHand7(hand);
            }
        }

        public int rankHand5(Hand hand)
        {
            // Cards are read from positions 1 to 5, so Hand positions start at 1 here; rankHand6
            // and rankHand7 extend the same pattern to 6 and 7 cards.
            return PartialStageFastEval.toBrecher5(PartialStageFastEval.eval5(cardToKlaatuIndex(hand.getCard(1)), cardToKlaatuIndex(hand.getCard(2)), cardToKlaatuIndex(hand.getCard(3)), cardToKlaatuIndex(hand.getCard(4)), cardToKlaatuIndex(hand.getCard(5))));
        }

        public int rankHand6(Hand hand)
        {
            return PartialStageFastEval.toBrecher6(PartialStageFastEval.eval6(cardToKlaatuIndex(hand.getCard(1)), cardToKlaatuIndex(hand.getCard(2)), cardToKlaatuIndex(hand.getCard(3)), cardToKlaatuIndex(hand.getCard(4)), cardToKlaatuIndex(hand.getCard(5)), cardToKlaatuIndex(hand.getCard(6))));
        }

        public int rankHand7(Hand hand)
        {
            return PartialStageFastEval.toBrecher7(PartialStageFastEval.eval7(cardToKlaatuIndex(hand.getCard(1)), cardToKlaatuIndex(hand.getCard(2)), cardToKlaatuIndex(hand.getCard(3)), cardToKlaatuIndex(hand.getCard(4)), cardToKlaatuIndex(hand.getCard(5)), cardToKlaatuIndex(hand.getCard(6)), cardToKlaatuIndex(hand.getCard(7))));
        }
    }
}

/*
 * Copies card rank and suit pairs into ConvertedCard objects, one card at a time, from a list, or
 * from a range of a Hand's card array.
 */
using System.Collections.Generic;
using com.zalrenix.server.offline.meerkat;

namespace com.zalrenix.server.offline
{
	public class CardUtils
	{
		public static ConvertedCard ConvertCard(Card card)
		{
		    return new ConvertedCard(card.Rank, card.Suit);
		}
		
		public static List<ConvertedCard> ConvertCard(Hand hand)
		{
		    List<ConvertedCard> convertedCards = new List<ConvertedCard>();
		    // Reads Hand positions 1 through CardArray.Length - 3 and adds 2 to each rank, unlike
		    // the other overloads; a nine-slot array yields positions 1 to 6.
		    int length = hand.CardArray.Length - 2;
		    int i = 1;

		    for (; i < length; ++i)
		    {
		        Card card = hand.getCard(i);
		        convertedCards.Add(new ConvertedCard(card.Rank + 2, card.Suit));
		    }

		    return convertedCards;
		}

	    public static List<ConvertedCard> ConvertCard(List<Card> cards)
	    {
	        List<ConvertedCard> convertedCards = new List<ConvertedCard>();
	        int length = cards.Count;
	        for (int i = 0; i < length; i++)
	        {
	            Card card = cards[i];
	            convertedCards.Add(new ConvertedCard(card.Rank, card.Suit));
	        }
	        return convertedCards;
	    }
	}
}

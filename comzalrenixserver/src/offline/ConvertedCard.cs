/*
 * Plain holder for one card's value and suit as integers, filled once by the constructor.
 */
namespace com.zalrenix.server.offline
{

    public class ConvertedCard
    {
        public  int cardValue;
        public  int cardSuit;
        public ConvertedCard(int cardValue, int cardSuit)
        {
            this.cardValue = cardValue;
            this.cardSuit = cardSuit;
        }
    }

}

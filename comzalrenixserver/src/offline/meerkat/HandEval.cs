/*
 * Ranks a Hand as an int, with separate methods for five, six and seven cards.
 */
namespace com.zalrenix.server.offline.meerkat
{
    public interface HandEval
    {
        int  rankHand(Hand hand);
        int  rankHand5(Hand hand);
        int  rankHand6(Hand hand);
        int  rankHand7(Hand hand);
    }
}

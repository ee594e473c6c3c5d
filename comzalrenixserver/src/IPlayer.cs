/*
 * Contract for a card player: hand sums, whether an ace counts as one, and result computation
 * against an Offline game.
 */
using com.zalrenix.server.offline;

public interface IPlayer
{
    int getMainCardsSum(int handType);
    int Sum
    {
        get;
    }
    bool AceIsOne
    {
        get; set;
    }

    void computeResult(Offline game, int playerIndex);
}

/*
 * Creates 11 empty GameHands groups, indexed 0 to 10 like the GameHands category codes.
 */
namespace com.zalrenix.server.offline
{
    public class Offline
    {
        public GameHands[] pokerHands;

        public Offline()
        {
            pokerHands = new GameHands[11];
            for(int i = 0; i<11; i++)
            {
                pokerHands[i] = new GameHands();
            }
        }

    }
}

/*
 * Combines ICasino and IPoker with placing hole cards by direction and community cards by number.
 */
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.poker {

    public interface IDealer : ICasino, IPoker {

        void placeHoleCard(int direction);

        void placeCommunityCard(int cardNum);
    }
}

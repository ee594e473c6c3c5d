/*
 * A game observer that also takes its two hole cards and seat and exposes its chosen Action.
 */
using System;

namespace com.zalrenix.server.offline.meerkat
{
    public interface Player: GameObserver
    {
        void    holeCards(Card card1, Card card2, int seat);
        Action  Action { get; }
    }
}

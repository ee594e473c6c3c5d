using System;
using com.zalrenix.server.client;


namespace com.zalrenix.server.offline.meerkat
{
    /// <summary>
    /// The engine calls these to report table events. Every method except winEvent and
    /// gameStateChanged receives the client listener its response goes to, so those two have no
    /// listener to send through.
    /// </summary>
    public interface GameObserver
    {
          /**
               *Method prototype to denote Game action event.
               *
               *@param seatNumber The seat number of the player who has performed an action
               *@param action Type of Action.
               */
        void actionEvent(int seatNumber, Action action,GameClientOffline.RecieveServerResponse clientListner);

        /**
               *Method prototype to denote change of game stage.
               */
        void stageEvent(int seatNumber, GameClientOffline.RecieveServerResponse clientListner);

        /**
               *Method prototype to denote game showdown.
               *
               *@param seatNumber Seat number of player.
               *@param card1 card Object
               *@param card2 card Object
               */
        void showdownEvent(int seatNumber, Card card1, Card card2, GameClientOffline.RecieveServerResponse clientListner);

        /**
               *Method prototype to denote start of game.
               *
               *@param gameInfo gameInfo object.
               */
        void gameStartEvent(GameInfo gameInfo, GameClientOffline.RecieveServerResponse clientListner);

        /**
               * Method prototype to send hole card start of game.
               */
        void dealHoleCardsEvent(GameClientOffline.RecieveServerResponse clientListner);

        /**
               *Method prototype to denote end of game.
               */
        void gameOverEvent(GameClientOffline.RecieveServerResponse clientListner);

        /**
               *Method prototype to denote end of game round.
               *
               * @param seatNumber Seat number of a player.
               * @param amount Amount of money won by player(seatNumber).
               * @param handName Name of the best possible hand of the player.
               */
        void winEvent(int seatNumber, double amount, String handName);

        /// <summary>
        /// This method takes no arguments. An implementation must read the new state from
        /// elsewhere, such as a GameInfo kept from gameStartEvent.
        /// </summary>
        void gameStateChanged();
    }
}

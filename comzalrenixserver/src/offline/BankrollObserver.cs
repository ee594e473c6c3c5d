/*
 * Reports whether a player's bankroll, read through UtilPS.getPlayerData, can cover a requested
 * amount.
 */
using com.zalrenix.server.offline;
using com.zalrenix.server.util;

namespace com.zalrenix.server.offline
{
    public class BankrollObserver
    {
        /// <summary>
        /// Equality counts as enough: a bankroll of 50 covers an amount of 50 but not 50.01.
        /// </summary>
        public static bool isSufficientBalance(IUser user, double amount)
        {
            double amount1 = UtilPS.getPlayerData(user).Bankroll;
            // A negative bankroll never suffices.
            if (amount1 >= 0)
                return amount <= amount1;

            return false;

        }
    }
}

/*
 * Carries what PrivateTableStakesScreen.updateUI needs: bankroll, stake tiers, offline flag and
 * player level, and its Id equals the screen's ID. The screen's default-tier search expects
 * stakesList ordered by rising buyInMin.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DalreTro.UI
{
    public struct PrivateTableStakesScreenInfo : UIInfo
    {
        public double bankroll;
        public IList<PrivateTableChipsStakes> stakesList;
        public bool isOffline;
        public int level;

        public PrivateTableStakesScreenInfo(double bankroll, IList<PrivateTableChipsStakes> stakesList, bool isOffline, int level)
        {
            this.bankroll = bankroll;
            this.stakesList = stakesList;
            this.isOffline = isOffline;
            this.level = level;
        }

        /// <summary>
        /// An index outside 0 to Count − 1 returns PrivateTableChipsStakes.NULL instead of
        /// throwing.
        /// </summary>
        public PrivateTableChipsStakes getStakes(int index)
        {
            if (index >= 0 && index < stakesList.Count)
            {
                return stakesList[index];
            }

            return PrivateTableChipsStakes.NULL;
        }

        public string Id
        {
            get
            {
                return PrivateTableStakesScreen.ID;
            }
        }


    }
}

/*
 * Carries what StakesScreen.updateUI needs to set its labels and sliders: the bankroll, the stakes
 * rows, the offline flag and the player level. It also carries a mode and game type, which the
 * screen copies unchanged into StakesSelectionEvent.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DalreTro.UI
{
    public struct StakesScreenInfo : UIInfo
    {
        public double bankroll;
        /// <summary>
        /// The stakes slider positions are indices into this list, and it needs at least one row
        /// because updateUI indexes it directly.
        /// </summary>
        public IList<ChipsStakes> stakesList;
        public bool isOffline;
        /// <summary>
        /// Below 5, the screen starts on row 0 with a buy-in multiple of 20.
        /// </summary>
        public int level;
        public MODE_TYPE type;
        public string gameType;

        /// <summary>
        /// type is always set to normal_holdem, because the constructor takes no mode argument.
        /// </summary>
        public StakesScreenInfo(double bankroll, IList<ChipsStakes> stakesList, bool isOffline, int level, string gameType = "")
        {
            this.bankroll = bankroll;
            this.stakesList = stakesList;
            this.isOffline = isOffline;
            this.level = level;
            this.type = MODE_TYPE.normal_holdem;
            this.gameType = gameType;
        }

        /// <summary>
        /// Out-of-range indices give ChipsStakes.NULL instead of throwing.
        /// </summary>
        public ChipsStakes getStakes(int index)
        {
            // A null stakesList throws here instead of giving NULL.
            if (index >= 0 && index < stakesList.Count)
            {
                return stakesList[index];
            }

            return ChipsStakes.NULL;
        }

        public string Id
        {
            get
            {
                return StakesScreen.ID;
            }
        }


    }
}

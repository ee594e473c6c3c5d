/*
 * Lifetime statistics shown on the profile screen. winningPercentage is displayed rounded to two
 * decimals with a percent sign, and the two double amounts are formatted with
 * MoneyFormat.toMillionFormat.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct PlayerStats
    {
        public int totalHandsPlayed, totalHandsWon;
        public int totalDonHandsPlayed, totalSitNGoHandsPlayed, totalSitNGoHandsWon;
        public float winningPercentage;
        public double maxChipsWon, lifeTimeEarnings;

        /// <summary>
        /// Parameter order differs from field order: hands played and won come first, then
        /// percentage and the two chip amounts, and last the Don and Sit-n-Go counters, so
        /// positional callers must follow this sequence.
        /// </summary>
        public PlayerStats(int totalHandsPlayed, int totalHandsWon, float winningPercentage, double maxChipsWon, double lifeTimeEarnings, int totalDonHandsPlayed, int totalSitNGoHandsPlayed, int totalSitNGoHandsWon)
        {
            this.totalHandsPlayed = totalHandsPlayed;
            this.totalHandsWon = totalHandsWon;
            this.winningPercentage = winningPercentage;
            this.maxChipsWon = maxChipsWon;
            this.lifeTimeEarnings = lifeTimeEarnings;
            this.totalDonHandsPlayed = totalDonHandsPlayed;
            this.totalSitNGoHandsPlayed = totalSitNGoHandsPlayed;
            this.totalSitNGoHandsWon = totalSitNGoHandsWon;
        }
    }
}

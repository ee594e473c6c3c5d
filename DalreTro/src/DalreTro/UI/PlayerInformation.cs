/*
 * Player details for the full profile screen; xp and maxXp feed the progress bar and bankroll is
 * formatted through Utils.GetFormatedNumber. Its constructor takes level before xp, unlike
 * MiniProfileInfo.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct PlayerInformation
    {
        public Sprite displayPic;
        public string name;
        public string levelName;
        public int level;
        public float xp, maxXp;
        public double bankroll;

        public PlayerInformation(Sprite displayPic, string name, string levelName, int level, float xp, float maxXp, double bankroll)
        {
            this.displayPic = displayPic;
            this.name = name;
            this.levelName = levelName;
            this.level = level;
            this.xp = xp;
            this.maxXp = maxXp;
            this.bankroll = bankroll;
        }
    }
}

/*
 * Holds the values MiniProfile.updateProfileInfo draws. xp and maxXp are floats, so the XP bar's
 * remainder and division are done in floating point, not integer division.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct MiniProfileInfo
    {
        public Sprite displayPic;
        public string name;
        public string levelName;
        public float xp, maxXp;
        public int level;

        public MiniProfileInfo(Sprite displayPic, string name, string levelName, float xp, float maxXp, int level)
        {
            this.displayPic = displayPic;
            this.name = name;
            this.levelName = levelName;
            this.xp = xp;
            this.maxXp = maxXp;
            this.level = level;
        }
    }
}

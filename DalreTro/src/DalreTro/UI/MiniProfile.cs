/*
 * Fills a compact profile card (picture, name, level name, level number and XP bar) from a
 * MiniProfileInfo in a single call.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro.UI;

namespace DalreTro.UI
{
    public class MiniProfile : MonoBehaviour
    {
        public Image displayPic;
        public Text name;
        public Text levelName;
        public Text level;
        public Slider xpBar;

        public MiniProfile()
        {

        }

        public void updateProfileInfo(MiniProfileInfo info)
        {
            displayPic.overrideSprite = info.displayPic;
            name.text = info.name;
            levelName.text = info.levelName;
            level.text = info.level.ToString();
            xpBar.minValue = 0;
            xpBar.maxValue = 1;
            // The bar shows progress inside the current level: xp 350 with maxXp 100 gives 50 /
            // 100 = 0.5.
            xpBar.value = (info.xp % info.maxXp) / (info.maxXp);
        }
    }
}

/*
 * Bundles the vibration, sound and music on/off states; unlike the other info structs here it has
 * no Id.
 */
using DalreTro.UI;

namespace DalreTro.UI
{
    public struct CheckBoxInfo
    {
        public bool isVibrateOn, isSoundOn, isMusicOn;

        public CheckBoxInfo(bool isVibrateOn, bool isSoundOn, bool isMusicOn)
        {
            this.isVibrateOn = isVibrateOn;
            this.isSoundOn = isSoundOn;
            this.isMusicOn = isMusicOn;
        }
    }
}

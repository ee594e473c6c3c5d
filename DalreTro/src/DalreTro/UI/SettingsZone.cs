/*
 * Draws the settings screen's contents from a SettingInfo: picture or placeholder, name, login
 * label and the three toggles. It also mutes or unmutes the main-screen music to match the music
 * toggle, so the audio follows the stored setting whenever the screen is refreshed.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro;

namespace DalreTro.UI
{
    public class SettingsZone : MonoBehaviour
    {
        public const string IS_MUSIC_PLAYING = "is music playing";
        public const int MUSIC_PLAYING = 0;
        public const int MUSIC_NOT_PLAYING = 1;

        public const string IS_SOUND_PLAYING = "is sound playing";
        public const int SOUND_PLAYING = 2;
        public const int SOUND_NOT_PLAYING = 3;

        public Image dp;
        public Image noDP;
        public Text name;
        public Text login;
        public Toggle sound;
        public Toggle vibrate;
        public Toggle music;

        public AudioSource mainScreenSound;

        public void UpdateUI(UIInfo info)
        {
            if (info is SettingInfo)
            {
                SettingInfo si = (SettingInfo)info;
                // A null picture hides the image and shows the placeholder; otherwise the reverse,
                // and the sprite is assigned.
                if (si.dp == null)
                {
                    noDP.gameObject.SetActive(true);
                    dp.gameObject.SetActive(false);
                }
                else
                {
                    noDP.gameObject.SetActive(false);
                    dp.gameObject.SetActive(true);
                    dp.overrideSprite = si.dp;
                }
                if (si.Id != null)
                {
                    name.text = si.name;
                }
                if (si.isLogin)
                {
                    login.text = "LOGOUT";
                }
                else
                {
                    login.text = "LOGIN";
                }
                sound.isOn = si.info.isSoundOn;
                music.isOn = si.info.isMusicOn;
                // Read after music.isOn is set, so the mute always matches the value just applied.
                mainScreenSound.mute = !music.isOn;
                vibrate.isOn = si.info.isVibrateOn;
            }
        }
    }
}

/*
 * Runs the settings popup, where each setting is drawn by two objects, a check mark when on and a
 * background when off. updateUI copies the states from SettingsInfo into local flags and draws
 * them; each click flips its flag, redraws, and raises a SettingsEvent naming the setting.
 * Enabling brings the popup to the front with a punch-scale; hiding sends it to the back.
 */
using UnityEngine;
using UnityEngine.UI;


namespace DalreTro.UI
{
    public class SettingsPopupManager : MonoBehaviour, UIComponent
    {
        public const string ID = "settings popup manager";

        public Text fbText;

        /// <summary>
        /// For each pair exactly one object is active: the check when the setting is on, the
        /// background when it is off.
        /// </summary>
        public GameObject soundBG, soundChck;
        public GameObject musicBG, musicChck;
        public GameObject vibrateBG, vibrateChck;
        public GameObject panel;

        UIRoot uiRoot;

        /// <summary>
        /// Local copies of the settings; clicks flip them, and only updateUI overwrites them from
        /// outside.
        /// </summary>
        bool isSound, isMusic, isVibrate;

        void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }
        void OnEnable()
        {
            transform.SetAsLastSibling();
            iTween.PunchScale(panel, iTween.Hash("x", 0.1F, "y", 0.1F, "time", 0.6f));
        }

        public void onWindowFocusGain(bool focus)
        {

        }

        public void updateUI(UIInfo uiInfo)
        {
            // Any other UIInfo type leaves the popup unchanged.
            if(uiInfo is SettingsInfo)
            {
                SettingsInfo info = (SettingsInfo)uiInfo;

                isSound = info.isSoundOn;
                isMusic = info.isMusicOn;
                isVibrate = info.isVibrateOn;

                if (isSound)
                {
                    soundChck.SetActive(true);
                    soundBG.SetActive(false);
                }
                else
                {
                    soundChck.SetActive(false);
                    soundBG.SetActive(true);
                }

                if (isMusic)
                {
                    musicChck.SetActive(true);
                    musicBG.SetActive(false);
                }
                else
                {
                    musicChck.SetActive(false);
                    musicBG.SetActive(true);
                }

                if (isVibrate)
                {
                    vibrateChck.SetActive(true);
                    vibrateBG.SetActive(false);
                }
                else
                {
                    vibrateChck.SetActive(false);
                    vibrateBG.SetActive(true);
                }

                // The Facebook button reads Logout when logged in and Login otherwise.
                if (info.isLogin)
                {
                    fbText.text = "Logout";
                }
                else
                {
                    fbText.text = "Login";
                }
            }
        }

        public void showUI(UIInfo uiInfo)
        {
            updateUI(uiInfo);
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
            // Besides deactivating, moves the popup behind its siblings.
            transform.SetAsFirstSibling();
        }

        public string Id
        {
            get
            {
                return ID;
            }
        }

        public void onClickFB()
        {
            uiRoot.invokeEventListener(new SettingsEvent("on click fb"));
        }

        public void onClickMusic()
        {
            // The flag is flipped before redrawing, so the check mark shows the new state. The
            // event carries no value, so a listener must flip its own copy; the two agree only
            // while both start from the same updateUI.
            isMusic = !isMusic;
            if (isMusic)
            {
                musicChck.SetActive(true);
                musicBG.SetActive(false);
            }
            else
            {
                musicChck.SetActive(false);
                musicBG.SetActive(true);
            }

            uiRoot.invokeEventListener(new SettingsEvent("music"));
        }

        public void onClickSound()
        {
            // Same flip, redraw and notify sequence as music.
            isSound = !isSound;
            if (isSound)
            {
                soundChck.SetActive(true);
                soundBG.SetActive(false);
            }
            else
            {
                soundChck.SetActive(false);
                soundBG.SetActive(true);
            }

            uiRoot.invokeEventListener(new SettingsEvent("sound"));
        }

        public void onClickVibrate()
        {
            // Same flip, redraw and notify sequence as music.
            isVibrate = !isVibrate;
            if (isVibrate)
            {
                vibrateChck.SetActive(true);
                vibrateBG.SetActive(false);
            }
            else
            {
                vibrateChck.SetActive(false);
                vibrateBG.SetActive(true);
            }

            uiRoot.invokeEventListener(new SettingsEvent("vibrate"));
        }

        public void onClickBack()
        {
            uiRoot.invokeEventListener(new SettingsEvent("back_btn"));
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            // Shrinks the pressed button to 90% over half a second; the up handler restores full
            // scale.
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }

        public void DoNothing()
        {

        }
    }
}

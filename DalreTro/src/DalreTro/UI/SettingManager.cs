/*
 * Drives the full settings screen: SettingsZone draws the contents, and this component turns
 * toggle changes and button presses into SettingEvents on the parent UIRoot. Toggle listeners
 * exist only while the component is enabled. The hand-ranking panel opens and closes locally
 * without raising any event.
 */
using DalreTro.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class SettingManager : MonoBehaviour, UIComponent
    {
        public const string ID = "settings screen";

        public SettingsZone zone;
        public Toggle sound;
        public Toggle vibrate;
        public Toggle music;
        public GameObject handRanking;

        UIRoot root;

        void Awake()
        {
            root = GetComponentInParent<UIRoot>();
        }

        public void onWindowFocusGain(bool focus)
        {

        }

        void OnEnable()
        {
            // Listeners are added on every enable and cleared on every disable, so they never pile
            // up across cycles.
            sound.onValueChanged.AddListener((arg0) => { OnSoundToggleChange(arg0); });
            vibrate.onValueChanged.AddListener((arg0) => { OnVibrateToggleChange(arg0); });
            music.onValueChanged.AddListener((arg0) => { OnMusicToggleChange(arg0); });
        }

        void OnDisable()
        {
            // RemoveAllListeners clears only listeners added from script, not ones set in the
            // Inspector.
            sound.onValueChanged.RemoveAllListeners();
            vibrate.onValueChanged.RemoveAllListeners();
            music.onValueChanged.RemoveAllListeners();
        }

        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is SettingInfo)
            {
                // Delegates drawing to SettingsZone, which sets the toggles' isOn; in Unity a
                // changed isOn fires onValueChanged.
                zone.UpdateUI(uiInfo);
            }
        }

        public void showUI(UIInfo uiInfo)
        {
            // Updating before activation means, while the object is inactive, the listeners from
            // OnEnable are absent, so toggle changes made by the update raise no SettingEvent
            // through them.
            updateUI(uiInfo);
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }

        public void SetCheckBoxInfo(CheckBoxInfo info)
        {

        }

        public string Id
        {
            get
            {
                return ID;
            }
        }

        public void OnSoundToggleChange(bool isOn)
        {
            // The new isOn value is dropped; the event says only which toggle changed.
            root.invokeEventListener(new SettingEvent(BUTTON_CLICK_EVENT.sound));
        }

        public void OnVibrateToggleChange(bool isOn)
        {
            root.invokeEventListener(new SettingEvent(BUTTON_CLICK_EVENT.vibrate));
        }

        public void OnMusicToggleChange(bool isOn)
        {
            Debug.Log("event 2");
            root.invokeEventListener(new SettingEvent(BUTTON_CLICK_EVENT.music));
        }

        public void OnClickLogout()
        {
            root.invokeEventListener(new SettingEvent(BUTTON_CLICK_EVENT.logout));
        }

        public void OnClickHandRanking()
        {
            handRanking.SetActive(true);
        }

        public void OnClickCrossButton()
        {
            handRanking.SetActive(false);
        }

        public void OnClickHowToPlayPoker()
        {
            root.invokeEventListener(new SettingEvent(BUTTON_CLICK_EVENT.how_to_play));
        }

        public void OnClickBack()
        {
            // The event is raised first, then the screen deactivates itself, which also removes
            // the toggle listeners.
            root.invokeEventListener(new SettingEvent(BUTTON_CLICK_EVENT.back));
            gameObject.SetActive(false);
        }

        public void OnClickInGameHelp()
        {
            root.invokeEventListener(new SettingEvent(BUTTON_CLICK_EVENT.in_game_help));
        }
    }
}

/*
 * Shows a level-up popup whose level text and XP slider are filled from a LevelUpPopupInfo and
 * then animated with iTween. showUI passes the info to updateUI, which sets the level and starting
 * fill and then starts the tween. The tween calls updateSliderValue each frame, and when a level
 * boundary is crossed OnComplete starts a second tween that drives updateRemainingSliderValue
 * against the new level's maximum. The info is kept in a field so these callbacks can read it.
 */
using UnityEngine;
using DalreTro.UI;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class LevelUpPopup : MonoBehaviour, UIComponent
    {
        public const string ID = "level up popup id";
        private UIRoot uiRoot;
        public Text level;
        public Slider slider;

        private LevelUpPopupInfo info;

        private void Awake()
        {
      
            // Looked up from the parents, so the popup must sit under a UIRoot for
            // onClickWatchVideo to reach a listener.
            uiRoot = GetComponentInParent<UIRoot>();
           
        }

        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is LevelUpPopupInfo)
            {
                
                this.info = (LevelUpPopupInfo)uiInfo;
                this.level.text = "" + info.level;

              
                slider.minValue = 0;
                slider.maxValue = 1;
                // Fill is the fraction of the current level, e.g. oldXP 150 with oldMaxXP 200
                // gives (150 % 200) / 200 = 0.75.
                slider.value = (info.oldXP % info.oldMaxXP) / info.oldMaxXP;

                startAnimation();

            }
        }

        private void startAnimation()
        {
            // Either test means the new XP is not further along the same bar: e.g. oldXP 150,
            // oldMaxXP 200, newXP 50 takes this branch, fills to the top, then OnComplete runs 0
            // to 50 on the new scale.
            if(info.newXP > info.oldMaxXP || info.newXP < info.oldXP)
            {
                // Only this tween names an onComplete callback, so the second phase runs only
                // after a level crossing.
                iTween.ValueTo(gameObject, iTween.Hash("from", info.oldXP, "to", info.oldMaxXP, "time", 1f, "easeType", iTween.EaseType.linear,
                    "onUpdate", "updateSliderValue",
                    "onComplete", "OnComplete"));
                
            }
            else
            {
                iTween.ValueTo(gameObject, iTween.Hash("time", 1f, "from", info.oldXP, "to", info.newXP, "easeType", iTween.EaseType.linear,
                    "onUpdate", "updateSliderValue"));
            }
        }

        private void updateSliderValue(float value)
        {
            slider.minValue = 0;
            slider.maxValue = 1;
            // When value reaches oldMaxXP the modulo wraps to 0, so the bar ends empty, matching
            // the start of the second phase.
            slider.value = (value % info.oldMaxXP) / info.oldMaxXP;
        }

        private void OnComplete()
        {
            iTween.ValueTo(gameObject, iTween.Hash("time", 1f, "from", 0, "to", info.newXP, "easeType", iTween.EaseType.linear,
                    "onUpdate", "updateRemainingSliderValue"));
        }

        private void updateRemainingSliderValue(float value)
        {
            slider.minValue = 0;
            slider.maxValue = 1;
            // Uses newMaxXP because this phase shows progress inside the new level.
            slider.value = (value % info.newMaxXP) / info.newMaxXP;
        }

        public void showUI(UIInfo uiInfo)
        {
            updateUI(uiInfo);
            gameObject.SetActive(true);
            // Moves the popup to the end of its parent's children so it draws over its siblings.
            transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }

        public void onWindowFocusGain(bool focus)
        {
            
        }

        public void onClickWatchVideo()
        {
            uiRoot.invokeEventListener(new LevelUpPopupEvent("on click watch video level up popup"));
        }

        public void onClickCool()
        {
            close();
        }

        public void close()
        {
            gameObject.SetActive(false);
        }

        public string Id
        {
            get { return ID; }
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
    }

    public struct LevelUpPopupInfo : UIInfo
    {
        public int level;
        public float oldXP;
        public float oldMaxXP;
        public float newXP;
        public float newMaxXP;

        public LevelUpPopupInfo(int level, float oldXP, float oldMaxXP, float newXP, float newMaxXP)
        {
            this.level = level;
            this.oldXP = oldXP;
            this.newXP = newXP;
            this.oldMaxXP = oldMaxXP;
            this.newMaxXP = newMaxXP;
        }

        public string Id
        {
            // Same text as LevelUpPopup.ID.
            get { return "level up popup id"; }
        }
    }

    public struct LevelUpPopupEvent : UIEvent
    {
        public const string ON_CLICK_WATCH_VIDEO = "on click watch video level up popup";
        public string eventID;
        public LevelUpPopupEvent(string eventID)
        {
            this.eventID = eventID;
        }
        public string Id
        {
            get { return eventID; }
        }
    }
}

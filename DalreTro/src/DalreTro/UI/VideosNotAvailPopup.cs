/*
 * Popup telling the player that no videos are available. It takes no data, so updateUI is empty
 * and showUI only activates it and brings it to the front. OK and close both just deactivate it
 * without raising an event.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class VideosNotAvailPopup : MonoBehaviour, UIComponent
    {
        public const string ID = "videos not available popup";
        private UIRoot uiRoot;

        private void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }

        public void updateUI(UIInfo uiInfo)
        {

        }

        public void showUI(UIInfo uiInfo)
        {
            this.gameObject.SetActive(true);
            this.transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            this.gameObject.SetActive(false);
        }

        public void onWindowFocusGain(bool focus)
        {
            
        }

        public string Id { get { return ID; } }

        public void OnClickOK()
        {
            this.gameObject.SetActive(false);
        }

        public void close()
        {
            // Routes through OnClickOK, so both ways of dismissing hide the popup identically.
            OnClickOK();
        }

        public void buttonClickDownAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", .9f, "y", .9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
    }
}

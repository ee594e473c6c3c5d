/*
 * Tells the player that time has run out and offers to play again. showUI activates the popup and
 * brings it to the front; the info is not read. OnClickPlayAgain raises a TimeOverPopupEvent
 * through the UIRoot cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class TimeOverPopup : MonoBehaviour,UIComponent
    {
        public const string ID = "time over popup";

        private UIRoot root;

        private void Awake()
        {
            this.root = this.GetComponentInParent<UIRoot>();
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
        public void onWindowFocusGain(bool focus){}

        public string Id
        {
            get
            {
                return ID;
            }
        }

        /// <summary>
        /// Sends the event but does not close the popup. Close must be called separately if the
        /// popup should go away.
        /// </summary>
        public void OnClickPlayAgain()
        {
            this.root.invokeEventListener(new TimeOverPopupEvent("time over play again"));
        }

        /// <summary>
        /// Only deactivates the popup. No event is raised.
        /// </summary>
        public void Close()
        {
            this.gameObject.SetActive(false);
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
}

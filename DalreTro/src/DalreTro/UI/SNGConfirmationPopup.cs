/*
 * Asks the player to confirm before starting a sit-and-go private table. Confirming raises a
 * CreatePrivateTablePopupEvent through the UIRoot found in Awake. Going back just hides the popup.
 */
using UnityEngine;
using DalreTro.UI;

namespace DalreTro.UI
{
    public class SNGConfirmationPopup : MonoBehaviour,UIComponent
    {
        public const string ID = "sng confirmation popup";

        private UIRoot uiRoot;

        private void Awake()
        {
            this.uiRoot = this.GetComponentInParent<UIRoot>();
        }
        /// <summary>
        /// Left empty, so showUI displays the same fixed content whatever info is passed.
        /// </summary>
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

        public void close()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// This raises the create-private-table event type, not an event of its own. It also leaves
        /// the popup open, so hiding it is up to whoever handles the event.
        /// </summary>
        public void onClickPlay()
        {
            this.uiRoot.invokeEventListener(new CreatePrivateTablePopupEvent("create private table on click play after confirmation"));
        }

        /// <summary>
        /// Closes the popup without sending any event.
        /// </summary>
        public void onClickBack()
        {
            close();
        }

        public void buttonClickDownAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }
        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }

        public string Id
        {
            get
            {
                return ID;
            }
        }
    }
}

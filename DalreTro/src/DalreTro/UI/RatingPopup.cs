/*
 * Rating prompt that reports the player's choice to the parent UIRoot and then hides itself. Rate
 * opens an app store page before raising its event; Later only raises its event.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class RatingPopup : MonoBehaviour
    {
        private UIRoot uiRoot;

        private void Awake()
        {
            // Cached in Awake, so the popup must sit under a UIRoot before either click handler
            // runs.
            uiRoot = GetComponentInParent<UIRoot>();
        }

        public void OnClickRateUS()
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
            uiRoot.invokeEventListener(new RatingPopUpEvent(RatingPopUpEvent.ON_CLICK_RATE_US));
            this.gameObject.SetActive(false);
        }

        public void OnClickLater()
        {
            uiRoot.invokeEventListener(new RatingPopUpEvent(RatingPopUpEvent.ON_CLICK_LATER));
            this.gameObject.SetActive(false);
        }

        public void buttonClickDownAnimation(GameObject obj)
        {
            // iTween scales the pressed button to 90% over half a second; the up handler scales it
            // back to full size.
            iTween.ScaleTo(obj, iTween.Hash("x", .9f, "y", .9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
    }
}

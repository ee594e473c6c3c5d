/*
 * Hosts the rejoin offer and takes both content updates and visibility changes through one
 * updateUI entry point. A RejoinScreenInfo is forwarded to the RejoinZone on the same GameObject,
 * while a RejoinScreenVisibilityInfo only activates or deactivates it. Each enable brings it to
 * the front and plays a short punch-scale on its panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class RejoinScreen : MonoBehaviour, UIComponent
    {
        public const string ID = "rejoin screen";

        RejoinZone zone;

        public GameObject panel;

        void OnEnable()
        {
            transform.SetAsLastSibling();
            iTween.PunchScale(panel, iTween.Hash("x", 0.1F, "y", 0.1F, "time", 0.6f));
        }

        public void updateUI(UIInfo uiInfo)
        {
            if(uiInfo is RejoinScreenInfo)
            {
                // Looks up the RejoinZone on this GameObject at each call; if none is attached the
                // call throws a NullReferenceException.
                GetComponent<RejoinZone>().UpdateUI((RejoinScreenInfo)uiInfo);
            }
            else if (uiInfo is RejoinScreenVisibilityInfo)
            {
                RejoinScreenVisibilityInfo info = (RejoinScreenVisibilityInfo)uiInfo;
                gameObject.SetActive(info.isVisible);
            }
        }

        public void onWindowFocusGain(bool focus)
        {

        }

        public void showUI(UIInfo uiInfo)
        {
            // The screen is activated after the update, so showUI with a
            // RejoinScreenVisibilityInfo whose isVisible is false still ends up visible.
            updateUI(uiInfo);
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }

        public void buttonClicDownkAnimation(GameObject obj)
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

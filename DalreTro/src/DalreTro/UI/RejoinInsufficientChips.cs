/*
 * Tells the player they lack the chips to rejoin and offers a way to get free chips or buy them.
 * Each option raises a RejoinInsufficientChipsEvent through the UIRoot found in Awake. showUI only
 * activates the popup and brings it to the front, because updateUI reads nothing from the info.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class RejoinInsufficientChips : MonoBehaviour,UIComponent
    {
        public const string ID = "rejoin insufficient chips";

        /// <summary>
        /// Cached in Awake. Both click handlers depend on it being found in a parent object.
        /// </summary>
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
        public void onWindowFocusGain(bool focus){}

        public void hideUI(UIInfo uiInfo)
        {
            this.gameObject.SetActive(false);
        }

        public string Id
        {
            get
            {
                return ID;
            }
        }

       public void OnClickGetFree()
        {
            this.root.invokeEventListener(new RejoinInsufficientChipsEvent("rejoin get free chips"));     
        }

        public void OnClickBuy()
        {
            // This literal equals RejoinInsufficientChipsEvent.BUY, including its leading space.
            // Any edit must change both so they stay equal.
            this.root.invokeEventListener(new RejoinInsufficientChipsEvent(" rejoin buy chips"));
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }
        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }

        public void close()
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Its Id returns the same text as the component's ID constant.
    /// </summary>
    public struct RejoinInsufficientChipsInfo : UIInfo
    {
        public string Id { get { return "rejoin insufficient chips"; } }
    }

    /// <summary>
    /// Carries only the id string it was built with. A default-constructed value has a null id.
    /// </summary>
    public struct RejoinInsufficientChipsEvent : UIEvent
    {
        public const string GET_FREE = "rejoin get free chips";
        public const string BUY = " rejoin buy chips";

        private string id;

        public RejoinInsufficientChipsEvent(string id)
        {
            this.id = id;
        }

        public string Id
        {
            get { return id; }
        }
    }
}

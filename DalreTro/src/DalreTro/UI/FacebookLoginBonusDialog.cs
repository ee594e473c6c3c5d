/*
 * Bonus dialog that, each time it is enabled, moves itself last among its siblings and plays a 0.6
 * second iTween punch-scale of 0.1 on panelObj. showUI activates and reorders it, ignoring the
 * info. Close sends a FacebookLoginBonusEvent with the CLOSE id to the parent UIRoot, then
 * deactivates the dialog. The two animation helpers scale a given object to 0.9 on press and back
 * to 1 on release, each over half a second.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI {
    public class FacebookLoginBonusDialog : MonoBehaviour, UIComponent
    {
        public const string ID = "facebook bonus";
        public const string CLOSE = "close";
        public GameObject panelObj;

        private UIRoot uiRoot;
        void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }

        void OnEnable()
        {
            transform.SetAsLastSibling();
            iTween.PunchScale(panelObj, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.6f));
        }

        public void updateUI(UIInfo uiInfo)
        {

        }

        public void onWindowFocusGain(bool focus)
        {

        }

        public void showUI(UIInfo uiInfo)
        {
            gameObject.SetActive(true);
            gameObject.transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }

        public string Id { get { return ID; } }

        public void OnClickClose()
        {
            uiRoot.invokeEventListener(new FacebookLoginBonusEvent(CLOSE));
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
    }
    public struct FacebookLoginBonusEvent : UIEvent
    {

        private string whichBtn;

        public FacebookLoginBonusEvent(string whichBtn)
        {
            this.whichBtn = whichBtn;
        }

        public string Id { get { return whichBtn; } }

    }
    /// <summary>
    /// Carries no data; only its Id routes it to this dialog.
    /// </summary>
    public struct FacebookLoginBonusInfo : UIInfo
    {

        public string Id { get { return FacebookLoginBonusDialog.ID; } }
    }
}

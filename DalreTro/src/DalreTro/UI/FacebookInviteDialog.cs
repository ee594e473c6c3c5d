/*
 * Invite dialog with close and invite buttons. Each button sends a FacebookDialogEvent carrying
 * the CLOSE or INVITE id to the parent UIRoot and then hides the dialog. showUI ignores its info:
 * it only activates the object and puts it last among its siblings so it renders on top. Enabling
 * shows the background and places it first, and disabling hides it again, so the background
 * follows the dialog's active state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class FacebookInviteDialog : MonoBehaviour, DialogComponent
    {

        public const string ID = "facebook invite";
        public const string CLOSE = "close";
        public const string INVITE = "invite";
        private UIRoot uiRoot;

        public GameObject background;
        void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }

        void OnEnable()
        {
            background.gameObject.SetActive(true);
            background.transform.SetAsFirstSibling();
        }

        public void onWindowFocusGain(bool focus)
        {
        }

        void OnDisable()
        {
            background.gameObject.SetActive(false);
        }

        /// <summary>
        /// Empty, so any info passed to showUI or updateUI has no effect on what is shown.
        /// </summary>
        public void updateUI(UIInfo uiInfo)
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

        public bool IsVisible
        {
            get { return gameObject.activeInHierarchy; }
        }

        public string Id { get { return ID; } }

        public void OnClickClose()
        {
            uiRoot.invokeEventListener(new FacebookDialogEvent(CLOSE));
            gameObject.SetActive(false);
        }

        public void OnClickInvite()
        {
            uiRoot.invokeEventListener(new FacebookDialogEvent(INVITE));
            gameObject.SetActive(false);
        }

    }

    public struct FacebookDialogEvent : UIEvent
    {
        private string whichBtn;

        public FacebookDialogEvent(string whichBtn)
        {
            this.whichBtn = whichBtn;
        }

        public string Id { get { return whichBtn; } }
    }

}

using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI {
    /// <summary>
    /// Alert dialog component for holding all alert dialogs and showing
    /// contents based on incomming infos
    /// </summary>
    public class AlertDialog : MonoBehaviour, DialogComponent
    {
        //try again button name
        public const string TRY_AGAIN = "try again";

        //details panel for displaying alert messages
        public RectTransform detailsPanel;
        //waiting panel
        public RectTransform waitingPanel;
        //close button
        public Button closeButton;
        //alert title text component
        public Text titleText;
        public Text messageText;
        //alert detail text component
        public Text detailText;
        //try again button
        public GameObject tryAgainBtn;
        //the bg img
        public GameObject background;

        //store current alert dialog data
        private AlertDialogInfo info;

        //a reference to the Canvas component
        private UIRoot uiRoot;

        // Use this for initialization
        void Awake ()
        {

            //obtain a reference to the canvas component; needed for reporting back to the UIRoot
            //that we have closed
            uiRoot = GetComponentInParent<UIRoot>();
        }

        public void onWindowFocusGain(bool focus)
        {
        }

        void OnEnable()
        {
            // Moving the backdrop to the first sibling keeps it rendered behind every other child,
            // so the dialog stays on top of its own dim layer.
            background.transform.SetAsFirstSibling();
        }
        /// <summary>
        /// Reads from the last info passed to updateUI, so it is only meaningful after updateUI has
        /// run at least once.
        /// </summary>
        public string Id { get { return info.Id; } }

        public bool IsVisible
        {
            get { return gameObject.activeInHierarchy; }
        }
        //update alert dialog components with new info
        public void updateUI(UIInfo uiInfo)
        {
            // Any other info type is ignored, so the stored info and the texts keep their previous
            // values.
            if (!(uiInfo is AlertDialogInfo))
                return;
            AlertDialogInfo alertInfo = (AlertDialogInfo)uiInfo;
            info = alertInfo;

            //Set alert message details
            titleText.text = alertInfo.title;
            messageText.text = alertInfo.message;
            detailText.text = alertInfo.detail;


            //Switch between details panel and waiting panel depending
            //on the dialog's AlertInfo
            //if dialog is waiting, then show details panel
            if (alertInfo.isWaiting)
            {
                waitingPanel.gameObject.SetActive(false);
                detailsPanel.gameObject.SetActive(true);
                // In this branch the detail text shows the main message and replaces the detail
                // set just above.
                detailText.text = alertInfo.message;//set main message to detail text
            }
            else//otherwise show waiting panel
            {
                waitingPanel.gameObject.SetActive(true);
                detailsPanel.gameObject.SetActive(false);
            }


            //See if the dialog is interactable or not and set screen visibility of close
            //button depending on which
            if (alertInfo.type == DialogType.NonInteractable)
                closeButton.gameObject.SetActive(false);


            //show try again button when the internet is not working
            if (alertInfo.id == "UR INTERNET IS NOT WORKING")
                tryAgainBtn.SetActive(true);
            else
                tryAgainBtn.SetActive(false);

        }

        //make an alert dialog visible on the GUI screen
        public void showUI(UIInfo uiInfo)
        {
            // Showing a second alert while one is visible is ignored, and the first alert's
            // content stays on screen.
            if (!(uiInfo is AlertDialogInfo) || IsVisible)
                return;

            //update UI with info's text messages
            updateUI(uiInfo);

            //activate UI component
            gameObject.SetActive(true);

            //Make it the topmost UI component in lieu of any other
            //overlapping UI component. This achieves two things: First,
            //since the UI components are rendered based on their order in
            //the scene graph, this call forces the dialog UI to be topmost
            //in rendering. Second, since UIRoot uses Unity's GraphicsRaycaster
            //to handle input event distribution, touch ray casting will only touch
            //the first UI component it comes across; therefore, making an active
            //dialog topmost will allow it to receive input touch events first
            GetComponent<RectTransform>().SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
            // The object is destroyed rather than reused, so each alert is a separate instance.
            Destroy(gameObject);
        }

        //used in debug builds to toggle between the details panel
        //and the waiting panel
        public void showDetails()
        {
            // Outside debug builds this does nothing.
            if (Debug.isDebugBuild)
            {
                detailsPanel.gameObject.SetActive(!detailsPanel.gameObject.activeSelf);
                waitingPanel.gameObject.SetActive(!waitingPanel.gameObject.activeSelf);
            }
        }

        //hide current dialog
        public void close()
        {
            // The close event carries the stored info's id, so info must have been set by updateUI
            // beforehand.
            gameObject.SetActive(false);
            if(uiRoot != null)
                uiRoot.invokeEventListener(new DialogCloseEvent(info.Id));
            else
            {
                // Falls back to a fresh lookup when Awake has not stored a UIRoot reference.
                uiRoot = GetComponentInParent<UIRoot>();
                uiRoot.invokeEventListener(new DialogCloseEvent(info.Id));
            }
            Destroy(gameObject);
        }

        public void OnClickTryAgain()
        {
            if (uiRoot != null)
                uiRoot.invokeEventListener(new ButtonClickEvent(TRY_AGAIN));
            else
            {
                uiRoot = GetComponentInParent<UIRoot>();
                uiRoot.invokeEventListener(new ButtonClickEvent(TRY_AGAIN));
            }
        }
    }

    /// <summary>
    /// Event sent to UIRoot listeners; its Id is the name of the clicked button.
    /// </summary>
    public struct ButtonClickEvent : UIEvent
    {
        private string whichBtn;

        public ButtonClickEvent(string whichBtn)
        {
            this.whichBtn = whichBtn;
        }

        public string Id { get { return whichBtn; } }
    }
}

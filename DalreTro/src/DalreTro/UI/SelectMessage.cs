/*
 * Turns a tapped preset chat line into a ChatActionEvent with the given label's text, sends it
 * through the parent UIRoot, and then closes the chat dialog through the wired HudDialogManager.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI 
{
    public class SelectMessage : MonoBehaviour
    {
        private UIRoot uiRoot;
        public HudDialogManager manager;

        void Awake()
        {
            //getting ui root.
            uiRoot = GetComponentInParent<UIRoot>();
        }

        public void enterMsgOnClick(Text msg)
        {
            // The event is sent before the dialog closes, so it carries the label's text as it was
            // at the moment of the tap.
            uiRoot.invokeEventListener(new ChatActionEvent(msg.text));
            manager.showChatDialog(false);
        }
    }
}

using DalreTro.UI;
using UnityEngine;

namespace DalreTro.UI
{
    /// <summary>
    /// Opens and closes HUD dialogs and keeps a shared dimmed background visible while any counted
    /// dialog is open.
    /// </summary>
    [RequireComponent(typeof(HudDialogZone))]
    public class HudDialogManager : MonoBehaviour
    {
        internal HudManager hudManager;
        internal HudDialogZone dialogZone;
        private int dialogCount = 0;
        private bool isStart = false;

        void Start()
        {
            this.hudManager = GetComponentInParent<HudManager>();
            dialogZone = GetComponent<HudDialogZone>();
            isStart = true;
        }

        public void showDialog(HudDialogType type, bool show)
        {
            switch (type)
            {
                case HudDialogType.CHAT_DIALOG: showChatDialog(show); break;
                case HudDialogType.HELP_DIALOG: showHelpDialog(show); return;
            }
            // The help branch already toggled the background, so only the other dialogs are counted
            // here.
            toggleBgState(show);
        }

        public void showChatDialog(bool show)
        {
        }

        public void showHelpDialog(bool show)
        {
            // Calls before Start ran would hit a null dialog zone, so they are ignored.
            if (!isStart) return;
            // Brought to the front so it draws above other dialogs.
            dialogZone.helpDialog.SetAsLastSibling();
            dialogZone.helpDialog.gameObject.SetActive(show);
            toggleBgState(show);
        }

        public void CloseAllDialogs()
        {
            if (!isStart) return;
            this.showChatDialog(false);
            this.showHelpDialog(false);
            dialogZone.settingsToggle.isOn = false;
            dialogZone.chatToggle.isOn = false;

            dialogZone.userProfileDialog.onClickCross();
        }

        public void toggleBgState(bool show)
        {
            // Every show increments and every hide decrements, never below zero; the background hides
            // only when the count reaches zero, and every show turns it on.
            if (show)
            {
                dialogCount++;
                dialogZone.background.gameObject.SetActive(true);
            }
            else if ((dialogCount = Mathf.Max(dialogCount - 1, 0)) == 0)
            {
                dialogZone.background.gameObject.SetActive(false);
            }

        }
    }

}

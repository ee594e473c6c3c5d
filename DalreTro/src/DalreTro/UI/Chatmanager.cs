/*
 * Fills a chat panel with one clickable button per message, each made from a prefab. Clicking a
 * button or sending typed text hides the chat dialog and sends the text through the parent UIRoot
 * as a ChatActionEvent. Start finds the parent dialog manager and UI root, then loads a fixed set
 * of quick replies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace DalreTro.UI{
    public class ChatManager :MonoBehaviour
    {
        public int maxMessageLength ;
        public RectTransform messagePrefab;
        public RectTransform contentPanel; 
        public InputField chatInputField;
        private UIRoot uiRoot;
        private HudManager hudManager;
        private HudDialogManager dialogManager;

        private void Start()
        {
            dialogManager=GetComponentInParent<HudDialogManager>();
            uiRoot = GetComponentInParent<UIRoot>();
            update("Should have folded","Why did i fold ??","hahaha !!","You bluffed !!","Nice hand","Nice move",
                "Damn !! low chips","Afraid to gamble ??","Bad move","Are you kidding..??","Yayyy!!!","Thanks !!");
        }

        public void update(params string[] messages)
        {
            int approvedMessageLength=0;
            int count = 0;
            foreach(string message in messages){
                RectTransform item = Instantiate(messagePrefab);
                item.SetParent(contentPanel, false);
                item.name= "message_" +count++;

                // Messages longer than maxMessageLength are cut to that length; e.g. with a
                // maximum of 10, "Are you kidding..??" is shown and sent as "Are you ki".
                approvedMessageLength = message.Length > maxMessageLength ? maxMessageLength : message.Length;

                Text textMessage= item.GetComponentInChildren<Text>();
                textMessage.text=message.Substring(0, approvedMessageLength);
                // The listener captures this item's Text component, so each button sends its own
                // displayed text rather than the last message in the loop.
                item.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    dialogManager.showChatDialog(false);
                    uiRoot.invokeEventListener(new ChatActionEvent(textMessage.text));
                });

            }
        }

        public void onSendChat(){
            dialogManager.showChatDialog(false);
            uiRoot.invokeEventListener(new ChatActionEvent(chatInputField.text));
        }
    }
}

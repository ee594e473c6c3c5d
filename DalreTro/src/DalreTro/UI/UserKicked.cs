/*
 * Tells the player they were removed from a table and offers to play again. updateUI stores the
 * game type from a UserKickedInfo and shows the text that fits it. OnClickPlayAgain sends that
 * stored type back in a UserKickedEvent through the UIRoot cached in Awake. So showUI, which calls
 * updateUI, must run before the click for the event to carry the right type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class UserKicked : MonoBehaviour,UIComponent {

        public const string ID = "user kicked";

        private UIRoot root;

        /// <summary>
        /// Written only by updateUI. If no UserKickedInfo has arrived, it holds the enum's default
        /// value.
        /// </summary>
        private USER_KICKED_POPUP_TYPE type;

        public GameObject holdemTxt;

        public GameObject donTxt;

        private void Awake()
        {
            this.root = this.GetComponentInParent<UIRoot>();
        }
        public void updateUI(UIInfo uiInfo)
        {
            if(uiInfo is UserKickedInfo)
            {
                this.type = ((UserKickedInfo)uiInfo).type;
                // Both texts are hidden first, so a popup reused for a different game type never
                // shows both.
                holdemTxt.SetActive(false);
                donTxt.SetActive(false);
                // Hold'em and sit-and-go share the same text. Any type not listed leaves both
                // texts hidden.
                switch(this.type)
                {
                    case USER_KICKED_POPUP_TYPE.holdem:
                    case USER_KICKED_POPUP_TYPE.sitAndGo:
                        holdemTxt.SetActive(true);
                        break;
                    case USER_KICKED_POPUP_TYPE.doubleornothing:
                        donTxt.SetActive(true);
                        break;
                }
            }
        }

        public void showUI(UIInfo uiInfo)
        {
            this.updateUI(uiInfo);
            this.gameObject.SetActive(true);
            this.transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            this.gameObject.SetActive(false);
        }
        public void onWindowFocusGain(bool focus){}

        public string Id
        {
            get
            {
                return ID;
            }
        }

        /// <summary>
        /// Passes the literal "play again", which equals UserKickedEvent.PLAY_AGAIN, together with
        /// the type stored by the last updateUI.
        /// </summary>
        public void OnClickPlayAgain()
        {
            this.root.invokeEventListener(new UserKickedEvent("play again",type));
        }

        public void Close()
        {
            this.gameObject.SetActive(false);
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

    /// <summary>
    /// Built by the caller with the game type that decides which text the popup shows. Its Id
    /// matches the component's ID.
    /// </summary>
    public struct UserKickedInfo : UIInfo
    {
        public USER_KICKED_POPUP_TYPE type;

        public UserKickedInfo(USER_KICKED_POPUP_TYPE type)
        {
            this.type = type;
        }

        public string Id { get { return "user kicked"; } }
    }

    /// <summary>
    /// Returns the game type to the handler, so it can tell which kind of table to rejoin.
    /// </summary>
    public struct UserKickedEvent : UIEvent
    {
        public const string PLAY_AGAIN = "play again";

        private string id;
        public USER_KICKED_POPUP_TYPE type;

        public UserKickedEvent(string id,USER_KICKED_POPUP_TYPE type)
        {
            this.id = id;
            this.type = type;
        }

        public string Id
        {
            get { return id; }
        }
    }
}

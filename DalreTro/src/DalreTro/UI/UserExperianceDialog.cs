/*
 * Asks the player whether they are enjoying the game. A good answer opens the rate prompt and a
 * bad answer opens the mail prompt. Both handlers swap which follow-up object is active and then
 * hide this dialog. No event goes to the UIRoot. Neither the show path nor updateUI reads the
 * info.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class UserExperianceDialog : MonoBehaviour,UIComponent
    {
        public const string ID = "user experiance dialog";
        private UIRoot uiRoot;
        /// <summary>
        /// Two separate follow-up panels. The handlers keep at most one of them active.
        /// </summary>
        public GameObject rateUS;
        public GameObject mailUS;

        private void Awake()
        {
            this.uiRoot = this.GetComponentInParent<UIRoot>();
        }
        public void updateUI(UIInfo uiInfo)
        {

        }

        public void showUI(UIInfo uiInfo)
        {
            this.updateUI(uiInfo);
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

        /// <summary>
        /// The rate panel is moved to the front before the dialog hides itself. The mail panel is
        /// turned off, so repeat clicks never leave both showing.
        /// </summary>
        public void OnClickGood()
        {
            rateUS.SetActive(true);
            rateUS.transform.SetAsLastSibling();
            mailUS.SetActive(false);
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// This mirrors OnClickGood: the mail panel is shown on top and the rate panel is hidden.
        /// </summary>
        public void OnClickBad()
        {
            rateUS.SetActive(false);
            mailUS.SetActive(true);
            mailUS.transform.SetAsLastSibling();
            this.gameObject.SetActive(false);
        }

        public void Close()
        {
            this.gameObject.SetActive(false);
        }

        public void buttonClickDownAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }
        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
    }
}

/*
 * Dialog for users who report problems. Each button posts its FacingIssuesDialogEvent to the
 * parent UIRoot and then hides the dialog. The mail option first opens an external web page
 * through Application.OpenURL.
 */
using UnityEngine;

namespace DalreTro.UI
{
   /// <summary>
   /// This class does not implement UIComponent, so it has no Id or show/hide members.
   /// </summary>
   public class FacingIssuesDialog : MonoBehaviour
   {
      private UIRoot uiRoot;

      void Awake()
      {
         uiRoot = GetComponentInParent<UIRoot>();
      }

        public void buttonClickDownAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }

        public void OnClickNoThanks ()
      {
         uiRoot.invokeEventListener (new FacingIssuesDialogEvent(FacingIssuesDialogEvent.ON_CLICK_NO_THANKS));
         gameObject.SetActive(false);
      }

      public void OnClickMailUS()
      {
         // The page opens before the event is posted and before the dialog is hidden.
         Application.OpenURL("https://www.gmail.com");
         uiRoot.invokeEventListener (new FacingIssuesDialogEvent(FacingIssuesDialogEvent.ON_CLICK_MAIL_US));
         gameObject.SetActive(false);  
      }
   }

   public struct FacingIssuesDialogEvent : UIEvent
   {
      public const string ON_CLICK_MAIL_US = "on_click_mail_us";
      public const string ON_CLICK_NO_THANKS = "on_click_no_thanks";
      string id;

      public FacingIssuesDialogEvent(string id)
      {
         this.id = id;
      }
      public string Id
      {
         get
         {
            return id;
         }
      }
   }   
}

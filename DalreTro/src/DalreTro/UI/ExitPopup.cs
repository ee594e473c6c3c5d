/*
 * Exit confirmation popup driven by UIRoot: showing it makes it the last sibling, and OnEnable
 * punches the panel's scale. Yes posts the application-exit yes event, closes the popup and then
 * calls Application.Quit, so listeners run before the quit request. No posts the no event and only
 * closes. ExitPopupInfo addresses this popup by its Id, and ExitPopupEvent carries one of the two
 * exit keys.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{

   public class ExitPopup : MonoBehaviour, UIComponent
   {
      private UIRoot uiRoot;
      public const string ID = "exit popup";

      public GameObject panel;

      void Awake()
      {
         uiRoot = GetComponentInParent<UIRoot>();
      }

      void OnEnable()
      {
         transform.SetAsLastSibling();
         // A punch of 0.1 on x and y over 0.6 s gives the panel a short bounce as it appears.
         iTween.PunchScale(panel, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.6f));
      }

      public void updateUI(UIInfo uiInfo)
      {
      }

      public void onWindowFocusGain(bool focus)
      {
      }

      public void showUI(UIInfo uiInfo)
      {
         this.gameObject.SetActive(true);
         transform.SetAsLastSibling();
      }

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

      public void close()
      {
         gameObject.SetActive(false);
         // Sets this object's scale back to 1 so the next opening starts at normal size.
         transform.localScale = Vector3.one;
      }

      public void OnClickYes()
      {
         uiRoot.invokeEventListener(new ExitPopupEvent (ExitPopupEvent.YES));
         close();
         // Application.Quit has no effect inside the Unity editor, so when testing there the popup
         // only closes.
         Application.Quit();
      }

      public void OnClickNo()
      {
         // No only posts its event and hides the popup; the application keeps running.
         uiRoot.invokeEventListener(new ExitPopupEvent (ExitPopupEvent.NO));
         close();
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




   public struct ExitPopupInfo : UIInfo
   {
      public string Id
      {
         get
         {
            return ExitPopup.ID;
         }
      }
   }

   public struct ExitPopupEvent : UIEvent
   {
      public const string YES = "application exit yes";
      public const string NO = "application exit no";
      private string mID;

      public ExitPopupEvent(string mID)
      {
         this.mID = mID;
      }

      public string Id
      {
         get
         {
            return mID;
         }
      }
   }
}

/*
 * In-game exit confirmation popup. Each time it is activated it moves to the front and plays a
 * punch-scale on its panel. The yes and no buttons each post an ExitPopupEvent through the parent
 * UIRoot and then close the popup. Unlike ExitPopup, yes does not quit the application here, so
 * what follows depends on the listener. ExitHudPopupInfo addresses this popup by its Id, and
 * ExitHudPopupEvent defines the yes and no keys.
 */
using com.zalrenix.dalretro;
using UnityEngine;
using UnityEngine.UI;


namespace DalreTro.UI
{
   public class ExitHudPopup : MonoBehaviour,UIComponent
   {
      UIRoot uiRoot;
      public const string ID = "exit hud popup";

      public GameObject panel;

      void Awake()
      {
         uiRoot = GetComponentInParent<UIRoot>();

      }

      /// <summary>
      /// OnEnable runs on every activation, including the one in showUI, so the punch animation
      /// replays each time the popup opens.
      /// </summary>
      void OnEnable()
      {
         transform.SetAsLastSibling();
         iTween.PunchScale(panel, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.6f));
      }


      public void onWindowFocusGain(bool focus)
      {

      }


      public void updateUI(UIInfo uiInfo)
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
         // Sets this object's scale back to 1 before it is next shown; the punch animation itself
         // acts on panel.
         transform.localScale = Vector3.one;
      }

      public void OnClickYes()
      {
         // The event is posted before close() deactivates the object.
         uiRoot.invokeEventListener(new ExitPopupEvent(ExitHudPopupEvent.YES));
         close();
      }

      public void OnClickNo()
      {
         uiRoot.invokeEventListener(new ExitPopupEvent(ExitHudPopupEvent.NO));
         close();
      }

        public void buttonClickDownAnimation(GameObject obj)
        {
            // On press the button shrinks to 0.9 scale over 0.5 s, and the release handler scales
            // it back to 1.
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
    }




   public struct ExitHudPopupInfo : UIInfo
   {
      public string Id
      {
         get
         {
            return ExitHudPopup.ID;
         }
      }
   }

   public struct ExitHudPopupEvent : UIEvent
   {
      public const string YES = "yes";
      public const string NO = "no";
      private string mID;

      public ExitHudPopupEvent(string mID)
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

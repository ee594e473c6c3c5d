/*
 * Dress-up dialog that the parent UIRoot shows and hides, and that reports an edit-avatar tap back
 * through that root. showUI makes the object the last sibling, so it draws above the other UI
 * under the same parent. DressUPDialogInfo addresses this dialog by its Id, and DressUPDialogEvent
 * always carries the edit-avatar Id.
 */
using UnityEngine;
using DalreTro.UI;
using com.zalrenix.dalretro;
using UnityEngine.UI;

namespace DalreTro.UI
{
   public class DressUPDialog : MonoBehaviour, UIComponent
   {
      public const string ID = "dress up dialog";
      private UIRoot uiRoot;

      void Awake()
      {
         // The dialog must sit under a UIRoot in the hierarchy, or uiRoot stays null and
         // OnClickEditAvatarBtn cannot post its event.
         uiRoot = GetComponentInParent<UIRoot>();
      }


      public void updateUI(UIInfo uiInfo)
      {
      }

      public void showUI(UIInfo uiInfo)
      {
         updateUI(uiInfo);
         this.gameObject.SetActive(true);
         transform.SetAsLastSibling();
      }


      public void hideUI(UIInfo uiInfo)
      {
         this.gameObject.SetActive(false);
      }

      public void onWindowFocusGain(bool focus)
      {

      }

      public string Id
      {
         get
         {
            return ID;
         }
      }



      public void OnClickEditAvatarBtn() 
      {
         uiRoot.invokeEventListener (new DressUPDialogEvent());
      }

      public void onClickClose()
      {
         // Closing only deactivates the object and posts no event, unlike the edit-avatar button.
         this.gameObject.SetActive(false);
      }

      public void buttonClicDownkAnimation(GameObject obj)
      {
         // On press the button shrinks to 0.9 scale over 0.5 s, and buttonClickUpAnimation brings
         // it back to 1.
         iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
      }

      public void buttonClickUpAnimation(GameObject obj)
      {
         iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
      }
   }




   public struct DressUPDialogInfo : UIInfo
   {
      public string Id
      {
         get
         {
            return DressUPDialog.ID;
         }
      }
   }

   public struct DressUPDialogEvent : UIEvent
   {
      public const string ON_CLICK_EDIT_AVATAR = "on click edit avatar";
      public string Id
      {
         get
         {
            return ON_CLICK_EDIT_AVATAR;
         }
      }
   }
}

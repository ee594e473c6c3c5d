/*
 * Confirmation dialog for removing friends. It shows and hides itself by toggling its game object,
 * and each time it is enabled it moves to the front and punches its panel's scale. It has the Id,
 * show and hide members that UIComponent uses but does not declare the interface, and it posts no
 * events itself.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
   public class FriendsConfirmRemoveDialog : MonoBehaviour
   {
      public const string ID = "friends confirm remove dialog";
      public GameObject panel;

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
         // Unlike hideUI, close() also resets this object's scale to 1.
         transform.localScale = Vector3.one;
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

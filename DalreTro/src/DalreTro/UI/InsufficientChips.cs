/*
 * Popup shown when the player does not have enough chips. UIRoot shows and hides it by Id, and it
 * offers two actions, free chips and buying, each posted to the parent UIRoot as an
 * InsufficientChipsEvent. Neither button closes the popup, so it stays visible until hideUI is
 * called or it is deactivated some other way.
 */
using com.zalrenix.dalretro;
using com.zalrenix.dalretro.fb;
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class InsufficientChips :MonoBehaviour, UIComponent
	{
		public const string ID = "insufficient chips";

      private UIRoot root;

		void Awake()
		{
         // Requires a UIRoot ancestor; without one, root is null and both button handlers throw.
         root = GetComponentInParent<UIRoot>();
		}

		public void updateUI(UIInfo uiInfo)
		{
		}

		public void showUI(UIInfo uiInfo)
		{
			this.gameObject.SetActive(true);
         // As the last sibling it draws on top of the other children of the same parent.
         transform.SetAsLastSibling();
		}

		public void onWindowFocusGain(bool focus)
		{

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

      public void OnClickGetFree()
      {
         // Only posts the event; any free-chip flow is up to the listener.
         root.invokeEventListener(new InsufficientChipsEvent(InsufficientChipsEvent.GET_FREE));
      }

      public void OnClickBuy()
      {
         root.invokeEventListener(new InsufficientChipsEvent(InsufficientChipsEvent.BUY));
      }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            // On press the button shrinks to 0.9 scale over 0.5 s, and buttonClickUpAnimation
            // restores it to 1.
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
    }




	public struct InsufficientChipsInfo : UIInfo
	{
		public string Id
		{
			get
			{
				return InsufficientChips.ID;
			}
		}
	}

	public struct InsufficientChipsEvent : UIEvent
	{
		public const string GET_FREE = "get free chips";
		public const string BUY = "buy chips"; 

		private string id;
		public InsufficientChipsEvent(string id)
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

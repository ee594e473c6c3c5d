/*
 * Update prompt window: showUI stores the passed info and brings the window to the front, close
 * hides it only when that info allows, and both buttons report clicks to the parent UIRoot as
 * UpdateGameEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro.UI;

namespace DalreTro.UI
{
	public class UpdateGamePopup: MonoBehaviour,UIComponent
	{
		public const string ID = "update game popup";

		private UIRoot uiRoot;
		private UpdateGameInfo mInfo;

		private void Awake()
		{
			uiRoot = GetComponentInParent<UIRoot>();
		}

		#region UIComponent implementation

		public void updateUI (UIInfo uiInfo)
		{
			// Throws InvalidCastException for any info type other than UpdateGameInfo.
			mInfo = (UpdateGameInfo)uiInfo;
		}
		public void showUI (UIInfo uiInfo)
		{
			updateUI (uiInfo);

			gameObject.SetActive (true);
			// bring this window to front
			transform.SetAsLastSibling ();

		}
		public void hideUI (UIInfo uiInfo)
		{
			gameObject.SetActive (false);

		}
		public void onWindowFocusGain (bool focus)
		{
			
		}

		#endregion

		public void close()
		{
			// Until updateUI runs, mInfo is the default struct with isCloseEnable false, so close
			// does nothing.
			if(mInfo.isCloseEnable)
			{
				uiRoot.invokeEventListener (new UpdateGameEvent (UpdateGameEvent.ON_CLICK_CLOSE));

				gameObject.SetActive(false);
			}
		}

		public void onClickUpdate()
		{
			// Opens the external store page before notifying listeners.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pokergame&hl=en");
			uiRoot.invokeEventListener (new UpdateGameEvent (UpdateGameEvent.ON_CLICK_UPDATE));
		}

		public void buttonClickDownAnimation(GameObject obj)
		{
			iTween.ScaleTo(obj,iTween.Hash("x",.9f,"y",.9f,"time",.5f));
		}
		public void buttonClickUpAnimation(GameObject obj)
		{
			iTween.ScaleTo(obj,iTween.Hash("x",1,"y",1,"time",.5f));
		}

		public string Id {
			get {
				return ID;
			}
		}
	}
}

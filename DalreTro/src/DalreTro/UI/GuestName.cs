/*
 * Lets a guest enter a display name. showUI brings the screen to the front of its siblings.
 * handleDoneEvent sends a GuestNameEvent carrying the name through the parent UIRoot.
 * GuestNameInfo addresses this screen through its fixed id.
 */
using UnityEngine;
using UnityEngine.UI;


namespace DalreTro.UI {
	public class GuestNameScreen : MonoBehaviour, UIComponent {


		public InputField inputField;

		public const string ID ="guest_name_dialog";

		private UIRoot uiRoot;

		void Awake(){

			uiRoot = GetComponentInParent<UIRoot>();
		}

		#region UIComponent implementation
		public void onWindowFocusGain (bool focus)
		{
			
		}

		public void updateUI (UIInfo uiInfo)
		{

		}

		public void showUI (UIInfo uiInfo)
		{
			gameObject.SetActive (true);
			transform.SetAsLastSibling ();
		}

		public void hideUI (UIInfo uiInfo)
		{
			gameObject.SetActive (false);
		}

		public string Id {
			get {
				return ID;
			}
		}

		#endregion

		public void handleDoneEvent()
		{
			// Without a UIRoot parent nothing happens, not even the default name.
			if (uiRoot != null)
			{
				// An empty field becomes Guest and is written back, so the field and the event
				// show the same name.
				inputField.text = string.IsNullOrEmpty(inputField.text) ? "Guest" : inputField.text;
				uiRoot.invokeEventListener(new GuestNameEvent(inputField.text));
			}
		}

	}

	public struct GuestNameInfo : UIInfo {
		
		#region UIInfo implementation

		public string Id {
			get {
				return GuestNameScreen.ID;
			}
		}

		#endregion
	}

	public struct GuestNameEvent : UIEvent{

		public const string GUEST_NAME = "GUEST_NAME";
		public string name;

		public GuestNameEvent(string name){
			this.name = name;
		}

		public string Id {
			get {
				return GUEST_NAME;
			}
		}
	}

}

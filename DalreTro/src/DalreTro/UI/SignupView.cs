/*
 * Drives a sign-up screen with two panels: the sign-up choices and an avatar selection. showUI
 * always resets to the sign-up panel. Guest sign-in swaps to avatar selection locally. The
 * Facebook, male and female handlers each raise a SignUpEvent, with a string equal to the matching
 * constant as its Id, through the parent UIRoot.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class SignupScreen : MonoBehaviour, UIComponent {

		public const string ID ="sign_up_screen";
		public RectTransform signUp;
		public RectTransform avatarSelection;
		private UIRoot uiRoot;


		void Awake(){

			uiRoot = GetComponentInParent<UIRoot> ();
		
		}

		#region UIComponent implementation
		public void updateUI (UIInfo uiInfo)
		{
			
		}
		public void onWindowFocusGain (bool focus)
		{

		}

		public void showUI (UIInfo uiInfo)
		{
			gameObject.SetActive (true);
			signUp.gameObject.SetActive (true);
			avatarSelection.gameObject.SetActive (false);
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

		/// <summary>
		/// Only swaps panels; no event goes out until a gender is picked.
		/// </summary>
		public void handleGuestSignIn(){

			signUp.gameObject.SetActive (false);
			avatarSelection.gameObject.SetActive (true);
		
		}

		public void handleFBLogin(){

			// Without a UIRoot the choice is only logged and goes no further.
			if (uiRoot != null) {

					uiRoot.invokeEventListener (new SignUpEvent ("FB_SELECTION_EVENT"));
				

			} else {

				Debug.Log ("Listener not found.");
			
			}
		}

		public void handleMaleSelection()
		{
			if (uiRoot != null) {

					uiRoot.invokeEventListener (new SignUpEvent ("MALE_SELECTION_EVENT"));
			
			}  else {

				Debug.Log ("Listener not found.");
			
			}
		}

		public void handleFemaleSelection()
		{
			if (uiRoot != null) {
 
					uiRoot.invokeEventListener (new SignUpEvent ("FEMALE_SELECTION_EVENT"));
				
			} else {

				Debug.Log ("Listener not found.");
			
			}
		}
	}

	public struct SignUpInfo : UIInfo{

		#region UIInfo implementation
		public string Id {
			get {
				return SignupScreen.ID;
			}
		}
		#endregion
	}

	public struct SignUpEvent : UIEvent {
		public const string MALE_SELECTION_EVENT = "MALE_SELECTION_EVENT";
		public const string FEMALE_SELECTION_EVENT = "FEMALE_SELECTION_EVENT";
		public const string FB_SELECTION_EVENT = "FB_SELECTION_EVENT";


		private string id;
		/// <summary>
		/// Id is whatever string is passed in; listeners compare it against the constants above.
		/// </summary>
		public SignUpEvent(string id){
			this.id = id;
		}
		#region UIEvent implementation
		public string Id {
			get {
				return this.id;
			}
		}
		#endregion
	}
}

/*
 * Drives the launch screen. updateUI switches between the login panel and the online panel from
 * LaunchScreenInfo.isLogin. showUI activates the screen, brings it to the front and moves the
 * shared bubbles object underneath it. Each button handler forwards its choice to the UIRoot found
 * in the parents as a LaunchScreenEvent. The press and release handlers scale a button to 0.9 and
 * back to 1 over half a second.
 */
using UnityEngine;

namespace DalreTro.UI {
public class LaunchScreen : MonoBehaviour, UIComponent {

	public struct LaunchScreenInfo:UIInfo {
		public bool isLogin;

		public LaunchScreenInfo(bool isLogin){
			this.isLogin = isLogin;
		}

		public string Id {
			get {
				return LaunchScreen.ID;
			}
		}
	}

	/// <summary>
	/// Carries one of the three constants below as its Id; the click handlers create one per press.
	/// </summary>
	public struct LaunchScreenEvent: UIEvent {
		public const string FACEBOOK_LOGIN = "facebook login";
            public const string PLAY_AS_GUEST = "play as guest";
            public const string PLAY_OFFLINE = "play offline";


		private string mId;

		public LaunchScreenEvent(string id){
			mId = id;
		}

		public string Id{
			get {
				return mId;
			}
		}
	}

	public const string ID = "LAUNCH_SCREEN_MANAGER";

	/// <summary>
	/// Looked up once in Awake from the parent chain; the click handlers use it without a null
	/// check.
	/// </summary>
	private UIRoot root;
	public GameObject bubbles;
	public GameObject fbPanel, playOnlinePanel;
	

	void Awake () {
		root = GetComponentInParent<UIRoot>();
	}

	#region Bubbles

	/// <summary>
	/// Reparenting pulls bubbles out of its previous parent. Making it the first sibling draws it
	/// behind this screen's own panels.
	/// </summary>
	private void SetBubblesAsBackground(){
		bubbles.transform.SetParent(transform);
		bubbles.transform.SetAsFirstSibling();
		bubbles.SetActive(true);
	}

	#endregion

	#region MonoUI
	
	public void onWindowFocusGain(bool focus){}

	#endregion
	
	#region UIComponent
	
	public void updateUI(UIInfo uiInfo) {
		if(uiInfo is LaunchScreenInfo){
            LaunchScreenInfo launchInfo = (LaunchScreenInfo) uiInfo;
			// The two panels are always opposites: logged in shows only playOnlinePanel, logged
			// out shows only fbPanel.
			fbPanel.SetActive(!launchInfo.isLogin);
			playOnlinePanel.SetActive(launchInfo.isLogin);
		}
	}
	
	public void showUI(UIInfo uiInfo){
		updateUI(uiInfo);
		gameObject.SetActive(true);
		// The last sibling is drawn above the other children of the same parent.
		transform.SetAsLastSibling();
		SetBubblesAsBackground();
	} 
	
	public void hideUI(UIInfo uiInfo){
		gameObject.SetActive(false);
		// Moving to the first sibling puts the hidden screen behind its siblings; showUI moves it
		// back to the end.
		transform.SetAsFirstSibling();
	}
	
	public string Id {
		get {
			return ID;
		}
	}
	
	#endregion
	
	#region UI actions

	public void OnClickFacebookLogin() {
        root.invokeEventListener(new LaunchScreenEvent(LaunchScreenEvent.FACEBOOK_LOGIN));
        
	}

	public void OnClickPlayAsGuest() {
        root.invokeEventListener(new LaunchScreenEvent(LaunchScreenEvent.PLAY_AS_GUEST));
	}

	public void OnClickPlayOffline() {
        root.invokeEventListener(new LaunchScreenEvent(LaunchScreenEvent.PLAY_OFFLINE));
	}
        /// <summary>
        /// Pressed state shrinks the object to 90 percent over 0.5 s; buttonClickUpAnimation
        /// restores it to full size.
        /// </summary>
        public void buttonClicDownkAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash(
                "x", 0.9f, "y", 0.9f,
                "time", 0.5f));
        } 
        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash(
                "x", 1, "y", 1,
                "time", 0.5f));
        }

	#endregion


}
}

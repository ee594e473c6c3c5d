/*
 * Shows or hides the waiting screen together with its text. While active, it spins the loading
 * image at 180 degrees per second around the image's own position. ShowWaitingScreenInfo carries
 * the show flag and reports the HEADS_UP_DISPLAY id.
 */
using UnityEngine;

namespace DalreTro.UI{
public class WaitingForPlayers : MonoBehaviour {

		private UIRoot uiRoot;
	public Transform loadingImg;
	public GameObject waitingTxt;
	
	// Update is called once per frame
	void Update () {
		loadingImg.RotateAround(loadingImg.position,Vector3.back,180*Time.deltaTime);
	}
	public void ShowWaitingScreen(bool show)
	{
		this.gameObject.SetActive(show);
			waitingTxt.SetActive (show);

	}


}

public struct ShowWaitingScreenInfo:UIInfo{

		public bool show;
		public ShowWaitingScreenInfo(bool show){
			this.show = show;
		}
		public string Id {
			get {
				return "HEADS_UP_DISPLAY";
			}
		}
}
}

/*
 * Slides the settings panel with its Toggle. Turning it on moves the panel to its parent's origin
 * height. Turning it off, or disabling the component, moves it to world y -9. Each move takes 0.2
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI{
public class SettingsToggler: MonoBehaviour {

		public Toggle toogle;

		void OnDisable(){

			toogle.isOn = false;
			iTween.MoveTo (this.gameObject, iTween.Hash ("y", -9, "time", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
		}

	public void OpenSettings(bool isOn){
		       
		if (isOn) {
			iTween.MoveTo (this.gameObject, iTween.Hash ("y", this.transform.parent.TransformPoint (Vector3.zero).y, "time", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
		}
		else {
			iTween.MoveTo (this.gameObject, iTween.Hash ("y", -9, "time", 0.2f, "easeType", iTween.EaseType.easeOutExpo));
		}

	}

		public void closeSettingsPanel()
		{
			if (toogle.isOn) {
				toogle.isOn = false;
			}
		}


}
}

/*
 * Flips the sound, music and vibrate flags stored as statics on HudManager, swaps each button's
 * sprite to match and raises a matching action event through the UIRoot in the parents. Index 1 of
 * each sprite array is shown when a feature is being turned off and index 0 when it is being
 * turned on, so each array needs at least two entries.
 */
using UnityEngine;

using UnityEngine.UI;

namespace DalreTro.UI{
	public class SettingsManager : MonoBehaviour {

		private UIRoot uiRoot;

		public Sprite[] sound;
		public Sprite[] music;
		public Sprite[] vibrate;

		public Image  soundImg;
		public Image  musicImg;
		public Image  vibrateImg;

		void Awake(){
			uiRoot = GetComponentInParent<UIRoot> ();
		}

		public void onToggleSound(bool b){

			if (HudManager.isSoundEnable) {
				soundImg.overrideSprite = sound[1];
			}
			else{
				soundImg.overrideSprite = sound[0];
			}
			HudManager.isSoundEnable = !HudManager.isSoundEnable; 
			// The event is built from the negated toggle argument, not from
			// HudManager.isSoundEnable.
			uiRoot.invokeEventListener (new SoundActionEvent(!b));

		}

		public void onToggleMusic(bool b){
			if (HudManager.isMusicEnable) {
				musicImg.overrideSprite = music[1];
			}
			else{
				musicImg.overrideSprite = music [0];
			}
			HudManager.isMusicEnable = !HudManager.isMusicEnable; 
			uiRoot.invokeEventListener (new MusicActionEvent(!b));
		}

		public void onToggleVibrate(bool b){
			if (HudManager.isVibrateEnable) {
				vibrateImg.overrideSprite = vibrate[1];
			}
			else{
				vibrateImg.overrideSprite = vibrate [0];
			}
			HudManager.isVibrateEnable = !HudManager.isVibrateEnable; 
			uiRoot.invokeEventListener (new VibrateActionEvent(!b));
		}


	}
}

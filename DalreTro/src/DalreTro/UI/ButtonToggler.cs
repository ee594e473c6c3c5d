/*
 * Drives one toggle button that swaps its sprite and slides a container of cards in or out.
 * Turning it on activates the container, brings it to the front, tweens it up to its parent's
 * origin and starts a grey-to-white pulse on every card image. Turning it off first clears each
 * card's focus_bg Toggle, then sends the container to the back, tweens it down and deactivates it
 * when the tween finishes. A second named tween pulses this button's own tint. Each pulse is
 * stopped by the name it was started with, and stopping it resets the tint to white.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI {
	public class ButtonToggler : MonoBehaviour {

		public Sprite pressed;
		public Sprite unPressed;
		public GameObject cardsContainer;
		private Image btnImage;
		/// <summary>
		/// Dim tint used by setBtnColorOnOff(false): each RGB channel is 49/255 at full alpha.
		/// </summary>
		Color fade = new Color(49f/255f, 49f/255f, 49f/255f, 1);

		// Use this for initialization
		void Start () {
			// btnImage is only assigned here, so every tint and sprite call depends on Start
			// having already run.
			btnImage = GetComponent<Image>();
		}

		public void OnToggleChange(bool isOn){
			if(isOn){	
				btnImage.overrideSprite = pressed;
				ShowCards();
			} else {
				btnImage.overrideSprite = unPressed;
				HideCards();
			}
		}


		public void OnClickDeal(){
			GetComponent<Toggle>().isOn = false;
		}

		public void setBtnColorOnOff(bool isOn){
			if(isOn) {
				btnImage.color = Color.white;
			} else {
				btnImage.color = fade;
			}
		}

		public void startSuitBtnAnim(){
			// Tweens a value from 50/255 (about 0.196) to 1 over 0.5 s, ping-ponging with no end,
			// and sends each step to OnUpdateSuitBtn; stopSuitBtnAnim cancels it by the same name.
			iTween.ValueTo(gameObject, iTween.Hash("name", "suit btn anim", "from", 50f/255f, "to", 1, "time", 0.5f, "onUpdate", "OnUpdateSuitBtn", "loopType", iTween.LoopType.pingPong));
		}

		void OnUpdateSuitBtn(float rgb){
			btnImage.color = new Color(rgb, rgb, rgb, 1);
		}

		public void stopSuitBtnAnim(){
			iTween.StopByName("suit btn anim");
			// Stopping leaves whatever grey the pulse last set, so the tint is put back to white.
			btnImage.color = Color.white;
		}

		void HideCards(){
			// Card toggles are cleared before the container moves, so any card that was selected
			// is deselected while it is still visible.
			OffToggle();
			cardsContainer.transform.SetAsFirstSibling ();
			// Moves to world y -10 over 1 s; onCompleteHideCards runs on this object afterwards
			// and deactivates the container.
			iTween.MoveTo(cardsContainer, iTween.Hash("y", -10, "time", 1, "easeType", iTween.EaseType.easeOutExpo, "onComplete", "onCompleteHideCards", "onCompleteTarget", gameObject));
			stopCardAnim();
		}

		public void onCompleteHideCards(){
			cardsContainer.SetActive(false);
		}
		void ShowCards(){
			cardsContainer.SetActive(true);
			cardsContainer.transform.SetAsLastSibling ();
			// The target is the world y of the parent's origin, so the container settles level
			// with its parent.
			iTween.MoveTo(cardsContainer, iTween.Hash("y", cardsContainer.transform.parent.TransformPoint(Vector3.zero).y, "time", 1, "easeType", iTween.EaseType.easeOutExpo));
			startCardAnim();
		}

		public void stopCardAnimation(){
			stopCardAnim();
		}

		public void startCardAnimation(){
			startCardAnim();
		}


		public void startCardAnim(){
			iTween.ValueTo(gameObject, iTween.Hash("name", "card anim" ,"from", 50f/255f, "to", 1, "time", 0.5f, "onUpdate", "OnUpdateCardBtn", "loopType", iTween.LoopType.pingPong));
		}

		public void stopCardAnim(){
			iTween.StopByName("card anim");
			setWhiteColorOfCards();
		}

		void OnUpdateCardBtn(float rgb){
			foreach(Transform child in cardsContainer.transform){
				// Every child must contain focus_bg/card with an Image; the pulse value is used
				// for R, G and B, and alpha defaults to 1.
				child.FindChild("focus_bg").FindChild("card").GetComponent<Image>().color = new Color(rgb, rgb, rgb);
			}
		}


		void setWhiteColorOfCards(){
			foreach(Transform child in cardsContainer.transform){
				child.FindChild("focus_bg").FindChild("card").GetComponent<Image>().color = Color.white;
			}
		}



		void OffToggle(){
			foreach(Transform child in cardsContainer.transform){
				// Only toggles that are on get switched off, so only a selected card receives a
				// change event.
				if(child.FindChild("focus_bg").GetComponent<Toggle>().isOn){
					child.FindChild("focus_bg").GetComponent<Toggle>().isOn = false;
				}
			}
		}
	}
}

/*
 * Handles selection of one card through its focus_bg Toggle. Selecting the card raises it to local
 * y 50, turns its focus image white, pauses the shared card pulse and starts pulsing the deal
 * button. Deselecting reverses each of these steps and restarts the shared pulse. In both cases
 * the deal button is told the new state and this card's string.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI {
	public class CardsToggler : MonoBehaviour {
		Image focus;
		public GameObject deal;
		public string card;
		public ButtonToggler btnToggler;
		Image dealBtn;
		Image cardImg;
		// Use this for initialization
		void Start () {
			focus = GetComponent<Image>();
			dealBtn = deal.GetComponent<Image>();
			cardImg = transform.FindChild("card").GetComponent<Image>();
		}

		public void OnToggleChange(bool isOn){
			if(isOn){
				btnToggler.stopCardAnimation();
				focus.color = Color.white;
				// Only y changes, to 50 in local space; x and z are kept.
				transform.localPosition = new Vector3(transform.localPosition.x, 50, transform.localPosition.z);
				startDealBtnAnim();
			} else {
				btnToggler.startCardAnimation();
				focus.color = Color.black;
				transform.localPosition = Vector3.zero;
				stopDealBtnAnim();
			}
			// The card string is passed even when deselecting, and DealButtonToggle.enable ignores
			// it in that case.
			deal.GetComponent<DealButtonToggle>().enable(isOn, card);

		}
		void startDealBtnAnim(){
			iTween.ValueTo(gameObject, iTween.Hash("name", "deal btn anim", "from", 50f/255f, "to", 1, "time", 0.5f, "onUpdate", "OnUpdateDealBtn", "loopType", iTween.LoopType.pingPong));
		}
		void stopDealBtnAnim(){
			iTween.StopByName("deal btn anim");
		}
		void OnUpdateDealBtn(float rgb){
			dealBtn.color = new Color(rgb, rgb, rgb);
		}
	}
}

/*
 * CardDealEvent carries the chosen card string under one fixed id. DealButtonToggle keeps its
 * Button disabled and grey until enable(true, card) stores the card and turns it white. A click
 * sends the stored card to the UIRoot found among its parents.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI {
	public struct CardDealEvent : UIEvent {
		public const string CARD_DEAL_EVENT = "CARD DEAL EVENT";
		public string card;
		
		public CardDealEvent(string card){
			this.card = card;
		}
		public string Id {
			get {
				return CARD_DEAL_EVENT;
			}
		}
	}

	public class DealButtonToggle : MonoBehaviour {
		Image btnImage;
		string cardValue;
		UIRoot uiRoot;
		void Awake(){
			// Looked up in Awake so it is ready before any click can arrive.
			uiRoot = GetComponentInParent<UIRoot>();
		}
		// Use this for initialization
		void Start () {
			btnImage = GetComponent<Image>();
			btnImage.color = new Color(50f/255f, 50f/255f, 50f/255, 1);
			GetComponent<Button>().enabled = false;
		}
		public void OnClickDeal(){
			uiRoot.invokeEventListener(new CardDealEvent(cardValue));
		}

		public void enable(bool isEnable, string card){
			// The grey is reapplied on every call and is replaced by white only when enabling.
			btnImage.color = new Color(50f/255f, 50f/255f, 50f/255, 1);
			if(isEnable){
				cardValue = card;
				btnImage.color = Color.white;
			}
			GetComponent<Button>().enabled = isEnable;
		}

	}
}

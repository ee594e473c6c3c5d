using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI {
	/// <summary>
	/// Popup button event; screenNum tells the listener which popup screen sent it, and amount is 0
	/// unless given.
	/// </summary>
	public struct DoubleOrNothingPopupEvent : UIEvent {
		public const string ON_CLICK_FREE_CHIPS = "on click free chips";
		public const string ON_CLICK_GET_CHIPS = "on click get chips";
		public const string ON_CLICK_NEXT = "on click next";

		string eventID;
		public double amount;
		public int screenNum;

		public DoubleOrNothingPopupEvent(string id, int screenNum){
			this.amount = 0;
			this.eventID = id;
			this.screenNum = screenNum;
		}
		public DoubleOrNothingPopupEvent(string id, double amount, int screenNum){
			this.amount = amount;
			this.eventID = id;
			this.screenNum = screenNum;
		}

		public string Id {
			get {
				return eventID;
			}
		}
	}



	/// <summary>
	/// Setup data for the popup; the three multiples are the payouts for guessing colour, suit or
	/// exact card.
	/// </summary>
	public struct DoubleOrNothingPopupInfo : UIInfo {
		public double bankroll;
		public double[] bets;
		public float colorMultiple;
		public float suitMultiple;
		public float exactCardMultiple;
		public int screenNumber;
		public int level;

		/// <summary>
		/// level defaults to 6 when the caller leaves it out.
		/// </summary>
		public DoubleOrNothingPopupInfo(double bankroll, double[] bets, float colorMultiple, float suitMultiple, float exactCardMultiple, int screenNumber, int level = 6){
			this.bankroll = bankroll;
			this.bets = bets;
			this.colorMultiple = colorMultiple;
			this.suitMultiple = suitMultiple;
			this.exactCardMultiple = exactCardMultiple;
			this.screenNumber = screenNumber;
			this.level = level;
		}

		public string Id {
			get {
				return "double or nothing game popup";
			}
		}
	}
}

using System;

namespace DalreTro.UI
{
	/// <summary>
	/// Player action info.
	/// </summary>
	public struct PlayerActionInfo : UIInfo
	{
		public PlayerAction[] actions;
		public int seatIndex;
		public float actionTime;
		public bool isTurnOnceAgain;

		public PlayerActionInfo (PlayerAction[] actions, int seatIndex, float actionTime, bool isTurnOnceAgain)
		{
			this.actions = actions;
			this.seatIndex = seatIndex;
			this.actionTime = actionTime;
			this.isTurnOnceAgain = isTurnOnceAgain;

			// A null action list skips the all in rewrite, so the struct holds the arrays exactly
			// as given.
			if (actions == null)
				return;
			
			// Seat 0 keeps its action list but loses all in whenever raise or bet is offered;
			// every other seat has raise and bet renamed to all in.
			if (seatIndex == 0) {
				//check for all in action, all in action is not 
				//allowed when player can raise of bet
				if (!isAllInActive ())
					removeAllIn ();
			} else {
				//if not main player then add all in
				removeRaiseOrBet ();
			}
		}

		/// <summary>
		/// Gets an empty player action info.
		/// </summary>
		/// <value>The empty info.</value>
		public static PlayerActionInfo NULL {
			// The default struct has a null action list, seat 0 and zero time; the HUD passes it
			// only to hide the action UI.
			get{return new PlayerActionInfo ();}
		}

		private bool isAllInActive ()
		{
			for (int i = 0; i < actions.Length; i++) {
				//if found raise or bet action
				if (actions [i].action.ToUpper() == "RAISE" || actions [i].action.ToUpper() == "BET") {
					return false;
				}
			}

			//no raise or bet action found
			return true;
		}

		/// <summary>
		/// Every raise or bet entry is renamed in place, so a list holding both gets two ALL_IN
		/// entries.
		/// </summary>
		private void removeRaiseOrBet ()
		{
			for (int i = 0; i < actions.Length; i++) {
				//if found raise or bet action
				if (actions[i].action.ToUpper() == "RAISE" || actions[i].action.ToUpper() == "BET") {
					//turn raise or bet into all in
					actions[i].action = "ALL_IN";
				}
			}
		}

		/// <summary>
		/// if raise active, then make all in inactive
		/// </summary>
		private void removeAllIn()
		{
			for (int i = 0; i < actions.Length; i++) {
				//if found all in action
				if (actions[i].action.ToUpper() == "ALL_IN") {
					//make all in inactive
					actions[i].action = "FOLD";
					// Only the first ALL_IN becomes FOLD; any later ALL_IN entries stay.
					break;
				}
			}
		}

		public string Id {
			// Every info struct here shares this id, so they all route to the same heads-up
			// display screen.
			get{return "HEADS_UP_DISPLAY";}
		}
	}

	/// <summary>
	/// Sound toggle info.
	/// </summary>
	public struct SoundToggleInfo : UIInfo
	{
		public bool isSoundEnable;
		public bool isMusicEnable;
		public bool isVibrateEnable;

		public SoundToggleInfo (bool isSoundEnable, bool isMusicEnable, bool isVibrateEnable)
		{
			this.isSoundEnable = isSoundEnable;
			this.isMusicEnable = isMusicEnable;
			this.isVibrateEnable = isVibrateEnable;
		}

		public string Id {
			get{return "HEADS_UP_DISPLAY";}
		}
	}

	/// <summary>
	/// Show pre emptive moves info.
	/// </summary>
	public struct ShowPreEmptiveMovesInfo : UIInfo
	{
		public string[] preEmptiveMoves;

		public ShowPreEmptiveMovesInfo (string[] preEmptiveMoves)
		{
			this.preEmptiveMoves = preEmptiveMoves;
		}

		public string Id {
			get{return "HEADS_UP_DISPLAY";}
		}
	}

	public struct PrivateTableShowStartButtonInfo : UIInfo
	{
		public int timeInSeconds;
		public string roomID;

		public PrivateTableShowStartButtonInfo (int timeInSeconds, string roomID = "798789978")
		{
			this.timeInSeconds = timeInSeconds;
			this.roomID = roomID;
		}

		public string Id {
			get{return "HEADS_UP_DISPLAY";}
		}
	}

	public struct PrivateTableHideStartButtonInfo : UIInfo
	{
		public string Id {
			get{return "HEADS_UP_DISPLAY";}
		}
	}

	/// <summary>
	/// Hide pre emptive moves info.
	/// </summary>
	public struct HidePreEmptiveMovesInfo : UIInfo
	{
		public string Id {
			get{return "HEADS_UP_DISPLAY";}
		}
	}
}

/*
 * Defines value-type UIEvent messages that UI components pass to UIRoot.invokeEventListener. Each
 * one exposes a string Id that listeners route on, plus its payload fields. Most return a fixed
 * constant as their Id, so a listener can match on that constant. PrivateTableTimerCompleteEvent
 * instead takes its Id at construction. Because these are structs, each event is copied when
 * passed and carries its data with it.
 */
using UnityEngine;

namespace DalreTro.UI
{
	/// <summary>
	/// Sound action event.
	/// </summary>
	public struct SoundActionEvent: UIEvent {

		public const string SOUND_ACTION_EVENT = "SOUND_ACTION_EVENT";

		/// <summary>
		/// Toggle state passed to listeners as given. The music and vibrate events below use the
		/// same shape.
		/// </summary>
		public bool enable;

		public SoundActionEvent(bool b) {
			enable = b;
		}

		public string Id {
			get {
				return SOUND_ACTION_EVENT;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[SoundActionEvent: enable={0}]", enable);
		}
	}

	/// <summary>
	/// Music action event.
	/// </summary>
	public struct MusicActionEvent: UIEvent {

		public const string MUSIC_ACTION_EVENT = "MUSIC_ACTION_EVENT";

		public bool enable;

		public MusicActionEvent(bool b) {
			enable = b;
		}

		public string Id {
			get {
				return MUSIC_ACTION_EVENT;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[MusicActionEvent: enable={0}]", enable);
		}
	}

	/// <summary>
	/// Vibrate action event.
	/// </summary>
	public struct VibrateActionEvent: UIEvent {

		public const string VIBRATE_ACTION_EVENT = "VIBRATE_ACTION_EVENT";

		public bool enable;

		public VibrateActionEvent(bool b) {
			enable = b;
		}

		public string Id {
			get {
				return VIBRATE_ACTION_EVENT;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[VibrateActionEvent: enable={0}]", enable);
		}
	}

	/// <summary>
	/// Chat action event.
	/// </summary>
	public struct ChatActionEvent: UIEvent {

		public const string CHAT_ACTION_EVENT = "CHAT_ACTION_EVENT";

		public string message;

		public ChatActionEvent(string message) {
			this.message = message;
		}

		public string Id {
			get {
				return CHAT_ACTION_EVENT;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[ChatActionEvent: message={0}]", message);
		}
	}

	/// <summary>
	/// Poker action event.
	/// </summary>
	public struct PlayerActionEvent: UIEvent {

		public const string POKER_ACTION_EVENT = "POKER_ACTION_EVENT";

		/// <summary>
		/// Action name and amount. PokerActionManager builds it from its button's name and the
		/// amount worked out from the slider.
		/// </summary>
		public PlayerAction action;

		public PlayerActionEvent(PlayerAction action) {
			this.action = action;
		}

		public string Id {
			get {
				return POKER_ACTION_EVENT;
			}
		}

		public override string ToString ()
		{
			return string.Format ("[PokerActionEvent: action={0}]", action);
		}
	}

	/// <summary>
	/// Player pre decision event.
	/// </summary>
	public struct PlayerPreDecisionEvent: UIEvent {

		public const string POKER_PRE_DECISION_EVENT = "POKER_PRE_DECISION_EVENT";

		/// <summary>
		/// PokerActionManager sends this on every pre-decision toggle change with an amount of 0.
		/// active mirrors the toggle's isOn.
		/// </summary>
		public PlayerAction action;
		public bool active;

		public PlayerPreDecisionEvent(PlayerAction action, bool active) {
			this.action = action;
			this.active = active;
		}

		public string Id {
			get {
				return POKER_PRE_DECISION_EVENT;
			}
		}
	}

	/// <summary>
	/// Player profile event.
	/// </summary>
	public struct PlayerProfileEvent: UIEvent {

		public const string HUD_PLAYER_PROFILE_ID = "HUD_PLAYER_PROFILE";

		public int pIndex;

		/// <summary>
		/// The index is stored as given, with no range check.
		/// </summary>
		public PlayerProfileEvent(int index) {
			pIndex = index;
		}

		public string Id {
			get {
				return HUD_PLAYER_PROFILE_ID;
			}
		}
	}

	/// <summary>
	/// Pre emptive move event.
	/// </summary>
	public struct PreEmptiveMoveEvent: UIEvent {

		public const string PRE_EMPTIVE_MOVES_ID = "pre emptive moves id";

		/// <summary>
		/// Holds the btnType of the toggled button, or an empty string when PreEmptiveBtnToggler
		/// turns the toggle off.
		/// </summary>
		public string preEmptiveMove;

		public PreEmptiveMoveEvent(string preEmptiveMove) {
			this.preEmptiveMove = preEmptiveMove;
		}

		public string Id {
			get {
				return PRE_EMPTIVE_MOVES_ID;
			}
		}
	}

	/// <summary>
	/// Purchase verified done event.
	/// </summary>
	public struct PurchaseVarifiedDoneEvent: UIEvent {

		public const string DONE = "done";

		public string Id {
			get {
				// Returns the same text as DONE, so listeners can match on DONE.
				return "done";
			}
		}
	}

	/// <summary>
	/// Private table timer complete event.
	/// </summary>
	public struct PrivateTableTimerCompleteEvent: UIEvent {

		public const string TIMER_COMPLETE = "private table start now timer complete";
		public const string ON_CLICK_START_BUTTON = "private table on click start button";

		/// <summary>
		/// The Id comes from the constructor, for example TIMER_COMPLETE or ON_CLICK_START_BUTTON.
		/// A parameterless new PrivateTableTimerCompleteEvent() leaves it null.
		/// </summary>
		private string eventID;

		public PrivateTableTimerCompleteEvent(string eventID) {
			this.eventID = eventID;
		}

		public string Id {
			get {
				return eventID;
			}
		}
	}
}

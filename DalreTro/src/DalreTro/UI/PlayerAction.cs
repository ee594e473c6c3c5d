using System;

namespace DalreTro.UI
{
	/// <summary>
	/// One poker move as the HUD shows and sends it: the server's action name and its chips.
	/// </summary>
	public struct PlayerAction
	{
		public string action;
		public double amount;
		/// <summary>
		/// Chips added per step of the raise slider (the small blind).
		/// </summary>
		public double raiseOffset;
		/// <summary>
		/// Chips the player still has after this move, the most a raise or bet can add.
		/// </summary>
		public double toBetOrRaise;

		public static readonly PlayerAction NULL = new PlayerAction();

		public PlayerAction(string action, double amount)
		{
			this.action = action;
			this.amount = amount;
			raiseOffset = 0;
			toBetOrRaise = 0;
		}

		public PlayerAction(string action, double amount, double bankRollAfterMove, double sb)
		{
			this.action = action;
			this.amount = amount;
			raiseOffset = sb;
			toBetOrRaise = bankRollAfterMove;
		}

		/// <summary>
		/// Index of the action name in the Action enum (FOLD 0, CALL 1, ...), ignoring case; -1
		/// for an unknown name.
		/// </summary>
		public static int getActionIndex(string action)
		{
			return Array.IndexOf(Enum.GetNames(typeof(Action)), action.ToUpper());
		}
	}
}

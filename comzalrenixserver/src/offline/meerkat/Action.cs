/*
 * Models one poker action as a type code plus an amount and an amount to call, both rounded to
 * cents. Static factories build actions, some from the game info's amount to call for the current
 * seat, and they fold special cases together: a zero call becomes a check, and a raise with
 * nothing to call becomes a bet. The bool properties classify the type. ActionIndex collapses
 * types into the Holdem fold, check/call and bet/raise indices, and getAction turns such an index
 * back into an action. Text comes from Messages keys.
 */
using System;
namespace com.zalrenix.server.offline.meerkat
{
	
	public class Action {
		
		
		//constants used to verify game type
		public const int INVALID = - 1;
		
		//different forms of an action
		public const int FOLD = 0;
		public const int CHECK = 1;
		public const int CALL = 2;
		public const int BET = 3;
		public const int RAISE = 4;
		public const int SMALL_BLIND = 5;
		public const int BIG_BLIND = 6;
		public const int POST_BLIND = 7;
		public const int ALLIN_PASS = 8;
		public const int MUCK = 9;
		public const int POST_ANTE = 10;
		public const int SIT_OUT = 11;
		public const int POST_DEAD_BLIND = 12;
		private int type = INVALID;
		private double amount = 0.0;
		// for calls or raises, the amount to call 
		private double toCall = 0.0;
		
		/// <summary>
		/// Rounding here lets equivalent compare doubles exactly on rounded values; for example,
		/// 2.346 becomes 2.35.
		/// </summary>
		public Action(int type, double toCall, double amount){
			this.type = type;
			
			//round value to nearest cent...
			this.amount = roundToCents(amount);
			//round to nearest cent
			this.toCall = roundToCents(toCall);
		}
		
		/// <summary>
		/// Compares type, amount and toCall all together; a null argument throws.
		/// </summary>
		public virtual bool equivalent(Action a){
			return type == a.type && amount == a.amount && toCall == a.toCall;
		}
		
		public virtual double Amount {
			get {
				return amount;
			}
			
		}
		
		public virtual double ToCall {
			get {
				return toCall;
			}
			
		}
		
		public virtual int Type {
			get {
				return type;
			}
			
		}

		/// <summary>
		/// This and the blind factories below put the posted sum in amount and leave toCall at
		/// zero.
		/// </summary>
		public static Action postAnte(double toPost)
		{
			return new Action(POST_ANTE, 0, toPost);
		}
		
		public static Action sitout()
		{
			return new Action(SIT_OUT, 0, 0);
		}
		public static Action postBlindAction(double toPost)
		{
			return new Action(POST_BLIND, 0, toPost);
		}
		
		public static Action postDeadBlindAction(double toPost)
		{
			return new Action(POST_DEAD_BLIND, 0, toPost);
		}
		
		public static Action smallBlindAction(double toPost)
		{
			return new Action(SMALL_BLIND, 0, toPost);
		}
		
		public static Action bigBlindAction(double toPost)
		{
			return new Action(BIG_BLIND, 0, toPost);
		}
		
		public static Action foldAction(GameInfo gi)
		{
			return foldAction(gi.getAmountToCall(gi.CurrentPlayerSeat));
		}
		
		public static Action foldAction(double toCall)
		{
			return new Action(FOLD, toCall, 0);
		}
		
		public static Action checkOrFoldAction(GameInfo gi)
		{
			return checkOrFoldAction(gi.getAmountToCall(gi.CurrentPlayerSeat));
		}
		
		public static Action checkOrFoldAction(double toCall)
		{
			// Only a positive amount to call gives a fold; zero or a negative value gives a check.
			if (toCall > 0)
			{
				return new Action(FOLD, toCall, 0);
			}
			return checkAction();
		}
		
		public static Action muckAction()
		{
			return new Action(MUCK, 0, 0);
		}
		
		public static Action checkAction()
		{
			return new Action(CHECK, 0, 0);
		}
		
		public static Action callAction(GameInfo gi)
		{
			return callAction(gi.getAmountToCall(gi.CurrentPlayerSeat));
		}
		
		public static Action callAction(double toCall)
		{
			// Only an amount of exactly zero turns the call into a check.
			if (toCall == 0)
			{
				return checkAction();
			}
			return new Action(CALL, toCall, 0);
		}
			
		public static Action betAction(GameInfo gi)
		{
			return betAction(gi.MinRaise);
		}
		
		public static Action betAction(double amountToRaise)
		{
			return new Action(BET, 0, amountToRaise);
		}
		
		public static Action raiseAction(GameInfo gi)
		{
			return raiseAction(gi, gi.MinRaise);
		}
		
		public static Action raiseAction(GameInfo gi, double amountToRaise)
		{
			return raiseAction(gi.getAmountToCall(gi.CurrentPlayerSeat), amountToRaise);
		}
		
		/// <summary>
		/// A non-positive raise falls back to callAction, which may in turn give a check. With
		/// nothing to call a positive amount becomes a bet: toCall 0 and amount 5 gives BET 5.
		/// </summary>
		public static Action raiseAction(double toCall, double amountToRaise)
		{
			if (amountToRaise <= 0)
			{
				return callAction(toCall);
			}
			else if (toCall == 0)
			{
				return betAction(amountToRaise);
			}
			return new Action(RAISE, toCall, amountToRaise);
		}
		
		public static Action allInPassAction()
		{
			return new Action(ALLIN_PASS, 0, 0);
		}
		
		
		//helper methods to reduce clutter in controller.
		public virtual bool Fold {
			get {
				return type == FOLD;
			}
			
		}
		public virtual bool FoldOrMuck {
			get {
				return type == FOLD || type == MUCK;
			}
			
		}
		public virtual bool Check {
			get {
				return type == CHECK;
			}
			
		}
		public virtual bool Call {
			get {
				return type == CALL;
			}
			
		}
		public virtual bool CheckOrCall {
			get {
				return type == CALL || type == CHECK;
			}
			
		}
		public virtual bool Bet {
			get {
				return type == BET;
			}
			
		}
		public virtual bool Raise {
			get {
				return type == RAISE;
			}
			
		}
		public virtual bool BetOrRaise {
			get {
				return type == BET || type == RAISE;
			}
			
		}
		// small blind, big blind or a posted blind
		public virtual bool Blind {
			get {
				return type == SMALL_BLIND || type == BIG_BLIND || type == POST_BLIND || type == POST_DEAD_BLIND;
			}
			
		}
		// posted blind, live or dead
		public virtual bool Post {
			get {
				return type == POST_BLIND || type == POST_DEAD_BLIND;
			}
			
		}
		public virtual bool PostDeadBlind {
			get {
				return type == POST_DEAD_BLIND;
			}
			
		}
		public virtual bool SmallBlind {
			get {
				return type == SMALL_BLIND;
			}
			
		}
		public virtual bool BigBlind {
			get {
				return type == BIG_BLIND;
			}
			
		}
		public virtual bool AllInPass {
			get {
				return type == ALLIN_PASS;
			}
			
		}
		public virtual bool Sitout {
			get {
				return type == SIT_OUT;
			}
			
		}
		public virtual bool Muck {
			get {
				return type == MUCK;
			}
			
		}
		public virtual bool Ante {
			get {
				return type == POST_ANTE;
			}
		}
		
		public virtual int ActionIndex {
			get {
				
				// CHECK and CALL share index 1 and BET and RAISE share 2, matching Holdem. Blinds,
				// posts, antes, mucks, sit-outs and all-in passes give INVALID (-1).
				switch (type)
				{
					
					
					case FOLD: 
						return 0;
					
					case CHECK: 
						return 1;
					
					case CALL: 
						return 1;
					
					case BET: 
						return 2;
					
					case RAISE: 
						return 2;
					
					default: 
						return INVALID;
					
				}
				
			}
			
		}

		public static Action getAction(int actionIndex, double toCall, double amount)
		{
			// Holdem.CHECK equals Holdem.CALL, so index 1 covers both, and index 0 gives a check
			// when there is nothing to call. Any other index returns null.
			switch (actionIndex)
			{
				case Holdem.FOLD:
					return checkOrFoldAction(toCall);
				
				case Holdem.CALL:
					return callAction(toCall);
				
				case Holdem.RAISE:
					return raiseAction(toCall, amount);
				
				default:
					return null;
			}
		}

		public override string ToString()
		{
			object[] amountArgs = new object[] { formatCash(amount) };
			// Both blind types share one pattern. Calls format toCall, while bets, raises, posts
			// and antes format amount.
			switch (type)
			{
				case SMALL_BLIND:
					return Messages.getString("Action.BlindPattern", amountArgs);
				
				case BIG_BLIND:
					return Messages.getString("Action.BlindPattern", amountArgs);
				
				case POST_BLIND:
					return Messages.getString("Action.PostPattern", amountArgs);
				
				case POST_DEAD_BLIND:
					return Messages.getString("Action.PostDeadPattern", amountArgs);
				
				case POST_ANTE:
					return Messages.getString("Action.AntePattern", amountArgs);
				
				case FOLD:
					return Messages.getString("Action.Fold");
				
				case MUCK:
					return Messages.getString("Action.Muck");
				
				case CHECK:
					return Messages.getString("Action.Check");
				
				case CALL:
					object[] toCallArgs = new object[] { formatCash(toCall) };
					return Messages.getString("Action.CallPattern", toCallArgs);
				
				case BET:
					return Messages.getString("Action.BetPattern", amountArgs);
				
				case RAISE:
					return Messages.getString("Action.RaisePattern", amountArgs);
				
				case ALLIN_PASS:
					return Messages.getString("Action.AllIn");
				
				case SIT_OUT:
					return Messages.getString("Action.SitsOut");
				
				default:
					return Messages.getString("Action.12");
			}
		}

		public virtual string toString2()
		{
			object[] amountArgs = new object[] { formatCash(amount) };
			switch (type)
			{
				case SMALL_BLIND:
					return Messages.getString("Action.SmallBlindLongPattern", amountArgs);
				
				case BIG_BLIND:
					return Messages.getString("Action.BigBlindLongPattern", amountArgs);
				
				case POST_BLIND:
					return Messages.getString("Action.BlindLongPattern", amountArgs);
				
				case POST_DEAD_BLIND:
					return Messages.getString("Action.PostDeadLongPattern", amountArgs);
				
				case POST_ANTE:
					return Messages.getString("Action.AnteLongPattern", amountArgs);
				
				case FOLD:
					return Messages.getString("Action.FoldLong");
				
				case MUCK:
					return Messages.getString("Action.MuckLong");
				
				case CHECK:
					return Messages.getString("Action.CheckLong");
				
				case CALL:
					object[] toCallArgs = new object[] { formatCash(toCall) };
					return Messages.getString("Action.CallLongPattern", toCallArgs);
				
				case BET:
					return Messages.getString("Action.BetLongPattern", amountArgs);
				
				case RAISE:
					return Messages.getString("Action.RaiseLongPattern", amountArgs);
				
				case ALLIN_PASS:
					return Messages.getString("Action.AllInLong");
				
				case SIT_OUT:
					return Messages.getString("Action.SitOutLong");
				
				default:
					return "";
			}
		}

		public static string formatCash(double value)
		{
			if (value == (int)value)
			{
				return "" + value;
			}
			return "" + value;
		}

		public static string formatCashFull(double value)
		{
			return "" + value;
		}

		/// <summary>
		/// False for antes, all-in passes and every blind type, including posted and dead blinds.
		/// </summary>
		public virtual bool Voluntary {
			get {
				return !Ante && !AllInPass && !Blind;
			}
		}

		private double roundToCents(double v)
		{
			// Math.Round rounds midpoints to even: 0.125 becomes 12.5 cents, which rounds to 12
			// and gives 0.12.
			return System.Math.Round(v * 100) / 100;
		}
	}
	}

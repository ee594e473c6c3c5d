/*
 * Holds one user's end-of-hand results for HandOverHandler: identity, win flag, players
 * eliminated, winning hand category, milestone list, achievement flags, room, and an amount stored
 * as a magnitude plus a credit or debit flag. The set methods return the same instance so calls
 * can be chained, as Dealer does. Several flags can also be set through their properties, and the
 * last write through either path wins.
 */
using System;
using System.Collections.Generic;
using com.zalrenix.server.offline.meerkat;

namespace com.zalrenix.server.offline
{
	public class PlayerHandOverStats
	{
		/// <summary>
		/// setAmount stores one of these in flag; a flag of 0 means neither was set, and ToString
		/// prints it as none.
		/// </summary>
		private const int FLAG_CREDIT = 1;
		private const int FLAG_DEBIT = 2;

		private IUser user;
		private byte playersEliminated;
		private byte winningHandRank;
		/// <summary>
		/// Holds whatever list is passed in without copying it; it is null until set.
		/// </summary>
		private List<byte> milestonesAchieved;
		private bool areTenHandsWonInAGame;
		private bool areConsecutiveShowdownsWon;
		private bool areThreeStraightPotsWon;
		private bool isShowdownWinWithKicker;
		private bool isTripleThrough;
		private bool isConsecutiveAllIns;
		private bool isThreeOfAKindComprisedOfThreeKings;
		private bool isWinner;
		private bool isGoodFold;
		private bool isBluff;
		private string room_id;
		private string room_name;
		/// <summary>
		/// Stays non-negative when written by setAmount, which moves the sign into flag.
		/// </summary>
		private double amount;
		private int flag;

		public virtual IUser User
		{
			get
			{
				return user;
			}
		}

		public virtual byte PlayersEliminated
		{
			get
			{
				return playersEliminated;
			}
		}

		public virtual byte WinningHandRank
		{
			get
			{
				return winningHandRank;
			}
		}

		public virtual bool TenHandsWonInAGame
		{
			get
			{
				return areTenHandsWonInAGame;
			}
			set
			{
				this.areTenHandsWonInAGame = value;
			}
		}

		public virtual bool ConsecutiveShowdownsWon
		{
			get
			{
				return areConsecutiveShowdownsWon;
			}
			set
			{
				this.areConsecutiveShowdownsWon = value;
			}
		}

		public virtual bool ThreeStraightPotsWon
		{
			get
			{
				return areThreeStraightPotsWon;
			}
			set
			{
				this.areThreeStraightPotsWon = value;
			}
		}

		public virtual bool ShowdownWinWithKicker
		{
			get
			{
				return isShowdownWinWithKicker;
			}
			set
			{
				isShowdownWinWithKicker = value;
			}
		}

		public virtual bool TripleThrough
		{
			get
			{
				return isTripleThrough;
			}
			set
			{
				isTripleThrough = value;
			}
		}

		public virtual bool ConsecutiveAllIns
		{
			get
			{
				return isConsecutiveAllIns;
			}
			set
			{
				isConsecutiveAllIns = value;
			}
		}

		public virtual bool ThreeOfAKindComprisedOfThreeKings
		{
			get
			{
				return isThreeOfAKindComprisedOfThreeKings;
			}
			set
			{
				isThreeOfAKindComprisedOfThreeKings = value;
			}
		}

		public virtual bool Winner
		{
			get
			{
				return isWinner;
			}
		}

		public virtual bool GoodFold
		{
			get
			{
				return isGoodFold;
			}
		}

		public virtual bool Bluff
		{
			get
			{
				return isBluff;
			}
			set
			{
				isBluff = value;
			}
		}

		public virtual double Amount
		{
			get
			{
				return amount;
			}
		}

		/// <summary>
		/// Writing Flag directly bypasses setAmount, so it can hold any int.
		/// </summary>
		public virtual int Flag{
			get{
				return flag;
			}
			set{
				this.flag = value;
			}
		}

		public virtual List<byte> MilestonesAchieved
		{
			get
			{
				return milestonesAchieved;
			}
			set
			{
				milestonesAchieved = value;
			}
		}

		public virtual PlayerHandOverStats setUser(IUser user)
		{
			this.user = user;
			return this;
		}

		public virtual PlayerHandOverStats setPlayersEliminated(byte playersEliminated)
		{
			this.playersEliminated = playersEliminated;
			return this;
		}

		public virtual PlayerHandOverStats setWinningHandRank(byte winningHandRank)
		{
			this.winningHandRank = winningHandRank;
			return this;
		}

		public virtual PlayerHandOverStats setAreTenHandsWonInAGame(bool areTenHandsWonInAGame)
		{
			this.areTenHandsWonInAGame = areTenHandsWonInAGame;
			return this;
		}

		public virtual PlayerHandOverStats setAreConsecutiveShowdownsWon(bool areConsecutiveShowdownsWon)
		{
			this.areConsecutiveShowdownsWon = areConsecutiveShowdownsWon;
			return this;
		}

		public virtual PlayerHandOverStats setAreThreeStraightPotsWon(bool areThreeStraightPotsWon)
		{
			this.areThreeStraightPotsWon = areThreeStraightPotsWon;
			return this;
		}

		public virtual PlayerHandOverStats setShowdownWinWithKicker(bool isShowdownWinWithKicker)
		{
			this.isShowdownWinWithKicker = isShowdownWinWithKicker;
			return this;
		}

		public virtual PlayerHandOverStats setTripleThrough(bool isTripleThrough)
		{
			this.isTripleThrough = isTripleThrough;
			return this;
		}

		public virtual PlayerHandOverStats setConsecutiveAllIns(bool isConsecutiveAllIns)
		{
			this.isConsecutiveAllIns = isConsecutiveAllIns;
			return this;
		}

		public virtual PlayerHandOverStats setThreeOfAKindComprisedOfThreeKings(bool isThreeOfAKindComprisedOfThreeKings)
		{
			this.isThreeOfAKindComprisedOfThreeKings = isThreeOfAKindComprisedOfThreeKings;
			return this;
		}

		public virtual PlayerHandOverStats setWinner(bool isWinner)
		{
			this.isWinner = isWinner;
			return this;
		}

		public virtual PlayerHandOverStats setGoodFold(bool isGoodFold)
		{
			this.isGoodFold = isGoodFold;
			return this;
		}

		/// <summary>
		/// Zero counts as a credit. Example: -12.5 stores flag 2 and amount 12.5.
		/// </summary>
		public virtual PlayerHandOverStats setAmount(double amount)
		{
			this.Flag = amount >= 0 ? FLAG_CREDIT : FLAG_DEBIT;
			this.amount = System.Math.Abs(amount);
			return this;
		}

		/// <summary>
		/// Calling this after setAmount overrides the flag that setAmount derived from the sign.
		/// </summary>
		public virtual PlayerHandOverStats setFlag(int flag)
		{
			this.flag = flag;
			return this;
		}

		public virtual PlayerHandOverStats setBluff(bool isBluff)
		{
			this.isBluff = isBluff;
			return this;
		}

		public virtual PlayerHandOverStats setMilestonesAchieved(List<byte> milestonesAchieved)
		{
			this.milestonesAchieved = milestonesAchieved;
			return this;
		}

		/// <summary>
		/// Without a user the text is fixed; otherwise the flag is printed as credit, debit or
		/// none.
		/// </summary>
		public override string ToString()
		{
			if(user != null)
				return "id = " + user.Name + 
					", amount = " + this.amount +
						", flag = " + (this.flag == FLAG_CREDIT ? " credit" : (this.flag == FLAG_DEBIT ? " debit" : " none")) +
						", isWinner = " + this.isWinner +
						", players_eliminated = " + playersEliminated +
						", winningHandRank = " + winningHandRank
						;
			return "info not available";
		}

		/// <summary>
		/// Dealer fills the room fields only when the hand has a room; otherwise they stay null.
		/// </summary>
		public virtual string Room_id
		{
			get
			{
				return this.room_id;
			}
			set
			{
				this.room_id = value;
			}
		}

		public virtual string Room_name
		{
			get
			{
				return this.room_name;
			}
			set
			{
				this.room_name = value;
			}
		}

	}
}

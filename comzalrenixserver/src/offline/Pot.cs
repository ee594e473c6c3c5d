using System.Collections.Generic;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// One pot of a hand: its chips, the seats that put chips in (and so may win it), and the most
	/// any one seat has in it. A pot stops growing once a player in it is all in; PotManager then
	/// splits the rest off into a side pot.
	/// </summary>
	public class Pot
	{
		private double value;
		private double upperBound;
		private bool canGrow = true;
		private IList<int> eligiblePlayers = new List<int>();

		public virtual double Value
		{
			get
			{
				return value;
			}
		}

		public virtual double UpperBound
		{
			get
			{
				return upperBound;
			}
			set
			{
				upperBound = value;
			}
		}

		public virtual bool CanGrow
		{
			get
			{
				return canGrow;
			}
			set
			{
				canGrow = value;
			}
		}

		public virtual IList<int> EligiblePlayers
		{
			get
			{
				return eligiblePlayers;
			}
		}

		/// <summary>
		/// Adds the amount (negative to take chips back) and makes the seat eligible.
		/// </summary>
		public virtual void addToPot(double amount, int seat)
		{
			value += amount;
			if (!eligiblePlayers.Contains(seat))
			{
				eligiblePlayers.Add(seat);
			}
		}

		public virtual bool isEligible(int seat)
		{
			return eligiblePlayers.Contains(seat);
		}

		/// <summary>
		/// Moves part of the seat's chips to the other pot; the seat stays eligible for this one.
		/// </summary>
		public virtual void moveToPot(Pot pot, double amount, int seat)
		{
			value -= amount;
			pot.addToPot(amount, seat);
		}
	}
}

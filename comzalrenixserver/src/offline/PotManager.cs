using System;
using System.Collections.Generic;
using com.zalrenix.server.offline.meerkat;

namespace com.zalrenix.server.offline
{

    using UtilPS = util.UtilPS;

    public class PotManager
    {
        private GameInfo gameInfo;
        private IList<Pot> pots = new List<Pot>();

        public PotManager(GameInfo gameInfo)
        {
            this.gameInfo = gameInfo;

            pots.Add(new Pot());
        }

        public PotManager()
        {
            pots.Add(new Pot());
        }

        public virtual Pot getPot(int pot)
        {
            return pots[pot];
        }

        public virtual int NumPots
        {
            get
            {
                return pots.Count;
            }
        }

        public virtual double TotalPotSize
        {
            get
            {
                double potSize = 0;
                foreach (Pot pot in pots)
                {
                    potSize += pot.Value;
                }

                return potSize;
            }
        }

        public virtual void addToPot(int seat, double amount)
        {
            PokerPlayer player = gameInfo.getPlayer(seat);
            double upperBound = player.AmountInPot;
            bool allIn = UtilPS.roundToCents(player.BankRoll - amount) <= 0;
            int currentPotIndex = 0;
            while (!pots[currentPotIndex].CanGrow && pots[currentPotIndex].UpperBound < upperBound)
            {
                currentPotIndex++;
            }
            double amountRemaining = amount;
            while (amountRemaining > 0)
            {
                Pot currentPot = pots[currentPotIndex];
                double amountToMakePotFullSize = UtilPS.roundToCents(currentPot.UpperBound - upperBound);
                // currentPot is the current pot that we are adding amount to
                // currentPotIndex is the index of that pot in pots
                // amountToMakePotFullSize is the difference between currentPot.UpperBound and upperBound
                // In other words, it is the amount of chips that need to be bet to make this pot full
                // amountRemaining is the amount of chips b that still need to be added somewhere
                if (amountRemaining >= amountToMakePotFullSize)
                {
                    // There is more money to add, or just enough for this pot.
                    if (currentPot.CanGrow || amountRemaining == amountToMakePotFullSize)
                    {
                        // We can increase the size of this pot, or there is just the right amount of money.
                        currentPot.addToPot(amountRemaining, seat);
                        currentPot.UpperBound = UtilPS.roundToCents(upperBound + amountRemaining);
                        if (allIn)
                        {
                            // We want to make sure no one can add more money to this pot.
                            currentPot.CanGrow = false;
                        }
                        amountRemaining = 0;
                        upperBound = UtilPS.roundToCents(upperBound + amountRemaining);
                        // There is no need to repeat this loop since there is no amount remaining
                    }
                    else
                    {
                        // The pot is as big as it can become, and there is more money to add.
                        // 1. Subtract the amount that needs to be added
                        amountRemaining = UtilPS.roundToCents(amountRemaining - amountToMakePotFullSize);
                        upperBound = UtilPS.roundToCents(upperBound + amountToMakePotFullSize);
                        currentPot.addToPot(amountToMakePotFullSize, seat);
                        // 2. Add to a new pot
                        currentPotIndex++;
                        if (currentPotIndex == pots.Count)
                        {
                            pots.Add(new Pot());
                        }
                        // There will be an repetition of this loop to add the remaining amount
                    }
                }
                else
                {
                    // There are not enough chips to make the pot full size, this player is all in.
                    currentPot.addToPot(amountRemaining, seat);
                    // Split the pot
                    double bottomHalfSize = 0;
                    if (currentPotIndex > 0)
                    {
                        bottomHalfSize = pots[currentPotIndex - 1].UpperBound;
                    }
                    splitPot(currentPotIndex, seat, UtilPS.roundToCents(upperBound - bottomHalfSize + amountRemaining));
                    amountRemaining = 0;
                }
            }
        }

        private void splitPot(int splitPotIndex, int seat, double splitAmount)
        {
            Pot splitPot = new Pot();
            Pot pot = pots[splitPotIndex];

            // Add the difference of amountInPot for each player in this pot and the size of the split
            // 1. Determine how many seats need to be moved to the split pot
            double bottomHalfSize = 0;
            if (splitPotIndex > 0)
            {
                bottomHalfSize = pots[splitPotIndex - 1].UpperBound;
            }

            foreach (int currSeat in pot.EligiblePlayers)
            {
                PokerPlayer currentPlayer = gameInfo.getPlayer(currSeat);
                double currentAmountInPot = Math.Min(UtilPS.roundToCents(currentPlayer.AmountInPot - bottomHalfSize), UtilPS.roundToCents(pot.UpperBound - bottomHalfSize));
                if (currentAmountInPot > splitAmount)
                {
                    double amountToMove = UtilPS.roundToCents(currentAmountInPot - splitAmount);
                    pot.moveToPot(splitPot, amountToMove, currSeat);

                    // Increase split pot upper bounds
                    double splitPotUpperBound = UtilPS.roundToCents(bottomHalfSize + splitAmount + amountToMove);

                    if (splitPot.UpperBound < splitPotUpperBound)
                    {
                        splitPot.UpperBound = splitPotUpperBound;
                    }
                }
            }
           
            pots.Insert(splitPotIndex + 1, splitPot);
            pot.CanGrow = false;
            pot.UpperBound = UtilPS.roundToCents(bottomHalfSize + splitAmount);
        }

        protected internal virtual void setPot(int potIndex, double amount, int[] seats)
        {
            if (pots.Count <= potIndex)
            {
                pots.Add(new Pot());
            }
            Pot pot = pots[potIndex];
            pot.addToPot(amount, seats[0]);
            for (int x = 1; x < seats.Length; x++)
            {
                pot.addToPot(0, seats[x]);
            }
        }

        public virtual void removeFromPot(int seat, double amount)
        {
            Pot pot = pots[pots.Count - 1];
            if (!pot.EligiblePlayers.Contains(Convert.ToInt32(seat)))
            {
                // should never happen, but hey, we can check!
                return;
            }
            pot.addToPot(-amount, seat);
            if (pot.Value == 0)
            {
                pots.Remove(pots[pots.Count - 1]);
            }
        }
    }

}

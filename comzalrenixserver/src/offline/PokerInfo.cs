/*
 * Holds the live state of one offline poker hand: the seats array of PokerPlayer, blind sizes and
 * seats, the betting stage, whose turn it is, the board cards and the pots kept by PotManager.
 * newHand resets the per-hand state, update applies each action after correctPlayerErrors has
 * clamped it, and moves toAct, lastToAct and lastAggressor. nextStage adds board cards and opens
 * the next betting round, and payout returns any uncalled bet and splits each pot among the lowest
 * OrderRank holders. Every state change is pushed to the registered GameObservers together with
 * the clientListner callback, and getRefreshTable serializes a per-player JSON snapshot that hides
 * other players' hole cards.
 */
using System;
using System.Collections.Generic;
using com.zalrenix.server.client;
using com.zalrenix.server.simplejson;
using com.zalrenix.server.offline.meerkat;
using com.zalrenix.server.util;
using Action = com.zalrenix.server.offline.meerkat.Action;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// Seat-indexed table state. An empty seat is a null entry in players, and most queries scan
	/// every seat, so counts and lookups cost one pass over NumSeats.
	/// </summary>
	public class PokerInfo : GameInfo
	{
		/// <summary>
		/// Betting-structure codes stored in limit; FixedLimit, PotLimit, NoLimit and isNoLimit
		/// compare against these values.
		/// </summary>
		public const int FIXED_LIMIT = 0;
		public const int POT_LIMIT = 1;
		public const int NO_LIMIT = 2;


		/// <summary>
		/// Write-only callback that is stored and then handed to observers with most events; this
		/// class never invokes it itself.
		/// </summary>
		public GameClientOffline.RecieveServerResponse ClientListner {
			set { this.clientListner = value; }
		}

		private bool reverseBlinds = false;
		private bool winnerAnnounced = false;

		/// <summary>
		/// All three stay -1 until newHand assigns them.
		/// </summary>
		private int buttonSeat = -1;
		private int smallBlindSeat = -1;
		private int bigBlindSeat = -1;
		private int numRaises = 0;
		private int numWinners = 0;
		/// <summary>
		/// 0 preflop, 1 flop, 2 turn, 3 river, as read by the stage properties; the private
		/// nextStage(int) maps any other value to -1.
		/// </summary>
		private int stage = 0;
		private int limit = FIXED_LIMIT;
		/// <summary>
		/// toAct is the seat whose turn it is, or -1 once the betting round is closed; lastToAct is
		/// the seat whose action closes the round.
		/// </summary>
		private int toAct = 0;
		private int lastToAct = 0;
		/// <summary>
		/// Seat of the last bet, raise or blind poster, or -1 when there is none; -1 makes
		/// removeUncalledBetFromPot do nothing and makes getPlayersContestingPot start left of the
		/// button.
		/// </summary>
		private int lastAggressor = -1;

		private double ante = 0;
		private double tableLimit = 0;
		private double smallBlind = 0;
		private double bigBlind = 0;
		/// <summary>
		/// Largest bet or raise amount this round, reset to InitialBetSize at each hand and stage.
		/// </summary>
		private double minRaise = 0;

		private string gameID = "";

		/// <summary>
		/// requestTime is a Unix time in milliseconds and turnTime a length in milliseconds; a
		/// requestTime of -1 makes RequestTimeLeft report zero.
		/// </summary>
		private long requestTime = 0;
		private long turnTime = 0;

		private Hand boardCards = new Hand();
		private PokerPlayer[] players;
		private GameClientOffline.RecieveServerResponse clientListner;
		private IRoom room;

		private PotManager potManager;
		/// <summary>
		/// A HashSet, so registering the same observer twice is a no-op and addGameObserver then
		/// returns false.
		/// </summary>
		private HashSet<GameObserver> gameObservers = new HashSet<GameObserver> ();
		private int tableNumber;
		private string tableColor;
		/// <summary>
		/// One Offline per pot with more than one contestant, cleared and rebuilt on each payout.
		/// </summary>
		private List<Offline> offlineList;

		/// <summary>
		/// players starts empty, so NumSeats must be set before setPlayer. The PotManager made here
		/// is replaced by newHand with one bound to this table.
		/// </summary>
		public PokerInfo(IRoom room)
		{
			players = new PokerPlayer[0];
			this.room = room;
			potManager = new PotManager ();
			offlineList = new List<Offline> ();
		}

		/// <summary>
		/// Setting NumSeats allocates a new array, which drops every player already seated.
		/// </summary>
		public int NumSeats
		{
			get
			{
				return players.Length;
			}
			set
			{
				players = new PokerPlayer[value];
			}
		}

		public string GameID {
			get { return this.gameID; }
			set { this.gameID = value; }
		}

		public long TurnTime {
			get { return turnTime; }
			set { turnTime = value; }
		}

		/// <summary>
		/// No checks are made; InitialBetSize, and through it minRaise, derive from bb.
		/// </summary>
		public void setBlinds(double sb, double bb)
		{
			smallBlind = sb;
			bigBlind = bb;
		}

		public double TableLimit
		{
			get
			{
				return tableLimit;
			}
			set
			{
				tableLimit = value;
			}
		}

		public int Limit
		{
			get
			{
				return limit;
			}
			set
			{
				limit = value;
			}
		}

		public bool canRaise(int seat)
		{
			return hasPlayerInSeat(seat) && getPlayer(seat).hasEnoughToRaise();
		}

		/// <summary>
		/// Takes the highest AmountInPotThisRound among committed seats, subtracts this seat's own,
		/// and rounds. Example: top contribution 10, own 4, bankroll 5 gives 6, capped to 5. An
		/// inactive seat owes 0.
		/// </summary>
		public double getAmountToCall(int seat)
		{
			double maxInPot = 0.0;

			if(!isActive(seat))
			{
				return 0.0;
			}

			for(int i = 0; i < NumSeats; i++)
			{
				if(isCommitted(i))
				{
					maxInPot = Math.Max(maxInPot, getPlayer(i).AmountInPotThisRound);
				}
			}

			double diffToCall = UtilPS.roundToCents(maxInPot - getPlayer(seat).AmountInPotThisRound);

			// You can't call more than you have.
			if(diffToCall > getPlayer(seat).BankRoll)
			{
				diffToCall = getPlayer(seat).BankRoll;
			}

			return diffToCall;
		}

		public double Ante {
			get { return this.ante; }
			set { this.ante = value; }
		}

		public double getBankRoll(int seat)
		{
			return hasPlayerInSeat(seat) ? getPlayer(seat).BankRoll : 0;
		}

		/// <summary>
		/// Only the deepest other active stack bounds what this seat can lose or win. Example: own
		/// stack 50, others 30 and 80, gives min(80, 50) = 50.
		/// </summary>
		public double getBankRollAtRisk(int seat)
		{
			double maxBankRoll = 0.0;

			// Only the other active players' stacks can be won from this seat.
			for(int i = 0; i < NumSeats; i++)
			{
				if(i != seat && isActive(i))
				{
					maxBankRoll = Math.Max(maxBankRoll, getBankRoll(i));
				}
			}

			return Math.Min(maxBankRoll, getBankRoll(seat));
		}

		/// <summary>
		/// Expresses the call amount in units of CurrentBetSize. Example: 4 to call with a bet size
		/// of 2 gives 2.
		/// </summary>
		public double getBetsToCall(int seat)
		{
			return isValidSeat(seat) ? getAmountToCall(seat) / CurrentBetSize : 0;
		}

		public int BigBlindSeat
		{
			get
			{
				return bigBlindSeat;
			}
		}

		public double BigBlindSize
		{
			get
			{
				return bigBlind;
			}
		}

		/// <summary>
		/// Returns a copy, so callers cannot change boardCards through it.
		/// </summary>
		public Hand Board
		{
			get
			{
				return new Hand (boardCards);
			}
		}

		public int ButtonSeat
		{
			get
			{
				return buttonSeat;
			}
		}

		public double CurrentBetSize
		{
			get
			{
				return InitialBetSize;
			}
		}


		/// <summary>
		/// The big blind preflop, on the flop and in no-limit games; other limits double it from
		/// the turn on. Example: big blind 1 on the turn in fixed limit gives 2.
		/// </summary>
		public double InitialBetSize
		{
			get
			{
				if(stage < 2 || isNoLimit())
				{
					return bigBlind;
				}

				return UtilPS.roundToCents(bigBlind * 2);
			}
		}

		public bool isNoLimit()
		{
			return limit == NO_LIMIT;
		}

		public int CurrentPlayerSeat
		{
			get
			{
				return toAct;
			}
		}

		/// <summary>
		/// Seconds left as a float. Example: turnTime 15000 with 4000 ms elapsed gives 11.0; once
		/// elapsed reaches turnTime it returns 0.
		/// </summary>
		public float RequestTimeLeft
		{
			get
			{
				if(requestTime == -1)
				{
					return 0;
				}

				long now = DateTimeHelperClass.CurrentUnixTimeMillis();
				long timeElapsed = now - requestTime;

				return timeElapsed < turnTime ? (turnTime - timeElapsed) / 1000f : 0;
			}
		}

		/// <summary>
		/// Each other occupied seat, folded or not, adds at most what this seat can cover: its own
		/// pot contribution plus its bankroll. Example: own 20 in with 30 behind, others in for 100
		/// and 10, gives 50 + 10 + 20 = 80.
		/// </summary>
		public double getEligiblePot(int seat)
		{
			if(!isActive(seat))
			{
				return 0.0;
			}

			double amount = 0.0;

			for(int i = 0; i < NumSeats; i++)
			{
				if((i != seat) && (getPlayer(i) != null))
				{
					amount += Math.Min(getPlayer(i).AmountInPot, getPlayer(seat).AmountInPot + getBankRoll(seat));
				}
			}

			amount += getPlayer(seat).AmountInPot;

			return amount;
		}

		public String LogDirectory
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Pot 0 is the main pot; any higher index is a side pot.
		/// </summary>
		public double MainPotSize
		{
			get
			{
				return potManager.getPot(0).Value;
			}
		}

		public double MinRaise
		{
			get
			{
				return minRaise;
			}
		}

		public int NumActivePlayers
		{
			get
			{
				int num = 0;

				for(int i = 0; i < NumSeats; i++)
				{
					if(isActive(i))
					{
						num++;
					}
				}

				return num;
			}
		}

		public int NumActivePlayersNotAllIn
		{
			get
			{
				int num = 0;

				for(int i = 0; i < NumSeats; i++)
				{
					if(isActive(i) && (!getPlayer(i).AllIn))
					{
						num++;
					}
				}

				return num;
			}
		}

		/// <summary>
		/// Counts every seat with chips left, whether or not the player is active in this hand.
		/// </summary>
		public int NumAvailablePlayers
		{
			get
			{
				int num = 0;

				for(int i = 0; i < NumSeats; i++)
				{
					if(getBankRoll(i) > 0)
					{
						num++;
					}
				}

				return num;
			}
		}

		public int NumRealPlayers
		{
			get
			{
				int num = 0;

				for(int i = 0; i < NumSeats; i++)
				{
					if(hasPlayerInSeat(i) && !getPlayer(i).Bot)
					{
						num++;
					}
				}

				return num;
			}
		}

		public int NumPlayers
		{
			get
			{
				int num = 0;

				for(int i = 0; i < NumSeats; i++)
				{
					if(hasPlayerInSeat(i))
					{
						num++;
					}
				}

				return num;
			}
		}

		public int NumRaises
		{
			get
			{
				return numRaises;
			}
		}

		public int NumSidePots
		{
			get
			{
				// Main pot doesn't count as a side pot
				return (potManager.NumPots - 1);
			}
		}

		/// <summary>
		/// Counts the seats still due to act, including toAct, up to lastToAct; update treats a
		/// result of 1 as the round being over. Returns 0 when no one is to act.
		/// </summary>
		public int NumToAct
		{
			get
			{
				if(toAct == -1)
				{
					return 0;
				}

				int numToAct = 0;
				int seat = toAct;
				numToAct++;

				// This statement is necessary because during the preflop action
				// the big/small blind can hold out actions until long after their
				// forced bets.
				if(PreFlop)
				{
					if(!getPlayer(SmallBlindSeat).hasActedThisRound())
					{
						seat = nextPlayer(seat);
						numToAct++;
					}

					if(!getPlayer(BigBlindSeat).hasActedThisRound())
					{
						seat = nextPlayer(seat);
						numToAct++;
					}
				}

				// Walks forward until reaching lastToAct; all-in seats are passed over without
				// being counted.
				while(seat != lastToAct && seat != -1)
				{
					int nextSeat = seat;

					// Advances to the next active seat, stopping early at lastToAct or on wrapping
					// back to the start.
					while((nextSeat = nextPlayer(nextSeat)) != seat && !isActive(nextSeat) && nextSeat != lastToAct)
					{
						// intentionally left blank
					}

					seat = nextSeat;

					if(!getPlayer(seat).AllIn)
					{
						numToAct++;

						// The count can never legitimately exceed the number of seats, so this
						// bounds the walk.
						if(numToAct > NumSeats)
						{
							// Probably in a heads-up with a folded player, so return now.
							break;
						}
					}
				}

				return numToAct;
			}
		}

		public int NumWinners
		{
			get
			{
				return numWinners;
			}
		}

		// NOTE: Not to be confused with NumActivePlayersNotAllIn, this method
		// only considers those players who are all in.
		public int NumberOfAllInPlayers
		{
			get
			{
				int numAllIn = 0;

				for(int i = 0; i < NumSeats; i++)
				{
					if(hasPlayerInSeat(i) && getPlayer(i).AllIn)
					{
						numAllIn++;
					}
				}

				return numAllIn;
			}
		}

		/// <summary>
		/// Out-of-range seats yield null, so hasPlayerInSeat doubles as a bounds check.
		/// </summary>
		public PokerPlayer getPlayer(int seat)
		{
			return isValidSeat(seat) ? players[seat] : null;
		}

		/// <summary>
		/// Case-insensitive match on Name; the first matching seat wins.
		/// </summary>
		public PokerPlayer getPlayer(string name)
		{
			for(int s = 0; s < NumSeats; s++)
			{
				if(players[s] != null)
				{
					bool isEquals = string.Compare(players[s].Name, name, true) == 0;
					if(hasPlayerInSeat(s) && isEquals)
					{
						return getPlayer(s);
					}
				}
			}

			return null;
		}

		public string getPlayerName(int seat)
		{
			if(hasPlayerInSeat(seat))
			{
				PokerPlayer player = getPlayer(seat);
				return player.Name;
			}

			return null;
		}

		/// <summary>
		/// Builds the user_data object that getRefreshTable embeds per seat, or null for an empty
		/// seat.
		/// </summary>
		public JSONClass getPlayerUserData(int seat)
		{
			if(hasPlayerInSeat(seat))
			{
				PokerPlayer player = getPlayer(seat);

				JSONClass userDataNode = new JSONClass ();
				userDataNode.Add ("avatar_info", player.AvatarInfo);
				userDataNode.Add ("avatar_type", player.AvatarType + "");

				return userDataNode;
			}

			return null;
		}

		public string getPlayerNickName(int seat)
		{
			if(hasPlayerInSeat(seat))
			{
				PokerPlayer player = getPlayer(seat);
				return player.NickName;
			}

			return null;
		}

		/// <summary>
		/// Unlike getPlayer(string), this comparison is case-sensitive; returns the first matching
		/// seat or -1.
		/// </summary>
		public int getPlayerSeat(string name)
		{
			for(int s = 0; s < NumSeats; s++)
			{
				if(name.Equals(getPlayerName(s)))
				{
					return s;
				}
			}

			return -1;
		}

		/// <summary>
		/// Active seats whose total pot contribution reaches potSize, in seat order.
		/// </summary>
		public IList<PokerPlayer> getPlayersInPot(double potSize)
		{
			IList<PokerPlayer> winners = new List<PokerPlayer>();

			for(int seat = 0; seat < NumSeats; seat++)
			{
				if(isActive(seat) && getPlayer(seat).AmountInPot >= potSize)
				{
					winners.Add(getPlayer(seat));
				}
			}

			return winners;
		}

		public double Rake
		{
			get
			{
				return 0.0;
			}
		}

		/// <summary>
		/// Index 0 is the first side pot; anything outside 0..NumSidePots-1 reports 0.
		/// </summary>
		public double getSidePotSize(int index)
		{
			if(index < 0 || index >= NumSidePots)
			{
				return 0;
			}

			// Add 1 because we don't count the main pot as a side pot.
			return potManager.getPot(index + 1).Value;
		}

		public int SmallBlindSeat
		{
			get
			{
				return smallBlindSeat;
			}
		}

		public double SmallBlindSize
		{
			get
			{
				return smallBlind;
			}
		}

		public int Stage
		{
			get
			{
				return stage;
			}
		}

		/// <summary>
		/// Largest amount any player put in during earlier rounds, i.e. total contribution minus
		/// this round's.
		/// </summary>
		public double Stakes
		{
			get
			{
				double stakes = 0.0;

				for(int i = 0; i < NumSeats; i++)
				{
					if(hasPlayerInSeat(i))
					{
						stakes = Math.Max(stakes, getPlayer(i).AmountInPot - getPlayer(i).AmountInPotThisRound);
					}
				}
				return stakes;
			}
		}

		public double TotalPotSize
		{
			get
			{
				return potManager.TotalPotSize;
			}
		}

		/// <summary>
		/// Counts occupied seats that have not acted this round, including folded or all-in
		/// players.
		/// </summary>
		public int Unacted
		{
			get
			{
				int num = 0;

				for(int i = 0; i < NumSeats; i++)
				{
					if(hasPlayerInSeat(i) && !getPlayer(i).hasActedThisRound())
					{
						num++;
					}
				}

				return num;
			}
		}

		public bool inGame(int seat)
		{
			return hasPlayerInSeat(seat) && getPlayer(seat).inGame();
		}

		public bool isActive(int seat)
		{
			return hasPlayerInSeat(seat) && getPlayer(seat).Active;
		}

		public bool isCommitted(int seat)
		{
			return hasPlayerInSeat(seat) && getPlayer(seat).Committed;
		}

		public bool FixedLimit
		{
			get
			{
				return limit == FIXED_LIMIT;
			}
		}

		public bool Flop
		{
			get
			{
				return stage == 1;
			}
		}

		public bool GameOver
		{
			get
			{
				return (NumWinners != 0);
			}
		}

		public bool NoLimit
		{
			get
			{
				return limit == NO_LIMIT;
			}
		}

		/// <summary>
		/// True for stages 1 through 4.
		/// </summary>
		public bool PostFlop
		{
			get
			{
				return (stage == 1 || stage == 2 || stage == 3) || stage == 4;
			}
		}

		public bool PotLimit
		{
			get
			{
				return limit == POT_LIMIT;
			}
		}

		public bool PreFlop
		{
			get
			{
				return stage == 0;
			}
		}

		public bool ReverseBlinds
		{
			get
			{
				return reverseBlinds;
			}
			set
			{
				this.reverseBlinds = value;
			}
		}

		public bool River
		{
			get
			{
				return stage == 3;
			}
		}

		public bool Simulation
		{
			get
			{
				return false;
			}
		}

		public bool Turn
		{
			get
			{
				return stage == 2;
			}
		}

		public bool ZipMode
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Searches clockwise from the seat after seat. Returns -1 for an invalid seat or when no
		/// other seat is active, so a lone active player at seat also yields -1.
		/// </summary>
		public int nextActivePlayer(int seat)
		{
			if(!isValidSeat(seat) || (NumActivePlayers <= 0))
			{
				return -1;
			}

			int next = nextPlayer(seat);

			for(; next != seat && !isActive(next); next = nextPlayer(next))
			{
				// intentionally left blank
			}

			return (next != seat) ? next : -1;
		}

		/// <summary>
		/// Same walk as nextActivePlayer, but all-in seats are skipped as well.
		/// </summary>
		public int nextActivePlayerNotAllIn(int seat)
		{
			if(!isValidSeat(seat) || (NumActivePlayersNotAllIn <= 0))
			{
				return -1;
			}

			int next = nextPlayer(seat);

			for(; next != seat && (!isActive(next) || getPlayer(next).AllIn); next = nextPlayer(next))
			{
				// intentionally left blank
			}

			return (next != seat) ? next : -1;
		}

		/// <summary>
		/// If no other seat is occupied, the loop stops back at seat and returns seat itself, not
		/// -1.
		/// </summary>
		public int nextPlayer(int seat)
		{
			if(!isValidSeat(seat) || (NumPlayers <= 0))
			{
				return -1;
			}

			int next = nextSeat(seat);

			for(; next != seat && !hasPlayerInSeat(next); next = nextSeat(next))
			{
				// intentionally left blank
			}

			return next;
		}

		/// <summary>
		/// Wraps around the table. Example: with 6 seats, seat 5 goes to 0.
		/// </summary>
		public int nextSeat(int seat)
		{
			return !isValidSeat(seat) ? -1 : (seat + 1) % NumSeats;
		}

		/// <summary>
		/// NumSeats is added before the modulo to keep it non-negative. Example: with 6 seats, seat
		/// 0 goes to 5.
		/// </summary>
		public int previousSeat(int seat)
		{
			return !isValidSeat(seat) ? -1 : (seat + NumSeats - 1) % NumSeats;
		}

		public int previousPlayer(int seat)
		{
			if(!isValidSeat(seat) || (NumPlayers <= 0))
			{
				return -1;
			}

			int previous = previousSeat(seat);

			for(; previous != seat && !hasPlayerInSeat(previous); previous = previousSeat(previous))
			{
				// intentionally left blank
			}

			return previous;
		}

		/// <summary>
		/// Unlike nextActivePlayer, this returns seat itself rather than -1 when no other seat is
		/// active; the same holds for the not-all-in variant below.
		/// </summary>
		public int previousActivePlayer(int seat)
		{
			if(!isValidSeat(seat) || (NumPlayers <= 0))
			{
				return -1;
			}

			int previous = previousSeat(seat);

			for(; previous != seat && !isActive(previous); previous = previousSeat(previous))
			{
				// intentionally left blank
			}

			return previous;
		}

		public int previousActivePlayerNotAllIn(int seat)
		{
			if(!isValidSeat(seat) || (NumPlayers <= 0))
			{
				return -1;
			}

			int previous = previousSeat(seat);

			for(; previous != seat && (!isActive(previous) || getPlayer(previous).AllIn); previous = previousSeat(previous))
			{
				// intentionally left blank
			}

			return previous;
		}

		private bool isValidSeat(int seat)
		{
			return seat >= 0 && seat < NumSeats;
		}

		public bool hasPlayerInSeat(int seat)
		{
			return (getPlayer(seat) != null);
		}

		public long RequestTime {
			set { this.requestTime = value; }
		}

		/// <summary>
		/// With at most one active player able to bet, no betting round follows: the uncalled bet
		/// is returned and both toAct and lastToAct become -1. Otherwise action opens left of the
		/// button and closes on the seat before it.
		/// </summary>
		public void nextStage(Hand cardsToAddToBoard)
		{
			if(NumActivePlayersNotAllIn <= 1)
			{
				removeUncalledBetFromPot();
				Pot uncontestedPot = potManager.getPot(potManager.NumPots - 1);
				IList<int> winner = getPlayersContestingPot(uncontestedPot);
				toAct = -1;
				lastToAct = -1;
			}
			else
			{
				toAct = nextActivePlayerNotAllIn(ButtonSeat);
				lastToAct = previousActivePlayerNotAllIn(toAct);
			}

			lastAggressor = -1;
			numRaises = 0;
			boardCards.addHand(cardsToAddToBoard);
			// stage must advance before minRaise is recomputed, so that in limit games the turn
			// and river pick up the doubled bet size.
			stage = nextStage(Stage);
			minRaise = InitialBetSize;

			for(int i = 0; i < NumSeats; i++)
			{
				if(hasPlayerInSeat(i))
				{
					getPlayer(i).newRound();
				}
			}

			// Observers are told only after players were reset and the board was extended.
			observersFireStageEvent();
		}

		/// <summary>
		/// Resets all per-hand state and starts action and closing on the small blind. minRaise is
		/// computed after stage is set to 0, so it equals the big blind.
		/// </summary>
		public void newHand(int buttonSeat, int smallBlindSeat, int bigBlindSeat)
		{
			this.buttonSeat = buttonSeat;
			this.smallBlindSeat = smallBlindSeat;
			this.bigBlindSeat = bigBlindSeat;
			toAct = smallBlindSeat;
			lastToAct = smallBlindSeat;
			lastAggressor = -1;
			numRaises = 0;
			numWinners = 0;
			stage = 0;
			minRaise = InitialBetSize;
			// A fresh PotManager bound to this table, so nothing from the previous hand's pots
			// carries over.
			potManager = new PotManager (this);

			for(int i = 0; i < NumSeats; i++)
			{
				if(hasPlayerInSeat(i))
				{
					getPlayer(i).newHand();
				}
			}

			boardCards = new Hand();

			// Player, pot and board resets come first, so the start and stage events see a clean
			// table.
			observersFireGameStartEvent();

			observersFireStageEvent();
		}

		/// <summary>
		/// Returns the uncalled bet first, so it is never awarded as winnings. Then each pot goes
		/// to its single contestant, or is split among the contestants with the lowest OrderRank.
		/// numWinners is written at the end, which makes GameOver true.
		/// </summary>
		public void payout()
		{
			removeUncalledBetFromPot();

			int numWinners = 0;
			offlineList.Clear ();
			// Need to go backwards to award main pot.
			for(int i = (potManager.NumPots - 1); i >= 0; i--)
			{
				Pot pot = potManager.getPot(i);
				IList<int> playersContestingPot = getPlayersContestingPot(pot);
				int numPotSharingPlayers = 0;

				// This is the simple case. There is only one player so
				// the money doesn't have to be split.
				if(playersContestingPot.Count == 1)
				{
					getPlayer(playersContestingPot[0]).wonHand(pot.Value, false);
					PokerPlayer winner = getPlayer(playersContestingPot[0]);
					Hand revealead = winner.RevealedHand;
					winner.OrderRank = 1;
					winner.IsGameWinner=true;
					// A player who wins several pots is counted once per pot.
					numWinners++;
				}
				else
				{
					// A lower order rank ranks higher, and equal values are collected together as
					// a split.
					int bestHand = int.MaxValue;
					IList<int> winners = new List<int>();
					Offline offline = new Offline ();
					offlineList.Add (offline);

					foreach(int seat in playersContestingPot)
					{
						PokerPlayer p = getPlayer(seat);
						// Each contestant records its result into the Offline made for this pot,
						// using its seat number.
						p.computeResult(offline,seat);
						numPotSharingPlayers++;
					}
					// The whole offlineList is passed, including Offline entries added for pots
					// handled earlier in this payout, so OrderRank values are reassigned across
					// all of them.
					makeSequenceOfWinner(offlineList,playersContestingPot);
					foreach(int seat in playersContestingPot)
					{
						PokerPlayer p = getPlayer(seat);
						int hand = p.OrderRank;

						// Example: ranks 2, 1, 1 leave the two seats ranked 1 as winners sharing
						// the pot.
						if(hand < bestHand)
						{
							winners.Clear();
							winners.Add(seat);
							bestHand = hand;
						}
						else if(hand == bestHand)
						{
							winners.Add(seat);
						}
					}

					numWinners += winners.Count;
					distributeWinMoney(pot.Value, winners, bestHand);
				}
			}

			this.numWinners = numWinners;
		}

		/// <summary>
		/// For category i with several players, marks the players after the first as hand winners
		/// while they match the first player's main-card sum and total Sum, stopping at the first
		/// mismatch; category 9 compares Sum alone.
		/// </summary>
		private void checkWinners(int i,GameHands[] pokerHands)
		{
			if(pokerHands[i].Size > 1)
			{
				int validCardSumforHand = 0;

				if(i!=9)
				{
					validCardSumforHand = getPlayer(pokerHands[i].indexes[0]).getMainCardsSum(i);
					for(int j = 1; j < pokerHands[i].Size; j++)
					{
						if(getPlayer(pokerHands[i].indexes[j]).getMainCardsSum(i)==validCardSumforHand)
						{
							if(getPlayer(pokerHands[i].indexes[j]).Sum==getPlayer(pokerHands[i].indexes[0]).Sum)
							{
								getPlayer(pokerHands[i].indexes[j]).handWinner(true);
								getPlayer(pokerHands[i].indexes[j]).hand = i;
							}
							else
							{
								break;
							}
						}
						else
						{
							break;
						}
					}
				}
				else
				{
					validCardSumforHand = getPlayer(pokerHands[i].indexes[0]).Sum;
					for(int j = 1; j < pokerHands[i].Size; j++)
					{
						if(getPlayer(pokerHands[i].indexes[j]).Sum==getPlayer(pokerHands[i].indexes[0]).Sum)
							getPlayer(pokerHands[i].indexes[j]).handWinner(true);
						else
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks each Offline's pokerHands in index order, so earlier indexes get lower ranks,
		/// which win. A category with one player gets the next rank. GameHands.sort orders a shared
		/// category and returns the running rank, which keeps counting across Offline entries.
		/// </summary>
		private void makeSequenceOfWinner(List<Offline> offlineList,IList<int> playersContestingPot)
		{
			int rank = 0;
			foreach (Offline offline in offlineList) {

				GameHands[] pokerHands = offline.pokerHands;
				int length = pokerHands.Length;
				for (int i=0; i<length; ++i) {
					if(pokerHands[i].Size > 1)
					{
						rank = pokerHands[i].sort(new List<PokerPlayer>(players),CardUtils.ConvertCard(this.Board),i,rank);
						UnityEngine.Debug.LogError(" if : "+rank+" : "+i);
					}

					else if(pokerHands[i].Size > 0)
					{
						players[pokerHands[i].indexes[0]].OrderRank = ++rank;
						players[pokerHands[i].indexes[0]].hand = i;
					}
				}

			}
		}

		/// <summary>
		/// Hands back the part of the last aggressor's bet this round that nobody matched. Example:
		/// aggressor has 50 in this round and the next highest, folded players included, has 20, so
		/// 30 leaves the pot and returns to the aggressor.
		/// </summary>
		private void removeUncalledBetFromPot()
		{
			if(lastAggressor == -1)
			{
				return;
			}

			double bet = getPlayer(lastAggressor).AmountInPotThisRound;
			double secondHighestBet = 0.0;

			for(int seat = 0; seat < NumSeats; seat++)
			{
				if(seat != lastAggressor && getPlayer(seat) != null && getPlayer(seat).AmountInPotThisRound > secondHighestBet)
				{
					secondHighestBet = getPlayer(seat).AmountInPotThisRound;
				}
			}

			double amountUncalled = UtilPS.roundToCents(bet - secondHighestBet);

			if(amountUncalled > 0)
			{
				potManager.removeFromPot(lastAggressor, amountUncalled);
				getPlayer(lastAggressor).wonHand(amountUncalled, true);
			}
		}

		/// <summary>
		/// Notifies observers of the revealed hand, then blocks the calling thread for two seconds.
		/// </summary>
		public void playerShowDown (int seat)
		{			
			PokerPlayer player = getPlayer(seat);
			Hand hand  = player.RevealedHand;
			observersFireHandShown(seat, hand);

			try
			{
				System.Threading.Thread.Sleep(2000);
			}
			catch(Exception)
			{
				// intentionally left blank
			}
		}

		/// <summary>
		/// Splits amount evenly in whole cents; leftover cents go one each to the first winners in
		/// list order. Example: 1.00 among 3 is 100 cents, 33 each, remainder 1, so the first seat
		/// gets 0.34.
		/// </summary>
		private void distributeWinMoney(double amount, IList<int> winners, int handrank)
		{
			if(winners.Count == 0)
			{
				return;
			}

			// First convert $1.33 -> 133 cents for easier math.
			long centsWon = (long)Math.Round((amount * 100));

			// centsWon is a long, so this division truncates to whole cents before converting
			// back.
			double eachWin = UtilPS.roundToCents((centsWon / winners.Count)/100d);
			int remainder = (int)(centsWon % winners.Count);

			foreach(int seat in winners)
			{
				PokerPlayer ppppp = getPlayer(seat);
				if(ppppp.OrderRank == handrank)
				{
					ppppp.IsGameWinner=true;
				}
				double amountWon = eachWin;

				//add 1 cent back to those who are closer to the button.
				if(remainder-- > 0)
				{
					amountWon = UtilPS.roundToCents(amountWon + 0.01);
				}

				getPlayer(seat).wonHand(amountWon, false);
			}
		}

		/// <summary>
		/// Lists eligible, unfolded seats in clockwise order, starting with the last aggressor or
		/// else the first active seat after the button; this order decides who receives odd cents
		/// in distributeWinMoney.
		/// </summary>
		private IList<int> getPlayersContestingPot(Pot pot)
		{
			IList<int> playersInPot = new List<int>();
			int firstPlayerSeat = (lastAggressor == -1) ? nextActivePlayer(buttonSeat) : lastAggressor;
			// -1: the button is the only active player.
			firstPlayerSeat = (firstPlayerSeat == -1) ? buttonSeat : firstPlayerSeat;

			if(pot.isEligible(firstPlayerSeat) && !getPlayer(firstPlayerSeat).Folded)
			{
				playersInPot.Add(firstPlayerSeat);
			}

			for(int i = nextActivePlayer(firstPlayerSeat); i != firstPlayerSeat && i != -1; i = nextActivePlayer(i))
			{
				if(pot.isEligible(i) && !getPlayer(i).Folded)
				{
					playersInPot.Add(i);
				}
			}

			return playersInPot;
		}

		/// <summary>
		/// The action is first rebuilt by correctPlayerErrors and then ignored unless s is the seat
		/// to act. Each branch puts chips into the pot, updates the player and moves toAct.
		/// </summary>
		public void update(Action act, int s)
		{
			if(act != null)
			{
				act = correctPlayerErrors(act, s);
			}
			if((s != CurrentPlayerSeat) || act == null)
			{
				return;
			}

			if(act.AllInPass)
			{
				potManager.addToPot(s, act.Amount);
				getPlayer(s).update(act);
				toAct = nextActivePlayerNotAllIn(CurrentPlayerSeat);
			}
			else if(act.Ante)
			{
				potManager.addToPot(s, act.Amount);
				getPlayer(s).update(act);
				toAct = nextActivePlayerNotAllIn(CurrentPlayerSeat);
			}
			else if(act.Bet)
			{
				// A bet reopens the action: lastToAct becomes the active seat before the bettor,
				// so everyone else must respond.
				potManager.addToPot(s, act.Amount);
				getPlayer(s).update(act);
				numRaises++;

				if(act.Amount > minRaise)
				{
					minRaise = act.Amount;
				}

				toAct = nextActivePlayerNotAllIn(CurrentPlayerSeat);
				lastToAct = previousActivePlayer(s);
				lastAggressor = s;
			}
			else if(act.BigBlind)
			{
				potManager.addToPot(s, act.Amount);
				getPlayer(s).update(act);
				toAct = nextActivePlayerNotAllIn(CurrentPlayerSeat);
				lastAggressor = s;
			}
			else if(act.Call)
			{
				potManager.addToPot(s, act.ToCall);
				getPlayer(s).update(act);

				// In this branch numRaises is 1 only from the small blind post, so no one has bet
				// over the blinds; closing on the big blind gives it the last option preflop.
				if((stage == 0) && (lastToAct == smallBlindSeat) && (numRaises == 1))
				{
					// Original bug due to pre-flop scenario:
					//
					// BB = $1, Facing bet of $10 round first
					//
					// Each player puts in $10 = $20. Hero acts by raising to $20.
					// Small blind now needs to act again.
					lastToAct = bigBlindSeat;
				}

				// NumToAct counts the caller's successor up to the closing seat; a result of 1
				// means the round is complete.
				if(NumToAct == 1)
				{
					// only the aggressor remains
					toAct = -1;
				}
				else
				{
					toAct = nextActivePlayerNotAllIn(s);
				}
			}
			else if(act.Check)
			{
				getPlayer(s).update(act);

				if(NumToAct == 1)
				{
					// only the aggressor remains
					toAct = -1;
				}
				else
				{
					toAct = nextActivePlayerNotAllIn(s);
				}
			}
			else if(act.Fold)
			{
				getPlayer(s).update(act);

				// A fold also ends the round when it leaves a single active player.
				if(NumToAct == 1 || NumActivePlayers == 1)
				{
					// only the aggressor remains
					toAct = -1;
				}
				else
				{
					toAct = nextActivePlayerNotAllIn(s);
				}
			}
			else if(act.Muck)
			{
				// intentionally left blank
			}
			else if(act.Raise)
			{
				// The pot receives the call plus the raise. Example: 4 to call and a raise of 6
				// adds 10.
				potManager.addToPot(s, act.Amount + act.ToCall);
				getPlayer(s).update(act);
				numRaises++;

				if(act.Amount > minRaise)
				{
					minRaise = act.Amount;
				}

				toAct = nextActivePlayerNotAllIn(s);
				lastToAct = previousActivePlayer(s);
				lastAggressor = s;
			}
			else if(act.Sitout)
			{
				// toAct moves on before the player is marked as sitting out.
				toAct = nextActivePlayerNotAllIn(s);
				getPlayer(s).update(act);
			}
			else if(act.SmallBlind)
			{
				// The posted amount is what the corrected action carries: SmallBlindSize, or the
				// whole bankroll when that is less.
				potManager.addToPot(s, act.Amount);
				getPlayer(s).update(act);
				// The big blind acts next regardless of seat order.
				toAct = bigBlindSeat;
				lastAggressor = s;
				numRaises++;
			}
			else
			{
				// An unrecognized action changes no state but still reaches the observer
				// notification below.
				System.Console.WriteLine("Invalid action, PokerInfo.update()");
			}

			// Observers hear of every action except those by a player who is sitting out.
			if(!getPlayer(s).SittingOut)
			{
				observersFireActionEvent(s, act);
			}
		}

		/// <summary>
		/// Rebuilds the action from table state: fold, check and call take the current amount to
		/// call, so a check facing a bet becomes a call. Bets become raises whose total is capped
		/// at the bankroll. Example: bankroll 30, 10 to call, 50 requested, so a raise of 20.
		/// </summary>
		public Action correctPlayerErrors(Action act, int s)
		{
			PokerPlayer player = getPlayer(s);

			switch(act.Type)
			{
			case Action.FOLD:
				return Action.foldAction(getAmountToCall(s));
			case Action.CHECK:
			case Action.CALL:
				return Action.callAction(getAmountToCall(s));
			case Action.BET:
			case Action.RAISE:
				double amount = UtilPS.roundToCips(act.Amount);
				double amountToCall = getAmountToCall(s);
				double amountForRaise = affordableBet(amount + amountToCall, player) - amountToCall;
				return Action.raiseAction(amountToCall, amountForRaise);
			case Action.SMALL_BLIND:
				return Action.smallBlindAction(affordableBet(act.Amount, player));
			case Action.BIG_BLIND:
				return Action.bigBlindAction(affordableBet(act.Amount, player));
			case Action.POST_BLIND:
				return Action.postBlindAction(affordableBet(act.Amount, player));
			case Action.ALLIN_PASS:
				return Action.allInPassAction();
			case Action.MUCK:
				return Action.muckAction();
			case Action.POST_ANTE:
				return Action.postAnte(affordableBet(act.Amount, player));
			case Action.SIT_OUT:
				return act;
			default:
				return act;
			}
		}


		/// <summary>
		/// Fold and all-in pass are always offered. A bet or raise needs a bankroll strictly above
		/// MinRaise, plus the amount to call, and a call needs a bankroll strictly above the amount
		/// to call.
		/// </summary>
		public IList<Action> getPossibleActions(int s)
		{
			IList<Action> actions = new List<Action>();

			double amountToCall = getAmountToCall(s);
			actions.Add(Action.foldAction(amountToCall));
			actions.Add(Action.allInPassAction());
			double bankroll = getBankRoll(s);

			if(amountToCall <= 0)
			{
				actions.Add(Action.checkAction());

				if(bankroll > MinRaise)
				{
					actions.Add(Action.betAction(this));
				}
			}
			else
			{
				if(bankroll > amountToCall)
				{
					actions.Add(Action.callAction(amountToCall));
				}

				if(bankroll > MinRaise + amountToCall)
				{
					actions.Add(Action.raiseAction(this));
				}
			}

			return actions;
		}

		/// <summary>
		/// Commits the whole bankroll: a raise of whatever exceeds the call, else a call of the
		/// bankroll. Example: bankroll 25 with 10 to call gives a raise of 15.
		/// </summary>
		public Action getAllInAction(int seat)
		{
			double bankroll = getBankRoll(seat);
			double amountToCall = getAmountToCall(seat);
			double raiseAmount = bankroll - amountToCall;

			if(raiseAmount > 0)
			{
				return Action.raiseAction(amountToCall, raiseAmount);
			}
			else
			{
				return Action.callAction(bankroll);
			}
		}

		/// <summary>
		/// Caps bet at the player's bankroll and rounds to cents.
		/// </summary>
		private double affordableBet(double bet, PokerPlayer player)
		{
			if(bet <= player.BankRoll)
			{
				return UtilPS.roundToCents(bet);
			}
			else
			{
				return UtilPS.roundToCents(player.BankRoll);
			}
		}

		/// <summary>
		/// Advances 0 to 1 to 2 to 3; the river or any other value yields -1.
		/// </summary>
		private int nextStage(int s)
		{
			switch(s)
			{
			case 0:
				return 1;
			case 1:
				return 2;
			case 2:
				return 3;
			}

			return -1;
		}

		/// <summary>
		/// A null player is ignored, so this cannot empty a seat; removePlayer does that. The
		/// player is linked back to this table.
		/// </summary>
		public void setPlayer(int seat, PokerPlayer player)
		{
			if(player != null)
			{
				players[seat] = player;
				player.setGameInfo(this);
			}
		}

		public PotManager PotManager
		{
			get
			{
				return potManager;
			}
		}

		public bool addGameObserver(GameObserver observer)
		{
			return gameObservers.Add(observer);
		}

		public bool removeGameObserver(GameObserver observer)
		{
			return gameObservers.Remove(observer);
		}

		/// <summary>
		/// HashSet iteration order is unspecified, so observers are notified in no guaranteed
		/// order; the same holds for each fire method below.
		/// </summary>
		private void observersFireGameStartEvent()
		{
			foreach (GameObserver observer in gameObservers) {
				observer.gameStartEvent (this, clientListner);
			}
		}

		private void observersFireStageEvent()
		{
			foreach (GameObserver observer in gameObservers) {
				observer.stageEvent (stage, clientListner);
			}
		}

		private void observersFireActionEvent(int seat, Action action)
		{
			foreach (GameObserver observer in gameObservers) {
				observer.actionEvent (seat, action, clientListner);
			}
		}

		public void observersFireDealHoleCardsEvent()
		{
			foreach (GameObserver observer in gameObservers) {
				observer.dealHoleCardsEvent (clientListner);
			}
		}

		public void observersFireGameOverEvent()
		{
			foreach (GameObserver observer in gameObservers) {
				observer.gameOverEvent (clientListner);
			}
		}

		/// <summary>
		/// Unlike the other events, the win event is not given clientListner.
		/// </summary>
		public void observersFireWin(int seat, double amount, string handName)
		{
			foreach (GameObserver observer in gameObservers) {
				observer.winEvent (seat, amount, handName);
			}
		}

		public void observersFireHandShown(int seat, Hand hand)
		{
			foreach (GameObserver observer in gameObservers) {
				observer.showdownEvent (seat, hand.FirstCard, hand.SecondCard, clientListner);
			}
		}

		/// <summary>
		/// This and the following seat-level events reach only observers that are PokerPlayer
		/// instances.
		/// </summary>
		public void observersFireUserKickOutEvent(int seat, string message)
		{
			foreach (GameObserver observer in gameObservers) {
				if (observer is PokerPlayer) {
					((PokerPlayer)observer).userKickOutEvent (seat,message,clientListner);
				}
			}
		}

		public void observersFireChangeTableColor()
		{
			foreach (GameObserver observer in gameObservers) {
				if (observer is PokerPlayer) {
					((PokerPlayer)observer).tableColorChange (clientListner);
				}
			}
		}

		public void observersFireUserRejoinPopupEvent(int seat, string message)
		{
			foreach (GameObserver observer in gameObservers) {
				if (observer is PokerPlayer) {
					((PokerPlayer)observer).userRejoinPopupEvent (seat,message,clientListner);
				}
			}
		}

		public void observersFireUserLeftEvent(int seat)
		{
			foreach (GameObserver observer in gameObservers) {
				if (observer is PokerPlayer) {
					((PokerPlayer)observer).userLeftEvent (seat, clientListner);
				}
			}
		}

		public void observersFireUserJoinedEvent(int seat, PokerPlayer player)
		{
			foreach (GameObserver observer in gameObservers) {
				if (observer is PokerPlayer) {
					((PokerPlayer)observer).userJoinedEvent (seat, player,clientListner);
				}
			}

		}

		public void observersFireRequestPlayerAction(int seat)
		{
			foreach (GameObserver observer in gameObservers) {
				if (observer is PokerPlayer) {
					((PokerPlayer)observer).requestPlayerAction (seat, clientListner);
				}
			}
		}

		/**
		 * This method is for refresh table of a player
		 * @param name : name of player 
		 * @return string containing json formate data 
		 */

		public string getRefreshTable (string name)
		{
			// Builds the snapshot for the player called name. On any exception it logs it and
			// returns the fixed error string instead of JSON.
			try {
				JSONClass refreshTableNode = UtilPS.getBasicJson("refresh_table",0,"result_ok",room);

				JSONClass tableStakeNode = new JSONClass();
				tableStakeNode.Add("small_blind",SmallBlindSize + "");
				tableStakeNode.Add("big_blind", BigBlindSize + "");

				refreshTableNode.Add("table_stake",tableStakeNode);

				refreshTableNode.Add("table_number", TableNumber + "");

				refreshTableNode.Add("table_color", TableColor);


				JSONArray seatArrayNode = new JSONArray();
				for(int seatIndex = 0;seatIndex<NumSeats;seatIndex++)
				{
					// Seats whose player has left are omitted from the snapshot.
					if(hasPlayerInSeat(seatIndex) && !getPlayer(seatIndex).IsLeft)
					{
						JSONClass seatObjectNode = new JSONClass();

						seatObjectNode.Add("player_index",seatIndex + "");

						string name1 = getPlayerName(seatIndex);
						name1 = string.IsNullOrEmpty (name1) ? "" : name1;
						seatObjectNode.Add("player_id",name1);

						name1 = getPlayerNickName(seatIndex);
						name1 = string.IsNullOrEmpty (name1) ? "" : name1;
						seatObjectNode.Add("player_name",name1);

						seatObjectNode.Add("player_role","player");

						seatObjectNode.Add("is_active",!getPlayer(seatIndex).SittingOut + "");

						seatObjectNode.Add("user_data",getPlayerUserData (seatIndex));

						seatObjectNode.Add("fb_id","");

						seatObjectNode.Add("image_url","");

						seatObjectNode.Add("playing_money",getBankRoll(seatIndex) + "");

						seatObjectNode.Add("seat_name",smallBlindSeat == seatIndex ? "sb" : bigBlindSeat == seatIndex ? "bb" : "xx");

						// Possible actions and the remaining time appear only on the seat whose
						// turn it is.
						if(CurrentPlayerSeat == seatIndex)
						{
							JSONArray possibleActionArrayNode = new JSONArray();
							foreach(Action action in getPossibleActions(seatIndex))
							{
								JSONClass actionNode = getPlayer(seatIndex).getActionNode(action);
								possibleActionArrayNode.Add(actionNode);
							}
							seatObjectNode.Add("possible_action_array",possibleActionArrayNode);

							seatObjectNode.Add("time_left",RequestTimeLeft + "");
						}

						seatObjectNode.Add("last_action",getActionString(getPlayer(seatIndex).LastAction));

						seatObjectNode.Add("last_action_amount", getPlayer(seatIndex).Last_action_amount + "");

						JSONArray cardArrayNode = new JSONArray ();

						string seatPlayerName = getPlayerName (seatIndex);

						bool playerActive = isActive (seatIndex);

						// The requesting player sees its own cards while active; if both card
						// strings are equal, blanks are sent instead.
						if (seatPlayerName.Equals (name, StringComparison.CurrentCultureIgnoreCase)) {
							Hand cards = getPlayer (seatIndex).RevealedHand;
							if (cards != null) {
								cardArrayNode.Add (playerActive ? cards.FirstCard.ToString () : "");
								cardArrayNode.Add (playerActive ? cards.LastCard.ToString () : "");
								if (cards.FirstCard.ToString ().Equals (cards.LastCard.ToString (), StringComparison.CurrentCultureIgnoreCase)) {
									cardArrayNode = new JSONArray ();
									cardArrayNode.Add ("");
									cardArrayNode.Add ("");
								}
							}
						} else {
							Hand cards = getPlayer (seatIndex).RevealedHand;

							if (cards != null) {
								// Other seats get the placeholder pair while active and blanks
								// otherwise, so their hole cards never appear.
								string back = playerActive ? "Xx" : "";
								cardArrayNode.Add (back);
								cardArrayNode.Add (back);
							}
						}

						seatObjectNode.Add("card_array",cardArrayNode);

						seatArrayNode.Add(seatObjectNode);
					}
				}
				refreshTableNode.Add("seat_array",seatArrayNode);

				// After the hand is over, the pot reads 0, the stage reads preflop and the board
				// is left empty.
				refreshTableNode.Add("pot_amount",!GameOver ? TotalPotSize + "" : "0");

				if(!GameOver)
				{
					switch(Stage)
					{
					case 0:
						refreshTableNode.Add("game_stage","preflop");
						break;
					case 1:
						refreshTableNode.Add("game_stage","flop");
						break;
					case 2:
						refreshTableNode.Add("game_stage","turn");
						break;
					case 3:
						refreshTableNode.Add("game_stage","river");
						break;
					}
				}
				else
				{
					refreshTableNode.Add("game_stage","preflop");
				}

				refreshTableNode.Add("current_bet",MinRaise + "");

				JSONArray communityCardArrayNode = new JSONArray ();
				Hand board = Board;
				if(board != null && (!GameOver) )
				{
					// Board cards are read with 1-based indexes.
					for(int j = 1; j <= board.size(); j++)
					{
						communityCardArrayNode.Add(board.getCard(j).ToString());
					}
				}

				refreshTableNode.Add("community_card_array",communityCardArrayNode);

				return refreshTableNode.ToString();
			}
			catch(Exception e)
			{
				UnityEngine.Debug.LogException (e);
			}
			return "ERROR_IN REFRESH_TABLE";
		}

		/// <summary>
		/// Action types not listed, such as muck or sit-out, map to an empty string.
		/// </summary>
		public string getActionString (int actionType)
		{
			switch (actionType) {
			case meerkat.Action.ALLIN_PASS : return "all_in";
			case meerkat.Action.BET :
				return "bet";
			case meerkat.Action.BIG_BLIND :
				return "big_blind";
			case meerkat.Action.CALL :
				return "call";
			case meerkat.Action.CHECK :
				return "check";
			case meerkat.Action.FOLD :
				return "fold";
			case meerkat.Action.RAISE :
				return "raise";
			case meerkat.Action.SMALL_BLIND :
				return "small_blind";
			default : return "";
			}
		}

		public int TableNumber {
			set { this.tableNumber = value; }
			get { return this.tableNumber; }
		}

		public string TableColor {
			set { this.tableColor = value; }
			get { return this.tableColor; }
		}

		/// <summary>
		/// Unregisters the player as an observer before clearing the seat; a seat index outside the
		/// array throws.
		/// </summary>
		public void removePlayer (int seat)
		{
			PokerPlayer player = getPlayer (seat);
			if (player != null) {
				removeGameObserver (player);
			}
			this.players [seat] = null;
		}
	}
}

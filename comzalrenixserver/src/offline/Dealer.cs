/*
 * Runs one offline hold'em hand on the calling thread and then reports its results. playHand
 * pauses, resets the deck, opens the hand in the game info with the current button and blind
 * seats, posts both blinds and deals hole cards. It runs a betting round preflop, and on the flop,
 * turn and river while more than one player is still active, then pays out and passes to
 * onHandOver. onHandOver finds the winners, knocks out players with no money left and sends one
 * stats object per human player to HandOverHandler. playStage blocks between actions, and
 * InterruptDealer, called from elsewhere, ends a human's wait early. moveButton advances the three
 * seats, and nothing in this class calls it.
 */
using System.Collections.Generic;
using com.zalrenix.server.client;
using com.zalrenix.server.offline.meerkat;
using com.zalrenix.server.util;
using UnityEngine;

namespace com.zalrenix.server.offline
{

	// represent the casino dealing game sequence
	public class Dealer
	{

		private PokerInfo gi; // just a shorter abbreviation for GameInfo
		private Deck deck;
		private IRoom room;
		/// <summary>
		/// startTime, breakDuration and keepWaiting belong only to the human-wait loop in
		/// playStage; InterruptDealer clears keepWaiting to end that loop.
		/// </summary>
		private System.DateTime startTime;
		private System.TimeSpan breakDuration;
		private bool keepWaiting;
		public Dealer(Deck deck, PokerInfo pokerInfo, IRoom room)
		{
			this.deck = deck;
			this.gi = pokerInfo;
			// The small blind starts on the last seat, so with 6 seats it is seat 5, while button
			// and big blind stay at 0 until moveButton runs.
			smallBlindSeat = gi.NumSeats - 1;
			this.room = room;
			breakDuration = System.TimeSpan.FromSeconds (15.0f);
		}

		/// <summary>
		/// All delays are in milliseconds: 7 * 5000 / 5 gives a 7000 ms pause after dealing, and 3
		/// * 5000 / 5 gives 3000 ms after each street and each action.
		/// </summary>
		private const int NEXT_ROUND_DELAY = 5000;
		private const int TURN_TIME_OFFSET = 5000;
		/// <summary>
		/// A human is marked as having left once their CountBotActions reaches this count.
		/// </summary>
		private const int PLAYER_INACTIVE_ALLOWED_TURNS = 4;

		private int buttonSeat = 0;
		private int smallBlindSeat = 0;
		private int bigBlindSeat = 0;

		public  virtual void playHand (GameClientOffline.RecieveServerResponse clientListner)
		{
			doSleep(NEXT_ROUND_DELAY);
			deck.nextGame ();
			gi.newHand (buttonSeat, smallBlindSeat, bigBlindSeat);
			// Both blinds are posted before any cards are dealt, so the game info already holds
			// them when betting starts.
			gi.update (Action.smallBlindAction(gi.SmallBlindSize), smallBlindSeat);
			gi.update (Action.bigBlindAction(gi.BigBlindSize), bigBlindSeat);
			// Deals starting from the small blind and stepping with gi.nextPlayer. The loop ends
			// only when nextPlayer comes back round to smallBlindSeat.
			int currentSeat = smallBlindSeat;
			PokerPlayer player;
			do
			{
				player = gi.getPlayer (currentSeat);
				Hand holeCards = deck.getPlayerCards (currentSeat);
				player.holeCards (holeCards.FirstCard, holeCards.SecondCard, currentSeat);
				string position = currentSeat == buttonSeat ? "BS" : (currentSeat == smallBlindSeat ? "SB" : "BB" );
				currentSeat = gi.nextPlayer(currentSeat);
			}while (currentSeat != smallBlindSeat);
			gi.observersFireDealHoleCardsEvent ();
			doSleep(7 * NEXT_ROUND_DELAY / 5);
			// Without a room no betting round runs, so the streets are dealt straight through to
			// payout.
			if (room != null) {
				playStage();
			}
			// Each later street is dealt only while at least two players are active. Once all but
			// one have folded, the remaining community cards are skipped.
			if(gi.NumActivePlayers > 1)
			{
				Hand flop = new Hand();
				// The deck's community indices 0–2 form the flop, 3 the turn and 4 the river.
				flop.addCard(deck.getCommunityCard(0));
				flop.addCard(deck.getCommunityCard(1));
				flop.addCard(deck.getCommunityCard(2));
				gi.nextStage(flop);
				doSleep(3 * NEXT_ROUND_DELAY / 5);
				if (room != null) {
					playStage();
				}
			}
			if(gi.NumActivePlayers > 1)
			{
				Hand turn = new Hand();
				turn.addCard(deck.getCommunityCard(3));
				gi.nextStage(turn);
				doSleep(3 * NEXT_ROUND_DELAY / 5);
				if (room != null) {
					playStage();
				}
			}
			if(gi.NumActivePlayers > 1)
			{
				Hand river = new Hand();
				river.addCard(deck.getCommunityCard(4));
				gi.nextStage(river);
				doSleep(3 * NEXT_ROUND_DELAY / 5);
				if (room != null) {
					playStage();
				}
				// Showdown happens only inside the river block, for every seated player who is
				// still active.
				for(int i = 0; i < gi.NumSeats; i++)
				{
					player = gi.getPlayer(i);
					if(player != null && player.Active)
						gi.playerShowDown(i);
				}
			}
			// Payout comes before onHandOver, so the bankroll checks in knockoutPlayers and the
			// BankRollDelta read later see the settled amounts.
			gi.payout();
			onHandOver(clientListner);
		}

		private void onHandOver(GameClientOffline.RecieveServerResponse clientListner)
		{
			gi.observersFireGameOverEvent ();
			// The first pass keeps the highest HandRank among unfolded players, with ties all
			// counted as winners, and the highest rank among folded players. Example: A 300
			// unfolded, B 300 unfolded, C 500 folded gives winners A and B, maxHandRank 300,
			// maxFoldHandRank 500.
			int maxHandRank = -1;
			int maxFoldHandRank = -1;
			int winningHandRank = -1;
			IList<PokerPlayer> winners = new List<PokerPlayer>();
			int numSeats = gi.NumSeats;
			for (int i = 0; i < numSeats; i++)
			{
				if(gi.hasPlayerInSeat(i))
				{
					var player = gi.getPlayer (i);
					var playerHandRank = player.HandRank;
					if(!player.Folded)
					{
						if (maxHandRank < playerHandRank)
						{
							winners.Clear ();
							winners.Add (player);
							maxHandRank = playerHandRank;
						}
						else if (maxHandRank == playerHandRank)
						{
							winners.Add (player);
						}
					}
					else if(maxFoldHandRank < playerHandRank)
						maxFoldHandRank = playerHandRank;
				}
			}
			// Knockouts are done before stats are built, because the eliminated count and
			// milestone 7 both depend on this list.
			IList<PokerPlayer> playersKicked = knockoutPlayers ();
			winningHandRank = getHandCategory (maxHandRank);
			// A single stats object is shared by every winner and every human player below. Each
			// winner's milestone list replaces the previous one, and flags once set to true are
			// not reset.
			PlayerHandOverStats stats = new PlayerHandOverStats ();
			if (room != null) {
				stats.Room_id = room.Id;
				stats.Room_name = room.Name;
			}
			for (int i = 0; i < numSeats; i++)
			{
				if(gi.hasPlayerInSeat(i))
				{
					var player = gi.getPlayer (i) as PokerPlayer;
					player.handWinner (winners.Contains (player));
				}
			}
			foreach (PokerPlayer winner in winners) {
				if (winner.Bot)
					continue;
				// The milestone numbers are added purely from the conditions tested here.
				var milestones = new List<byte>();
				if (winner.ConsecutiveHandWin >= 2)
				{
					milestones.Add(8);
					stats.setAreConsecutiveShowdownsWon (true);
				}
				if(winner.AllIn && gi.NumPlayers > 2)
				{
					stats.TripleThrough = true;
				}
				if(PartialStageFastEval.handString(winner.HandRank).Contains("kicker"))
				{
					stats.ShowdownWinWithKicker = true;
				}
				if(winner.ConsecutiveHandWinWithFold >= 25)
				{
					milestones.Add(11);
				}
				if(gi.River)
				{
					milestones.Add(5);
					if(winningHandRank == 5)
					{
						milestones.Add(9);
					}
				}
				// Adds milestone 7 at most once per winner: on the first kicked player who is
				// either a bot or a human whose season is 4 or more.
				foreach (var kickedPlayer in playersKicked)
				{
					var player = kickedPlayer as PokerPlayer;
					if(!player.Bot)
					{
						var season = ((PlayerData)player.CustomData["player_data"]).Season;
						if(season >= 4)
						{
							milestones.Add(7);
							break;
						}
					}
					else
					{
						milestones.Add(7);
						break;
					}
				}
				if (!winner.hasCheckedThisHand () && !UtilPS.getPlayerData(winner).MileStones.Milestone3Achieved)
				{
					milestones.Add(3);
				}
				if(winner.ConsecutiveHandsWithoutRebuy >= 50)
				{
					milestones.Add(4);
				}
				stats.MilestonesAchieved = milestones;
				// Marked as a bluff when the winner raised this hand yet ranks below the best
				// folded hand.
				if(winner.hasRaisedThisHand() && winner.HandRank < maxFoldHandRank)
				{
					stats.Bluff = true;
				}
				if(winner.TotalHandsWon == 10)
				{
					stats.TenHandsWonInAGame = true;
				}
				if(winner.StraightPotWon == 3)
				{
					stats.ThreeStraightPotsWon = true;
				}
				if(winner.ConsecutiveAllinWon > 1)
				{
					stats.ConsecutiveAllIns = true;
				}
				if(getHandCategory(winner.HandRank) == 3 && PartialStageFastEval.handString(winner.HandRank).Contains("King"))
				{
					stats.ThreeOfAKindComprisedOfThreeKings = true;
				}
			}
			// Each human player gets the shared stats refilled with their own user, win flag,
			// amount and good-fold value, and then one updateStats call.
			for (int i = 0; i < numSeats; i++)
			{
				if(gi.hasPlayerInSeat(i))
				{
					var player = gi.getPlayer (i) as PokerPlayer;
					if(player.Bot)
						continue;
					var money = player.BankRollDelta;
					// The good-fold value depends only on the hand ending before the flop and on
					// this player ranking below the best unfolded rank.
					var isGoodFold = (!gi.PostFlop && player.HandRank < maxHandRank);
					stats.setUser (player.Master)
					.setWinner (winners.Contains (player))
					.setPlayersEliminated ((byte)playersKicked.Count)
					.setWinningHandRank ((byte)getHandCategory (maxHandRank))
					.setAmount (money)
					.setGoodFold (isGoodFold)
						;
					HandOverHandler.updateStats (stats, player.SittingOut, player.WaitToRejoin, clientListner);
				}
			}
		}

		/// <summary>
		/// Takes the top byte of the rank as its category; for example, 0x05000123 &gt;&gt; 24
		/// gives 5.
		/// </summary>
		private int getHandCategory(int handRank)
		{
			return (handRank >> 24);
		}

		/// <summary>
		/// Rounds each seated player's Money from their BankRoll. Any seated player with BankRoll
		/// at or below zero is collected, taken out of the game and set to sit out. Bots get a kick
		/// event; humans get a rejoin popup, and their wait timer starts only if they were not
		/// already waiting to rejoin.
		/// </summary>
		private List<PokerPlayer> knockoutPlayers()
		{
			var kickedPlayers = new List<PokerPlayer>();
			for(int i = 0; i < gi.NumSeats; i++)
			{
				PokerPlayer player = gi.getPlayer(i);
				if(gi.hasPlayerInSeat(i))
				{
					player.Money = UtilPS.roundToCips(player.BankRoll);
					if(player.BankRoll <= 0)
					{
						kickedPlayers.Add(player);
						if(player.Bot)
						{
							gi.observersFireUserKickOutEvent(player.Seat,"kick_user");
						}
						else
						{
							gi.observersFireUserRejoinPopupEvent(player.Seat,"rejoin_popup");
							if(!player.WaitToRejoin)
							{
								player.WaitStartTime = DateTimeHelperClass.CurrentUnixTimeMillis();
								player.WaitToRejoin = true;
							}
						}
						player.InGame = false;
						player.SittingOut = true;
					}
				}
			}
			return kickedPlayers;
		}

		private void playStage()
		{
			// Loops until the game info reports nobody left to act. Each pass handles the seat
			// that gi says is current.
			while(gi.NumToAct > 0)
			{
				int currentSeat = gi.CurrentPlayerSeat;
				var player = gi.getPlayer(currentSeat);
				if(player.Active)
				{
					var action = Action.foldAction(gi);
					// If correcting the player's action throws, a random legal action is chosen
					// instead and the error is logged.
					try
					{
						action = gi.correctPlayerErrors(player.Action, currentSeat);
					}
					catch(System.Exception e)
					{
						Debug.LogError (e + " : " + e.StackTrace);
						var actions = gi.getPossibleActions(currentSeat);
						var rand = new System.Random();
						int actionIndex = rand.Next(actions.Count);
						action = actions[actionIndex];
					}
					// RequestTime holds the request moment in Unix milliseconds while the player
					// is being waited on, and -1 afterwards.
					gi.RequestTime = DateTimeHelperClass.CurrentUnixTimeMillis();
					gi.observersFireRequestPlayerAction(currentSeat);
					int roomTime = 0;
					if (player.Bot == true) {
						roomTime = 1 * 1000;
						doSleep(roomTime);
					}
					else{
						// Spins without sleeping until InterruptDealer clears keepWaiting or 15
						// seconds pass since startTime.
						keepWaiting = true;
						startTime = System.DateTime.UtcNow;
						while(keepWaiting && (System.DateTime.UtcNow - startTime) < breakDuration ){
						}
					}
					gi.RequestTime = -1;
					// The action applied is the player's RemoteAction read after the wait, so it
					// replaces the action worked out above.
					action = player.RemoteAction;
					// A human who has had 4 or more bot-made actions is set to sit out, marked out
					// of the game and announced as having left. The player found by name has
					// WaitToRejoin cleared, and the current action is still applied.
					if(!player.Bot && player.CountBotActions  >= PLAYER_INACTIVE_ALLOWED_TURNS)
					{
						var pName = player.Name;
						PokerPlayer realPlayer = gi.getPlayer(pName);
						player.SittingOut = true;
						realPlayer.WaitToRejoin = false;
						gi.observersFireUserLeftEvent(currentSeat);
						player.InGame = false;
					}
					gi.update(action, currentSeat);
					doSleep(3*NEXT_ROUND_DELAY/5);
				}
			}
			Debug.Log ("Exiting Play Stage");
		}

		public void InterruptDealer()
		{
			keepWaiting = false;
		}

		/// <summary>
		/// Blocks the calling thread for the given milliseconds; any exception from the sleep is
		/// logged and swallowed.
		/// </summary>
		protected internal virtual void  doSleep(int sleep)
		{
			try
			{
				System.Threading.Thread.Sleep(sleep);
				return ;
			}
			catch (System.Exception e)
			{
				Debug.LogError (e + " : " + e.StackTrace);
				return ;
			}
		}
		
		// moves the button, as well as the blinds
		public virtual void  moveButton()
		{
			// Returns at once when there are no players.
			if (gi.NumPlayers == 0)
            {
                return;
            }
            else
            {
                // Seats whose bankroll is under this threshold are skipped when choosing blinds.
                double minPlayerBank = .001;
                // The new button is the old big blind, or the old small blind when both share a
                // seat, moved forward past empty or sitting-out seats. With 6 seats, old SB 2 and
                // BB 3, and seats 3 and 4 funded, this gives button 3, SB 3, BB 4.
                buttonSeat = (smallBlindSeat == bigBlindSeat) ? smallBlindSeat : bigBlindSeat;
                while (gi.getPlayer(buttonSeat) == null || gi.getPlayer(buttonSeat).SittingOut)
                {
                    buttonSeat = (buttonSeat + 1) % gi.NumSeats;
                }
                smallBlindSeat = (buttonSeat);
                while (gi.getPlayer(smallBlindSeat) == null
                    || gi.getPlayer(smallBlindSeat).BankRoll < minPlayerBank)
                {
                    smallBlindSeat = (smallBlindSeat + 1) % gi.NumSeats;
                }
                bigBlindSeat = (smallBlindSeat + 1) % gi.NumSeats;
                while (gi.getPlayer(bigBlindSeat) == null
                    || gi.getPlayer(bigBlindSeat).BankRoll < minPlayerBank)
                {
                    bigBlindSeat = (bigBlindSeat + 1) % gi.NumSeats;
                }
            }
		}
	}
}

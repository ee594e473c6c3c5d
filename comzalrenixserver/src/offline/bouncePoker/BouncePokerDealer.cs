/*
 * Runs one poker hand at a time on the caller's thread. It waits, resets the deck, posts blinds,
 * deals hole cards and then opens each betting stage through playStage, which asks each active
 * seat to act in turn. When the hand ends it pays out and builds hand-over stats. The manager sets
 * bouncePokerAction through BouncePokerAction whenever a player's action arrives; a value of
 * "fold" ends the hand early through KickingOutPlayer. InterruptDealer clears keepWaiting so that
 * playStage stops waiting for a human. The manager calls moveButton before each playHand so that
 * the button and blind seats are set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using com.zalrenix.server.offline.meerkat;
using UnityEngine;

namespace com.zalrenix.server.offline.bouncePoker
{

	using JSONClass = simplejson.JSONClass;
	using JSONNode = simplejson.JSONNode;
	using GameClientOffline = client.GameClientOffline;
	using Action = meerkat.Action;

	using UtilPS = util.UtilPS;

	public class BouncePokerDealer
	{
        /// <summary>
        /// Pause in milliseconds that playHand waits through doSleep before the deck is reset for a
        /// new hand.
        /// </summary>
        private const int NEXT_ROUND_DELAY = 5000;
        private const int TURN_TIME_OFFSET = 5000;
        /// <summary>
        /// Compared with a human's CountBotActions in playStage; at 4 or more the human is sat out
        /// and removed from the game.
        /// </summary>
        private const int PLAYER_INACTIVE_ALLOWED_TURNS = 4;

		private int buttonSeat = 0;
		private int smallBlindSeat = 0;
		private int bigBlindSeat = 0;
        private PokerInfo gi;
        private Deck deck;
        /// <summary>
        /// Last action string received for a human; it is cleared after the deal, and "fold" is
        /// checked after every stage and inside playStage.
        /// </summary>
        private string bouncePokerAction = "";
        private IRoom room;
        private DateTime startTime;
        /// <summary>
        /// Upper limit on how long playStage waits for a human before reading whatever RemoteAction
        /// holds.
        /// </summary>
        private TimeSpan breakDuration;
        /// <summary>
        /// Set true by playStage before waiting and cleared from the manager's thread by
        /// InterruptDealer to end the wait early.
        /// </summary>
        private bool keepWaiting;

		public BouncePokerDealer(Deck deck, PokerInfo pokerInfo, IRoom room)
		{
			this.deck = deck;
			this.gi = pokerInfo;
			// The small blind starts on the last seat, so the first moveButton starts its button
			// search at seat 0 whether or not that differs from bigBlindSeat.
			this.smallBlindSeat = gi.NumSeats - 1;
			this.room = room;
            this.breakDuration = TimeSpan.FromSeconds(15);
		}

		/// <summary>
		/// Blocks for the whole hand, roughly 5 s plus 7 s plus 3 s per later stage plus every
		/// turn's wait, so it must run on the game thread and not the caller of a request.
		/// </summary>
		public virtual void playHand(GameClientOffline.RecieveServerResponse clientListner)
		{
			 // Waits NEXT_ROUND_DELAY, 5 s, before nextGame resets the deck for this hand.
			 doSleep(NEXT_ROUND_DELAY);
			deck.nextGame();

			// newHand must run before the blinds, because the blind actions are applied to the
			// hand state it creates.
			gi.newHand(buttonSeat, smallBlindSeat, bigBlindSeat);
			gi.update(Action.smallBlindAction(gi.SmallBlindSize), smallBlindSeat);
			gi.update(Action.bigBlindAction(gi.BigBlindSize), bigBlindSeat);

			// Hole cards are dealt from the small blind around the table; the loop ends only when
			// nextPlayer returns to smallBlindSeat.
			int seat = smallBlindSeat;
			do
			{
				PokerPlayer player = gi.getPlayer(seat);
				Hand c = deck.getPlayerCards(seat);
				player.holeCards(c.FirstCard, c.SecondCard,seat);

				seat = gi.nextPlayer(seat);
			} while (seat != smallBlindSeat);
            // Clearing the action here keeps a "fold" left over from the previous hand from ending
            // this one.
            bouncePokerAction = "";
			gi.observersFireDealHoleCardsEvent();

           doSleep(7000);
            // Betting runs only when a room was supplied; without one the hand moves straight to
            // the community cards.
            if (room != null)
            {
                playStage();
            }

            // A fold recorded during the stage ends the hand here: bots are kicked, and neither
            // payout nor onHandOver runs.
            if (bouncePokerAction.Equals("fold"))
            {
                KickingOutPlayer();
                return;
            }

			// The flop, community cards 0 to 2, is dealt only while at least two players remain
			// active.
			if (gi.NumActivePlayers > 1)
			{
				Hand c = new Hand();
                c.addCard(deck.getCommunityCard(0));
                c.addCard(deck.getCommunityCard(1));
                c.addCard(deck.getCommunityCard(2));

				gi.nextStage(c);

                doSleep(3000);
                if (room != null)
                {
                    playStage();
                }
                if (bouncePokerAction.Equals("fold"))
                {
                    KickingOutPlayer();
                    return;
                }
			}

			// The turn is community card 3, dealt under the same two-player condition.
			if (gi.NumActivePlayers > 1)
			{
				Hand c = new Hand();
				c.addCard(deck.getCommunityCard(3));

				gi.nextStage(c);

                doSleep(3000);
                if (room != null)
                {
                    playStage();
                }
                if (bouncePokerAction.Equals("fold"))
                {
                    KickingOutPlayer();
                    return;
                }
			}

			// The river is community card 4; after its betting, every seated active player goes to
			// showdown.
			if (gi.NumActivePlayers > 1)
			{
				Hand c = new Hand();
				c.addCard(deck.getCommunityCard(4));

				gi.nextStage(c);
                doSleep(3000);
                if (room != null)
                {
                    playStage();
                }
                if (bouncePokerAction.Equals("fold"))
                {
                    KickingOutPlayer();
                    return;
                }

				for (int i = 0;i < gi.NumSeats;i++)
				{
					PokerPlayer player = gi.getPlayer(i);
                    if(player != null && player.Active)
                    gi.playerShowDown(i);
				}
			}

			// Reached when the hand ends normally, including when stages were skipped because one
			// player remained.
			gi.payout();
			onHandOver(clientListner);           
		}

        /// <summary>
        /// Marks each bot in seats 0 to 4 as out of the game, not waiting to rejoin, and kicked,
        /// then announces a new random table colour.
        /// </summary>
        private void KickingOutPlayer()
        {
            for (int i = 0; i < 5; i++)
            {
                PokerPlayer player = gi.getPlayer(i);
                if(player != null && player.Bot)
                {
                    player.SittingOut = true;
                    player.WaitToRejoin = false;
                    gi.observersFireUserKickOutEvent(player.Seat, "kick_user");
                    player.InGame = false;
                }
            }

           gi.TableColor = TableData.RandomTableColor;
           gi.observersFireChangeTableColor();
        }

		/// <summary>
		/// Winners are the non-folded seats sharing the highest HandRank, and losingHandRank is the
		/// best folded rank. One PlayerHandOverStats object gathers flags for every human winner
		/// and is then sent once per human to HandOverHandler.
		/// </summary>
		private void onHandOver(GameClientOffline.RecieveServerResponse clientListner)
		{
			gi.observersFireGameOverEvent();

			// -1 lets any real rank win the first comparison; for example, non-folded ranks 100
			// and 100 give two winners, and a folded rank of 90 sets losingHandRank to 90.
			int winningHandRank = -1;
			int losingHandRank = -1;
			int handCategory = -1;

			IList<PokerPlayer> winners = new List<PokerPlayer>();
			int numSeats = gi.NumSeats;
			for (int i = 0;i < numSeats;i++)
			{
				if (gi.hasPlayerInSeat(i))
				{
					PokerPlayer player = gi.getPlayer(i);
					int playerHandRank = player.HandRank;
					if (!player.Folded)
					{
						if (winningHandRank < playerHandRank)
						{
							winners.Clear();
							winners.Add(player);
							winningHandRank = playerHandRank;
						}
						else if (winningHandRank == playerHandRank)
						{
							winners.Add(player);
						}
					}
					else
					{
						if (losingHandRank < playerHandRank)
						{
							losingHandRank = playerHandRank;
						}
					}
				}
			}

			// Runs before the stats so the knockout count covers this hand's broke players; it
			// also rounds every seated player's Money.
			IList<PokerPlayer> knokoutedPlayers = knockoutPlayers();
			handCategory = getHandCategory(winningHandRank);

			// The same object is reused for every winner and human, and flags set for one are
			// never reset, so later players are sent them too.
			PlayerHandOverStats phos = new PlayerHandOverStats();
			if (room != null)
			{
				phos.Room_id = room.Id;
				phos.Room_name = room.Name;
			}

			for (int i = 0;i < numSeats;i++)
			{
				if (gi.hasPlayerInSeat(i))
				{
					PokerPlayer player = gi.getPlayer(i);
                    // Every seated player, bots included, is told whether it won.
                    player.handWinner(winners.Contains(player));
                }
			}

            foreach (PokerPlayer winner in winners)
			{
				if (winner.Bot)
				{
					continue; // do nothing
				}

				// The list is rebuilt for each human winner and assigned to phos, so with several
				// human winners phos holds the last one's list.
				List<byte> milestonesAchived = new List<byte>();

				// CONSECUTIVE_HANDS_WON
                if (winner.ConsecutiveHandWin >= 2)
                {
                    milestonesAchived.Add(8);
                    phos.setAreConsecutiveShowdownsWon(true);
                }

                // TRIPLE_THROUGH
                if (winner.AllIn && gi.NumPlayers > 2)
                {
                    phos.TripleThrough = true;
                }

                // SHOWDOWN_WITH_KICKER
                if (PartialStageFastEval.handString(winner.HandRank).Contains("kicker"))
                {
                    phos.ShowdownWinWithKicker = true;
                }

                // CONSECUTIVE_HANDS_WON_WITH_FOLD
                if (winner.ConsecutiveHandWinWithFold >= 25)
                {
                    milestonesAchived.Add(11);
                }


                // SHOWDOWN_WON
                if (gi.River)
                {
                    milestonesAchived.Add(5);

                    // FULL_HOUSE
                    if (5 == handCategory)
                    {
                        milestonesAchived.Add(9);
                    }

                }

                // Knockout
                foreach (PokerPlayer player in knokoutedPlayers)
				{
					if (player.Bot)
					{
						milestonesAchived.Add(7);
						break; // add only once
					}
					// Check season for real player
					int season = ((PlayerData) player.CustomData["player_data"]).Season;
					if (season >= 4)
					{
						milestonesAchived.Add(7);
						break; // add only once
					}
				}

				// FOLD_GAME_WIN
                if (!winner.hasCheckedThisHand() && !UtilPS.getPlayerData(winner).MileStones.Milestone3Achieved)
                {
                    milestonesAchived.Add(3);
                }

                // CONSECUTIVE_HANDS_WITHOUT_REBUY
                if (winner.ConsecutiveHandsWithoutRebuy >= 50)
                {
                    milestonesAchived.Add(4);
                }

                phos.MilestonesAchieved = milestonesAchived;

                // Bluff
                if (winner.hasRaisedThisHand() && winner.HandRank < losingHandRank)
				{
					phos.Bluff = true;
				}

				// 10_HANDS
				if (winner.TotalHandsWon == 10)
				{
					phos.TenHandsWonInAGame = true;
				}

				// STRAIGHT_POT_WON
				if (winner.StraightPotWon == 3)
				{
					phos.ThreeStraightPotsWon = true;
				}

				// CONSECUTIVE_ALL_IN
				if (winner.ConsecutiveAllinWon > 1)
				{
					phos.ConsecutiveAllIns = true;
				}

				// 3_KINGS
				if (getHandCategory(winner.HandRank) == 3 && PartialStageFastEval.handString(winner.HandRank).Contains("King"))
				{
					phos.ThreeOfAKindComprisedOfThreeKings = true;
				}
            }

			// Bots are skipped; each human gets phos with its own user, win flag, amount and
			// good-fold flag set through the chained setters before updateStats.
			for (int i = 0;i < numSeats;i++)
			{
				if (gi.hasPlayerInSeat(i))
				{
					PokerPlayer player = gi.getPlayer(i);
					if (player.Bot)
					{
						continue;
					}
					double delta = player.BankRollDelta;
					// A good fold is a hand that finished before the flop with a rank below the
					// winner's; a winner's equal rank gives false.
					bool isGoodFold = !(gi.PostFlop) && (player.HandRank < winningHandRank);

					phos.setUser(player.Master).setWinner(winners.Contains(player)).setPlayersEliminated((byte) knokoutedPlayers.Count).setWinningHandRank((byte) this.getHandCategory(winningHandRank)).setAmount(delta).setGoodFold(isGoodFold);
				
					// UPDATING USER STATS
					HandOverHandler.updateStats(phos, player.SittingOut, player.WaitToRejoin, clientListner);
				}
			}
		}

		/// <summary>
		/// The hand category sits in the top 8 bits of the rank, for example 0x05123456 &gt;&gt; 24
		/// = 5; the arithmetic shift keeps -1 as -1 when there was no winner.
		/// </summary>
		private int getHandCategory(int handRank)
		{
			return handRank >> 24;
		}

		/// <summary>
		/// Rounds each seated player's Money and knocks out those with no bankroll left: bots get a
		/// kick event, humans a rejoin popup, and all are taken out of the game and sat out.
		/// </summary>
		private IList<PokerPlayer> knockoutPlayers()
		{
			 IList<PokerPlayer> knockedOut = new List<PokerPlayer>();

			for (int i = 0;i < gi.NumSeats;i++)
			{
				PokerPlayer player = gi.getPlayer(i);
				if (gi.hasPlayerInSeat(i))
				{
                    player.Money = UtilPS.roundToCips(player.BankRoll);
					// knock out players who went all in and lost

					if (player.BankRoll <= 0)
					{
						knockedOut.Add(player);

                        if (player.Bot)
                        {
                            gi.observersFireUserKickOutEvent(player.Seat, "kick_user");
                        }
                        else
                        {
                            // Popup to rejoin
                            gi.observersFireUserRejoinPopupEvent(player.Seat, "rejoin_popup");

                            // WaitStartTime is set only on the first knockout, so the 16 s rejoin
                            // window checked in BouncePokerManager.run is not restarted by later
                            // hands.
                            if (!player.WaitToRejoin)
                            {// Flag if popup should be send to rejoin
                                player.WaitStartTime = DateTimeHelperClass.CurrentUnixTimeMillis();
                                player.WaitToRejoin = true;
                            }
                        }
                        player.InGame = false;
						player.SittingOut = true;
					}
				}
			}

			return knockedOut;
		}

		/// <summary>
		/// Loops while PokerInfo has players to act. For each active current seat it prepares an
		/// action, fires the action request, waits, then applies the player's RemoteAction with
		/// gi.update. A "fold" seen at the top of the loop returns at once, leaving playHand to
		/// kick the bots.
		/// </summary>
		private void playStage()
		{
			while (gi.NumToAct > 0)
			{
				int currentPlayerSeat = gi.CurrentPlayerSeat;
                PokerPlayer player = gi.getPlayer(currentPlayerSeat);
                if (bouncePokerAction.Equals("fold"))
                {
                    UnityEngine.Debug.LogError("Bhakk bhosdike");
                    return;
                }
                if (player.Active)
                {
                    // Default if correctPlayerErrors throws before assigning; the catch replaces
                    // it with a random legal action.
                    Action playerAction = Action.foldAction(gi);
                    try
                    {
                        // check if client gave good action, else check with server for error if any
                        playerAction = gi.correctPlayerErrors(player.Action, currentPlayerSeat);
                    }
                    catch (Exception e)
                    {
                        UnityEngine.Debug.LogError(e + " : " + e.StackTrace);
                        IList<Action> possibleActions = gi.getPossibleActions(currentPlayerSeat);
    					int rand = new System.Random().Next(possibleActions.Count);
    					playerAction = possibleActions[rand];
    				}

	                // RequestTime lets refresh requests compute RequestTimeLeft while a request is
	                // open; it is reset to -1 once the wait ends.
	                gi.RequestTime = DateTimeHelperClass.CurrentUnixTimeMillis();
	                gi.observersFireRequestPlayerAction(currentPlayerSeat);

		            // Start timer to aid bot to read action from room
		            int sleep = 0;

		            // Bots get a fixed 1 s to have their action read from the room.
		            if(player.Bot)
		            {
                        sleep = 1000;

		            	doSleep(sleep);
		            }
                    else
                    {
                        // Human
                        keepWaiting = true;
                        // Spins on the dealer thread until InterruptDealer clears keepWaiting or
                        // 15 s pass, then continues with whatever RemoteAction holds.
                        startTime = DateTime.UtcNow;
                        while (keepWaiting && (DateTime.UtcNow - startTime) < breakDuration) ;
                    }

		            gi.RequestTime = -1;
	             
	                playerAction = player.RemoteAction;

	                // AutoKick human for SittingOut
	                if(!player.Bot &&  player.CountBotActions >= PLAYER_INACTIVE_ALLOWED_TURNS)
	                {
                        string playerNickName = player.Name;
                        // The same player is looked up again by name to clear WaitToRejoin, so run
                        // can remove the seat without waiting 16 s.
                        PokerPlayer realFakePlayer = gi.getPlayer(playerNickName);
	                    player.SittingOut = true;
	                    realFakePlayer.WaitToRejoin = false;
	                    gi.observersFireUserLeftEvent(currentPlayerSeat);
	                    player.InGame = false;
	                }

	                gi.update(playerAction, currentPlayerSeat);

	                // Pause of 3 s after each applied action before the next seat is asked.
	                doSleep(3000);
                }
			}
            Debug.Log("Exiting Play Stage");
		}

        public void InterruptDealer()
        {
            this.keepWaiting = false;
        }

        /// <summary>
        /// Sleeps the current thread and logs any exception; an abort from StopThread is still
        /// rethrown by the runtime after the catch.
        /// </summary>
        protected internal virtual void doSleep(int sleep)
        {
            try
            {
                Thread.Sleep(sleep);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e + " : " + e.StackTrace);
            }
        }

		/// <summary>
		/// Places the button on the previous big blind, or on the small blind when both were the
		/// same seat, then skips empty or sitting-out seats. The small blind starts on the button
		/// and the big blind on the next seat; both skip seats with less than bbAmount.
		/// </summary>
		public virtual void moveButton()
		{
			// With no players the seats are left as they were, since the searches below would find
			// no seat.
			if (gi.NumPlayers == 0)
			{
				return;
			}

			double bbAmount = .001;
			
			// For example, with 6 seats, small blind 1 and big blind 2, the button starts at 2 and
			// moves to 3 if seat 2 is sitting out.
			buttonSeat = smallBlindSeat == bigBlindSeat ?smallBlindSeat: bigBlindSeat;// advance button;
			while (gi.getPlayer(buttonSeat) == null || gi.getPlayer(buttonSeat).SittingOut)
			{
				buttonSeat = (buttonSeat + 1) % gi.NumSeats;
			}

			// Continuing the example, a funded button at 3 also takes the small blind, and the big
			// blind goes to 4; a lone funded player wraps to be both blinds.
			smallBlindSeat = buttonSeat; // advance small blind over players without money
			while (gi.getPlayer(smallBlindSeat) == null || gi.getPlayer(smallBlindSeat).BankRoll < bbAmount)
			{
				smallBlindSeat = (smallBlindSeat + 1) % gi.NumSeats;
			}

			bigBlindSeat = (smallBlindSeat + 1) % gi.NumSeats; // advance big blind over players without money
			// The search ends only when a seat with at least bbAmount is found.
			while (gi.getPlayer(bigBlindSeat) == null || gi.getPlayer(bigBlindSeat).BankRoll < bbAmount)
			{
				bigBlindSeat = (bigBlindSeat + 1) % gi.NumSeats;
			}
		}

		/// <summary>
		/// Written by the manager when a player_action arrives, just before InterruptDealer.
		/// </summary>
		public string BouncePokerAction
		{
			set
			{
				this.bouncePokerAction = value;
			}
            get
            {
                return this.bouncePokerAction;
            }
		}
	}

}

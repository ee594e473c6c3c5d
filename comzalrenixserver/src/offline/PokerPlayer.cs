using System;
using System.Collections.Generic;
using com.zalrenix.server.client;
using com.zalrenix.server.offline.meerkat;
using com.zalrenix.server.simplejson;
using com.zalrenix.server.util;
using Action = com.zalrenix.server.offline.meerkat.Action;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// One seat of a poker table. A human plays through its Master user, which also carries its
	/// CustomData and receives the table's messages; a player without a Master is a bot and decides
	/// its own actions. HandRank is the packed hand value (category in bits 24 and up, as
	/// PartialStageFastEval reads it; a higher value is a better hand), OrderRank the 1..n order
	/// that PokerInfo.payout ranks a pot's players by (1 is the best).
	/// </summary>
	public class PokerPlayer : IUser, Player, IPlayer
	{
		private static Random random = new Random();

		private Room room;
		private PokerInfo gi;
		private IDictionary<string, object> botData = new Dictionary<string, object>();
		private PlayerData botPlayerData;
		private double bankRoll, bankRollAtStart, amountInPot, amountInPotThisRound, wonThisHand;
		private bool active, allIn, folded = true, actedThisRound, checkedThisHand, raisedThisHand;
		private Action humanAction;

		public PokerPlayer(Room room, IUser master)
		{
			this.room = room;
			Master = master;
			Bot_gender = random.Next(2);
			NickName = Bot ? BotNames.getRandomName(Bot_gender) : PlayerData.Name;
			ReadyToJoin = true;
			LastAction = Action.INVALID;
		}

		public IUser Master { get; set; }
		public bool Bot { get { return Master == null; } }
		public int Bot_gender { get; private set; }
		public string NickName { get; set; }
		public string AvatarInfo { get; set; }
		public int AvatarType { get; set; }

		public bool Paused { get { return false; } }
		public Room Location { get; set; }

		/// <summary>
		/// A human is known by its user's name, a bot by its nickname.
		/// </summary>
		public string Name
		{
			get { return Bot ? NickName : Master.Name; }
			set { NickName = value; }
		}

		public IDictionary<string, object> CustomData { get { return Bot ? botData : Master.CustomData; } }
		public BaseZoneAdaptor GetBaseZoneAdaptor { get { return Bot ? null : Master.GetBaseZoneAdaptor; } }

		public void addCustomData(string key, object value)
		{
			CustomData[key] = value;
		}

		public PlayerData PlayerData
		{
			get
			{
				if (!Bot)
				{
					return UtilPS.getPlayerData(Master);
				}
				return botPlayerData ?? (botPlayerData = new PlayerData());
			}
		}

		/// <summary>
		/// Only a human has a client to send to; a bot gets null.
		/// </summary>
		public NotifyMessage SendUpdatePeerNotification(byte[] update)
		{
			return Bot ? null : Master.SendUpdatePeerNotification(update);
		}

		public NotifyMessage SendUpdatePeersNotification(byte[] update, bool isUdp)
		{
			return SendUpdatePeerNotification(update);
		}

		public void setGameInfo(PokerInfo gameInfo)
		{
			gi = gameInfo;
		}

		public int Seat { get { return gi == null ? -1 : gi.getPlayerSeat(Name); } }

		/// <summary>
		/// Setting the stack also sets the chips in play, and the hand's result counts from the
		/// next newHand.
		/// </summary>
		public double Money
		{
			get { return bankRoll; }
			set { bankRoll = value; }
		}

		public double BankRoll { get { return bankRoll; } }
		public double BankRollDelta { get { return bankRoll - bankRollAtStart; } }
		public double AmountInPot { get { return amountInPot; } }
		public double AmountInPotThisRound { get { return amountInPotThisRound; } }

		public bool Active { get { return active; } }
		public bool AllIn { get { return allIn; } }
		public bool Committed { get { return amountInPot > 0; } }
		public bool Folded { get { return folded; } }
		public bool SittingOut { get; set; }
		public bool ReadyToJoin { get; set; }
		public bool InGame { get; set; }
		public bool WaitToRejoin { get; set; }
		public long WaitStartTime { get; set; }
		public bool Idle { get; set; }
		public bool IsLeft { get; set; }
		public bool IsGameWinner { get; set; }
		public int LastAction { get; private set; }
		public double Last_action_amount { get; private set; }
		public int CountBotActions { get; private set; }

		public bool inGame()
		{
			return InGame;
		}

		public Hand RevealedHand { get; private set; }
		public int HandRank { get; set; }
		public int OrderRank { get; set; }
		/// <summary>
		/// The GameHands category of the hand, ROYAL_FLUSH (0) to HIGH_CARD (9).
		/// </summary>
		public int hand;

		public int ConsecutiveHandWin { get; private set; }
		public int ConsecutiveHandWinWithFold { get; private set; }
		public int ConsecutiveHandsWithoutRebuy { get; private set; }
		public int ConsecutiveAllinWon { get; private set; }
		public int StraightPotWon { get; private set; }
		public int TotalHandsWon { get; private set; }

		public bool hasCheckedThisHand() { return checkedThisHand; }
		public bool hasRaisedThisHand() { return raisedThisHand; }
		/// <summary>
		/// A player out of the hand or all in has nothing left to act on.
		/// </summary>
		public bool hasActedThisRound() { return actedThisRound || allIn || !active; }
		public bool hasEnoughToRaise() { return bankRoll > gi.getAmountToCall(Seat); }

		/// <summary>
		/// Only a seated player who is in the game and has chips plays the new hand; everyone else
		/// counts as folded for it.
		/// </summary>
		public void newHand()
		{
			active = InGame && !SittingOut && bankRoll > 0;
			folded = !active;
			allIn = actedThisRound = checkedThisHand = raisedThisHand = IsGameWinner = false;
			amountInPot = amountInPotThisRound = wonThisHand = Last_action_amount = 0;
			bankRollAtStart = bankRoll;
			HandRank = OrderRank = 0;
			LastAction = Action.INVALID;
		}

		public void newRound()
		{
			amountInPotThisRound = 0;
			actedThisRound = false;
		}

		/// <summary>
		/// Applies an action PokerInfo has accepted: the chips it puts in match what PokerInfo adds
		/// to the pot. Blinds do not count as acting.
		/// </summary>
		public void update(Action act)
		{
			double paid = act.Raise ? act.Amount + act.ToCall : act.Call ? act.ToCall : act.Bet || act.Blind || act.Ante || act.AllInPass ? act.Amount : 0;
			bankRoll = UtilPS.roundToCents(bankRoll - paid);
			amountInPot += paid;
			amountInPotThisRound += paid;
			allIn = allIn || (active && bankRoll <= 0);
			folded = folded || act.Fold;
			active = active && !act.Fold;
			checkedThisHand = checkedThisHand || act.Check;
			raisedThisHand = raisedThisHand || act.BetOrRaise;
			actedThisRound = actedThisRound || act.Voluntary;
			LastAction = act.Type;
			Last_action_amount = paid;
		}

		/// <summary>
		/// An uncalled bet comes back out of the pot; anything else is a win.
		/// </summary>
		public void wonHand(double amount, bool isUncalledBet)
		{
			bankRoll = UtilPS.roundToCents(bankRoll + amount);
			if (isUncalledBet)
			{
				amountInPot -= amount;
				amountInPotThisRound -= amount;
			}
			else
			{
				wonThisHand += amount;
			}
		}

		public void handWinner(bool won)
		{
			TotalHandsWon += won ? 1 : 0;
			ConsecutiveHandWinWithFold = won ? ConsecutiveHandWinWithFold + 1 : 0;
			StraightPotWon = ConsecutiveHandWinWithFold;
			ConsecutiveHandWin = won && gi.NumActivePlayers > 1 ? ConsecutiveHandWin + 1 : 0;
			ConsecutiveAllinWon = won && allIn ? ConsecutiveAllinWon + 1 : 0;
			ConsecutiveHandsWithoutRebuy = bankRoll > 0 ? ConsecutiveHandsWithoutRebuy + 1 : 0;
		}

		public void holeCards(Card card1, Card card2, int seat)
		{
			RevealedHand = new Hand();
			RevealedHand.addCard(card1);
			RevealedHand.addCard(card2);
			HandRank = rankCards();
		}

		// ---- hand value (IPlayer) ----

		public bool AceIsOne { get; set; }

		/// <summary>
		/// The hand value without its category: the main ranks first, then the kickers, so it
		/// orders two hands of one category.
		/// </summary>
		public int Sum { get { return HandRank & 0xFFFFFF; } }

		public int getMainCardsSum(int handType)
		{
			return (HandRank >> 16) & 0xFF;
		}

		public void computeResult(Offline game, int playerIndex)
		{
			HandRank = rankCards();
			hand = category(HandRank);
			game.pokerHands[hand].add(playerIndex);
		}

		/// <summary>
		/// The GameHands category of a hand value: an ace-high straight flush is the royal flush.
		/// </summary>
		private static int category(int handRank)
		{
			int category = handRank >> 24;
			return (category == PartialStageFastEval.STRAIGHT_FLUSH && ((handRank >> 20) & 0xF) == 14) ? GameHands.ROYAL_FLUSH : GameHands.HIGH_CARD - category;
		}

		private int rankCards()
		{
			Hand cards = gi.Board;
			cards.addHand(RevealedHand);
			return rankCards(cards);
		}

		/// <summary>
		/// Values the best five of up to seven cards. Ranks run 2..14 here, one bit each in the
		/// masks (bit 1 is an ace played low). The value is category &lt;&lt; 24, the main ranks at
		/// bits 20 and 16 and one bit per kicker below, as the evaluators lay it out; their lookup
		/// tables are not in the repo.
		/// </summary>
		public static int rankCards(Hand cards)
		{
			int[] count = new int[15];
			int[] suits = new int[4];
			int all = 0, flush = 0;
			for (int i = 1; i <= cards.size(); i++)
			{
				Card card = cards.getCard(i);
				count[card.Rank + 2]++;
				suits[card.Suit] |= 1 << (card.Rank + 2);
				all |= 1 << (card.Rank + 2);
			}
			foreach (int suit in suits)
			{
				// Five or more ranks of one suit.
				if (topBits(suit, 4) != suit)
				{
					flush = suit;
				}
			}
			int quads = 0, trips = 0, pair = 0, pair2 = 0;
			for (int r = 14; r >= 2; r--)
			{
				if (count[r] == 4 && quads == 0) quads = r;
				else if (count[r] == 3 && trips == 0) trips = r;
				else if (count[r] >= 2 && pair == 0) pair = r;
				else if (count[r] >= 2 && pair2 == 0) pair2 = r;
			}
			if (straightTop(flush) > 0) return pack(PartialStageFastEval.STRAIGHT_FLUSH, straightTop(flush), 0, 0);
			if (quads > 0) return pack(PartialStageFastEval.FOUR_OF_A_KIND, quads, 0, topBits(all & ~(1 << quads), 1));
			if (trips > 0 && pair > 0) return pack(PartialStageFastEval.FULL_HOUSE, trips, pair, 0);
			if (flush != 0) return pack(PartialStageFastEval.FLUSH, 0, 0, topBits(flush, 5));
			if (straightTop(all) > 0) return pack(PartialStageFastEval.STRAIGHT, straightTop(all), 0, 0);
			if (trips > 0) return pack(PartialStageFastEval.THREE_OF_A_KIND, trips, 0, topBits(all & ~(1 << trips), 2));
			if (pair2 > 0) return pack(PartialStageFastEval.TWO_PAIR, pair, pair2, topBits(all & ~(1 << pair) & ~(1 << pair2), 1));
			if (pair > 0) return pack(PartialStageFastEval.PAIR, 0, pair, topBits(all & ~(1 << pair), 3));
			return pack(PartialStageFastEval.NO_PAIR, 0, 0, topBits(all, 5));
		}

		private static int pack(int category, int top, int bottom, int kickers)
		{
			return (category << 24) | (top << 20) | (bottom << 16) | (kickers >> 2);
		}

		/// <summary>
		/// The n highest ranks of a mask.
		/// </summary>
		private static int topBits(int mask, int n)
		{
			int kept = 0;
			for (int r = 14; r >= 2 && n > 0; r--)
			{
				if ((mask & (1 << r)) != 0)
				{
					kept |= 1 << r;
					n--;
				}
			}
			return kept;
		}

		private static int straightTop(int mask)
		{
			mask |= (mask >> 13) & 2;
			for (int top = 14; top >= 5; top--)
			{
				if (((mask >> (top - 4)) & 31) == 31)
				{
					return top;
				}
			}
			return 0;
		}

		// ---- actions ----

		/// <summary>
		/// The bot's choice among the possible actions: strong cards bet or raise, fair cards call,
		/// weak cards check, or call a small bet now and then, and otherwise fold.
		/// </summary>
		public Action Action
		{
			get
			{
				int seat = Seat;
				Action fold = null, passive = null, aggressive = null;
				foreach (Action act in gi.getPossibleActions(seat))
				{
					if (act.Fold) fold = act;
					else if (act.CheckOrCall) passive = act;
					else if (act.BetOrRaise) aggressive = act;
				}
				int category = HandRank >> 24;
				// Preflop a pair is strong and two cards from ten up are fair (no kicker bit below the ten).
				int strength = gi.PreFlop ? (category > 0 ? 2 : (HandRank & 0xFF) == 0 ? 1 : 0) : Math.Min(category, 2);
				int roll = random.Next(10);
				if (aggressive != null && gi.NumRaises < 3 && strength + (roll > 7 ? 1 : 0) >= 2)
				{
					return aggressive;
				}
				if (passive != null && (passive.Check || strength > 0 || (passive.ToCall <= gi.BigBlindSize && roll > 3)))
				{
					return passive;
				}
				return passive == null && strength > 0 ? gi.getAllInAction(seat) : fold;
			}
		}

		/// <summary>
		/// What the dealer plays for this seat: the human's own action when one came, else the bot's
		/// choice, which for a human counts as a turn played by a bot.
		/// </summary>
		public Action RemoteAction
		{
			get
			{
				Action act = humanAction;
				humanAction = null;
				if (act != null)
				{
					CountBotActions = 0;
					return act;
				}
				CountBotActions += Bot ? 0 : 1;
				return Action;
			}
		}

		/// <summary>
		/// The client's player_action. Its money is what the action puts in, as getActionNode
		/// offers it, so a raise carries the amount to call too.
		/// </summary>
		public void updateAction(string action, string money)
		{
			double amount;
			double.TryParse(money, out amount);
			int seat = Seat;
			double toCall = gi.getAmountToCall(seat);
			switch (action)
			{
				case "check":
					humanAction = Action.checkAction();
					break;
				case "call":
					humanAction = Action.callAction(toCall);
					break;
				case "bet":
					humanAction = Action.betAction(amount);
					break;
				case "raise":
					humanAction = Action.raiseAction(toCall, amount - toCall);
					break;
				case "all_in":
					humanAction = gi.getAllInAction(seat);
					break;
				default:
					humanAction = Action.foldAction(toCall);
					break;
			}
		}

		public JSONClass getActionNode(Action action)
		{
			JSONClass node = new JSONClass();
			node.Add("action", gi.getActionString(action.Type));
			node.Add("action_money", (action.Fold ? 0 : action.AllInPass ? bankRoll : action.Amount + action.ToCall) + "");
			return node;
		}

		// ---- messages to the client (a bot sends none) ----

		private void send(JSONClass json, GameClientOffline.RecieveServerResponse clientListner)
		{
			NotifyMessage message = SendUpdatePeerNotification(StringHelperClass.GetBytes(json.ToString()));
			if (message != null && clientListner != null)
			{
				clientListner(message);
			}
		}

		private JSONClass seatNode(int seat)
		{
			JSONClass node = new JSONClass();
			node.Add("player_index", seat + "");
			PokerPlayer player = gi.getPlayer(seat);
			if (player != null)
			{
				node.Add("player_id", player.Name);
				node.Add("player_name", player.NickName);
				node.Add("playing_money", player.BankRoll + "");
			}
			return node;
		}

		private void sendSeat(string responseType, JSONClass seat, GameClientOffline.RecieveServerResponse clientListner)
		{
			JSONClass json = UtilPS.getBasicJson(responseType, 0, "OK", room);
			JSONArray seats = new JSONArray();
			seats.Add(seat);
			json.Add("seat_array", seats);
			send(json, clientListner);
		}

		private JSONArray cardArray(Hand cards)
		{
			JSONArray array = new JSONArray();
			for (int i = 1; cards != null && i <= cards.size(); i++)
			{
				array.Add(cards.getCard(i).ToString());
			}
			return array;
		}

		public void gameStartEvent(GameInfo gameInfo, GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot) return;
			JSONClass json = UtilPS.getBasicJson("start_game", 0, "OK", room);
			JSONClass stake = new JSONClass();
			stake.Add("small_blind", gi.SmallBlindSize + "");
			stake.Add("big_blind", gi.BigBlindSize + "");
			json.Add("table_stake", stake);
			JSONArray seats = new JSONArray();
			for (int i = 0; i < gi.NumSeats; i++)
			{
				if (gi.hasPlayerInSeat(i))
				{
					JSONClass node = seatNode(i);
					node.Add("seat_name", i == gi.SmallBlindSeat ? "sb" : i == gi.BigBlindSeat ? "bb" : "xx");
					node.Add("is_active", gi.isActive(i) + "");
					seats.Add(node);
				}
			}
			json.Add("seat_array", seats);
			send(json, clientListner);
		}

		public void dealHoleCardsEvent(GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot) return;
			JSONClass json = UtilPS.getBasicJson("dealer_action", 0, "OK", room);
			json.Add("action", "hole_cards");
			JSONArray seats = new JSONArray();
			for (int i = 0; i < gi.NumSeats; i++)
			{
				if (gi.isActive(i))
				{
					JSONClass node = seatNode(i);
					JSONArray cards = i == Seat ? cardArray(RevealedHand) : new JSONArray();
					for (int j = cards.Count; j < 2; j++)
					{
						cards.Add("Xx");
					}
					node.Add("card_array", cards);
					seats.Add(node);
				}
			}
			json.Add("seat_array", seats);
			send(json, clientListner);
		}

		public void stageEvent(int stage, GameClientOffline.RecieveServerResponse clientListner)
		{
			if (RevealedHand != null)
			{
				HandRank = rankCards();
			}
			if (Bot || stage == 0) return;
			JSONClass json = UtilPS.getBasicJson("dealer_action", 0, "OK", room);
			json.Add("action", "show_community_cards");
			json.Add("card_array", cardArray(gi.Board));
			send(json, clientListner);
		}

		public void actionEvent(int seat, Action action, GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot) return;
			PokerPlayer player = gi.getPlayer(seat);
			JSONClass json = UtilPS.getBasicJson("player_action", 0, "OK", room);
			json.Add("player_index", seat + "");
			json.Add("player_id", player.Name);
			json.Add("action", gi.getActionString(action.Type));
			json.Add("action_money", player.Last_action_amount + "");
			json.Add("playing_money", player.BankRoll + "");
			send(json, clientListner);
		}

		public void showdownEvent(int seat, Card card1, Card card2, GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot) return;
			PokerPlayer player = gi.getPlayer(seat);
			JSONClass json = UtilPS.getBasicJson("dealer_action", 0, "OK", room);
			json.Add("action", "show_cards");
			json.Add("player_index", seat + "");
			json.Add("player_id", player.Name);
			json.Add("card_array", cardArray(player.RevealedHand));
			json.Add("hand_name", PartialStageFastEval.getOfflineHandText(category(player.HandRank)));
			json.Add("hand_rank", player.HandRank + "");
			send(json, clientListner);
		}

		public void gameOverEvent(GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot) return;
			JSONClass json = UtilPS.getBasicJson("game_over", 0, "OK", room);
			json.Add("pot_amount", gi.TotalPotSize + "");
			JSONArray seats = new JSONArray();
			for (int i = 0; i < gi.NumSeats; i++)
			{
				PokerPlayer player = gi.getPlayer(i);
				if (player != null)
				{
					JSONClass node = seatNode(i);
					node.Add("game_result", player.IsGameWinner ? "win" : "lose");
					node.Add("hand_rank", player.HandRank + "");
					node.Add("hand_name", PartialStageFastEval.getOfflineHandText(category(player.HandRank)));
					node.Add("payout", player.wonThisHand + "");
					seats.Add(node);
				}
			}
			json.Add("seat_array", seats);
			send(json, clientListner);
		}

		public void winEvent(int seatNumber, double amount, string handName)
		{
		}

		public void gameStateChanged()
		{
		}

		/// <summary>
		/// Asks the seat to act; the human's own turn carries the actions it may take, and clears
		/// any action sent before it.
		/// </summary>
		public void requestPlayerAction(int seat, GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot) return;
			JSONClass json = UtilPS.getBasicJson("player_turn", 0, "OK", room);
			json.Add("player_index", seat + "");
			json.Add("player_id", gi.getPlayerName(seat));
			json.Add("time_left", gi.RequestTimeLeft + "");
			json.Add("current_bet", gi.MinRaise + "");
			json.Add("pot_amount", gi.TotalPotSize + "");
			if (seat == Seat)
			{
				humanAction = null;
				JSONArray actions = new JSONArray();
				foreach (Action action in gi.getPossibleActions(seat))
				{
					actions.Add(getActionNode(action));
				}
				json.Add("possible_action_array", actions);
			}
			send(json, clientListner);
		}

		public void userJoinedEvent(int seat, PokerPlayer player, GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot || player == this) return;
			JSONClass node = seatNode(seat);
			node.Add("player_role", "player");
			node.Add("seat_name", "xx");
			node.Add("is_active", !player.SittingOut + "");
			node.Add("user_data", gi.getPlayerUserData(seat));
			sendSeat("user_joined", node, clientListner);
		}

		public void userLeftEvent(int seat, GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot) return;
			sendSeat("user_left", seatNode(seat), clientListner);
		}

		public void userKickOutEvent(int seat, string message, GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot) return;
			sendSeat(message, seatNode(seat), clientListner);
		}

		/// <summary>
		/// Sent to the broke human itself, with the bankroll this hand leaves; one that can no
		/// longer cover the table limit is kicked instead of asked.
		/// </summary>
		public void userRejoinPopupEvent(int seat, string message, GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot || seat != Seat) return;
			double bankroll = PlayerData.Bankroll + BankRollDelta;
			JSONClass node = seatNode(seat);
			node.Add("bankroll", bankroll + "");
			node.Add("wait_time", "15");
			node.Add("is_kicked", (bankroll < gi.TableLimit) + "");
			sendSeat(message, node, clientListner);
		}

		public void tableColorChange(GameClientOffline.RecieveServerResponse clientListner)
		{
			if (Bot) return;
			JSONClass json = UtilPS.getBasicJson("change_table_color", 0, "OK", room);
			json.Add("table_color", gi.TableColor);
			send(json, clientListner);
		}
	}
}

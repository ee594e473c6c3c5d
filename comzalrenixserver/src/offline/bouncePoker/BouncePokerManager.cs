/*
 * Binds a room to one poker table. It seats humans and bots in PokerInfo, answers peer update
 * requests and runs the game loop on its own thread. handleUserJoinRequest seats the user through
 * joinPokerTable and starts the thread if it is not running. run fills empty seats, returns ready
 * players, lets the dealer play a hand, then removes players who left or timed out, and stops once
 * no real players remain. A "player_action" update passes the action to the dealer and wakes its
 * wait through InterruptDealer; every reply goes out through clientListner.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using com.zalrenix.server.offline.meerkat;

namespace com.zalrenix.server.offline.bouncePoker
{
	using JSONClass = simplejson.JSONClass;
	using JSONNode = simplejson.JSONNode;

	using UtilPS = util.UtilPS;
    using GameClientOffline = com.zalrenix.server.client.GameClientOffline;

    public class BouncePokerManager : BaseRoomAdaptor
	{

		private bool seatAvailability = false;
		private Zone zone;
		private Room room;
		private PokerInfo gi;
		private BouncePokerDealer dealer;
		private Thread gameThread;
		/// <summary>
		/// Raised on "player_idle" after a game is over, and reset to 0 when run starts a hand.
		/// </summary>
		private int playerIdleCount;
        private GameClientOffline.RecieveServerResponse clientListner;

		/// <summary>
		/// Casts the zone and room to their concrete types, sets the table number and a random
		/// colour, and gives PokerInfo the same callback used for replies.
		/// </summary>
		public BouncePokerManager(IZone zone, IRoom room, PokerInfo pokerInfo, int tableNumber, GameClientOffline.RecieveServerResponse clientListner)
		{
			this.zone = (Zone) zone;
			this.room = (Room) room;
			this.gi = pokerInfo;
            this.clientListner = clientListner;

			gi.TableNumber = tableNumber;
			gi.TableColor = TableData.RandomTableColor;
            gi.ClientListner = clientListner;
		}
		/// <summary>
		/// The dealer is created here, so it is null until the first successful join starts the
		/// game.
		/// </summary>
		private void startGame()
		{
			DeckFactory factory = RandomDeck.createFactory();
			dealer = new BouncePokerDealer(factory.createDeck(), gi, room);
			gameThread = new Thread(new ThreadStart(run));
			gameThread.Start();
		}

        /// <summary>
        /// Uses Thread.Abort; when run calls this on its own thread, the abort is raised at once
        /// and run's catch logs it before the thread ends.
        /// </summary>
        public void StopThread()
        {
            if (gameThread != null && gameThread.IsAlive)
            {
                UnityEngine.Debug.LogError("STOP THREAD");
                gameThread.Abort();
            }
        }

		/// <summary>
		/// Each pass fills seats, returns ready players, plays one hand, removes departed players
		/// and stops when no real player is left.
		/// </summary>
		public void run()
		{
			try
			{
				while (true)
				{
					// If table is not full dedicate some time for further players to join
					if (gi.NumPlayers >= 1 && gi.NumPlayers < gi.NumSeats)
					{
						while (gi.NumPlayers < gi.NumSeats)
						{
							doSleep(1000);
							joinPokerTable(null, null);
						}
					}

					// A player who is in the game but sitting out gets the seat back once
					// ReadyToJoin is set, as after a rejoin.
					for (int i = 0; i < gi.NumSeats; i++)
                    {
                        if (gi.hasPlayerInSeat(i))
                        {
                            PokerPlayer player = gi.getPlayer(i);
                            if (player.inGame() && player.SittingOut && player.ReadyToJoin)
                            {
                                player.SittingOut = false;
                            }
                        }
                    }
                      
                    // playHand blocks this thread for the whole hand.
                    if(gi.NumAvailablePlayers >= 1)
                    {
                        playerIdleCount = 0;
                        dealer.moveButton();
                        dealer.playHand(clientListner);
                    }
                    else
                    {
                        joinPokerTable(null, null);
                    }

                    for (int i = 0;i < gi.NumSeats; i++)
					{
						if (gi.hasPlayerInSeat(i))
                        {
                            PokerPlayer player = gi.getPlayer(i);
                            // A seat is freed when its player is sitting out and out of the game,
                            // and either is not waiting to rejoin or waited at least 16000 ms. For
                            // example, a knockout at time t is kept at t+10 s and removed at t+16
                            // s.
                            if (player.SittingOut && !player.inGame() && (!player.WaitToRejoin || (DateTimeHelperClass.CurrentUnixTimeMillis() - player.WaitStartTime) >= 16000))
                            {
                                // Bots are in the room as themselves and humans through their
                                // Master user.
                                room.removeUser(player.Bot ? player : player.Master);

                                gi.removePlayer(i);

                                // check wait to rejoin as kick out is also flag on SittingOut;
                                if (player.WaitToRejoin)
                                {
                                    player.WaitToRejoin = false;
                                    gi.observersFireUserKickOutEvent(i, "kick_user");
                                }
                            }
                        }
                    }

                    // With no real players the thread aborts itself through StopThread.
                    if(gi.NumRealPlayers == 0)
                    {
                        StopThread();
                        break;
                    }
				}
			}
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e + " : " + e.StackTrace);
            }
		}

		/// <summary>
		/// Same as the dealer's doSleep: sleeps and logs any exception.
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

        public override void onUserLeaveRequest()
        {
            StopThread();
        }
        /// <summary>
        /// Clears the user's location and, when the user is found at a seat, aborts the game
        /// thread. The player is then marked left, out of the game and not waiting to rejoin, and a
        /// left event is sent.
        /// </summary>
        public override void onUserLeaveRequest(IUser user)
        {
            user.Location = null;
            string name = user.Name;
            PokerPlayer player = gi.getPlayer(name);
            int seat = gi.getPlayerSeat(name);
            int currentSeat = gi.CurrentPlayerSeat;
            PokerPlayer currentPlayer = gi.getPlayer(seat);
            if (currentPlayer != null && currentPlayer.Name.Equals(name))
            {
                StopThread();
            }
            if (player != null)
            {
                player.SittingOut = true;
                player.InGame = false;
                player.WaitToRejoin = false;
                player.IsLeft = true;
                gi.observersFireUserLeftEvent(gi.getPlayerSeat(name));
            }
        }
		private bool updateBankrollDeductPotAmount(PokerPlayer player)
		{
			return true;
		}
		/// <summary>
		/// Users below the table limit get code 4; otherwise they are seated, and the game thread
		/// starts only when it is not already running.
		/// </summary>
		public override void handleUserJoinRequest(IUser user, ref HandlingResult result)
		{
            bool isSufficientBalance = BankrollObserver.isSufficientBalance(user, gi.TableLimit);
            if (!isSufficientBalance)
			{
				result.code = 4;
			}
			else
			{
				bool joinTable = joinPokerTable(user, result);
				if (!joinTable)
				{
					result.code = 4;
					result.description = "User Not found why";
					UnityEngine.Debug.LogError("error PokerManager.handleUserJoinRequest() user not found");
				}
				else
				{
					if (!Running)
					{
						startGame();
					}
				}
			}
		}

		/// <summary>
		/// A user already at the table is rebound to the new Master and gets a table refresh unless
		/// sitting out. Otherwise the first empty seat gets a new player: bots get a unique name,
		/// avatar and money, while humans need "amount" and "user_data" in their custom data.
		/// </summary>
		public bool joinPokerTable(IUser master, HandlingResult result)
		{
			if (master != null && gi.getPlayer(master.Name) != null)
			{
				if (gi.getPlayer(master.Name).SittingOut)
				{
					// Block masters waiting for cutting chips
					return false;
				}

				PokerPlayer player = gi.getPlayer(master.Name);
				player.Master = master;

				result.description = gi.getRefreshTable(master.Name);
				return true;
			}

			PokerPlayer playerApp = null;
			// A full table refuses the join before any seat is searched.
			if (gi.NumSeats == gi.NumPlayers)
			{
				return false; // poker table is full
			}

			for (int seat = 0, seatsCount = gi.NumSeats;seat < seatsCount;seat++)
			{
				playerApp = gi.getPlayer(seat);
				if (playerApp == null)
				{
					try
					{
						playerApp = new PokerPlayer(room, master);

						// ADDING BALANCE
						double minimumTableLimit = gi.TableLimit;
						if (playerApp.Bot)
						{
							// Names are redrawn until no seated player has the same nickname,
							// ignoring case.
							while(!isUniqueName(playerApp.NickName))
							{
								playerApp.NickName = BotNames.getRandomName(playerApp.Bot_gender); 
							}
                            
							// add money to bot
							JSONClass randomUserInfo = util.AvatarUtils.getRandomUserData(playerApp.Bot_gender);
							playerApp.AvatarInfo = randomUserInfo["avatar_info"];
							playerApp.AvatarType = randomUserInfo["avatar_type"].AsInt;

							// ADD MONEY
							int random = (new Random()).Next(9) + 1;
							playerApp.Money = minimumTableLimit * random;
						}
                        else // real player
                        {
                            IDictionary<string, object> customData = playerApp.CustomData;
    						if (customData.ContainsKey("amount"))
    						{
    							try
    							{
    								double buyInAmount = Convert.ToDouble(customData["amount"]);
                                    // The buy-in is raised to at least the table limit, so 50 at a
                                    // limit of 100 becomes 100; unparsable amounts fall back to
                                    // the limit.
                                    playerApp.Money = buyInAmount < minimumTableLimit ? minimumTableLimit : buyInAmount;
    							}
    							catch (OverflowException e)
    							{
    								UnityEngine.Debug.LogError(e.Message);
                                    playerApp.Money = minimumTableLimit;
    							}
    							catch (InvalidCastException e)
    							{
    								UnityEngine.Debug.LogError(e.Message);
                                    playerApp.Money = minimumTableLimit;
    							}
    							catch (FormatException e)
    							{
    								UnityEngine.Debug.LogError(e.Message);
                                    playerApp.Money = minimumTableLimit;
    							}
    						}
                            else
                            {
                                // Code 30 with false means the human is not seated when the buy-in
                                // amount is missing.
                                result.code = 30;
                                return false;
                            }

                            if (customData.ContainsKey("user_data"))
    						{
    							// ADDING AVATAR INFO
    							JSONNode json = simplejson.JSON.Parse(customData["user_data"].ToString());

    							playerApp.AvatarInfo = json["avatar_info"];
    							playerApp.AvatarType = json["avatar_type"].AsInt;
    						}
                            else
                            {
                                result.code = 30;
                                return false;
                            }
                        }

						playerApp.InGame = true;

						gi.setPlayer(seat, playerApp);
						// Humans get the table state in the result description, while bots are
						// added to the room instead.
						if (!playerApp.Bot)
						{
							result.description = gi.getRefreshTable(playerApp.Name);
						}
						else
						{
							room.addUser(playerApp, false);
						}

						gi.addGameObserver(playerApp);
						gi.observersFireUserJoinedEvent(seat, playerApp);
					}
					catch (Exception e)
					{
						UnityEngine.Debug.LogError(e.StackTrace);
					}

					// Only the first empty seat is tried, whether or not seating succeeded.
					break;
				}
			}
			// Success is judged by finding a player with the new player's name in PokerInfo.
			return gi.getPlayer(playerApp.Name) != null;
		}

		private bool Running
		{
			get
			{
				return gameThread != null && gameThread.IsAlive;
			}
		}

		/// <summary>
		/// Parses the update bytes as JSON and dispatches on request_type. sendNotification is
		/// false because replies go through clientListner; any exception is logged and the request
		/// is dropped.
		/// </summary>
		public override void handleUpdatePeersRequest(IUser sender, byte[] update, HandlingResult result)
		{
            string text = StringHelperClass.NewString(update);
			result.sendNotification = false;

			try
			{
				JSONNode json = simplejson.JSON.Parse(text);
				string requestType = json["request_type"];

				switch (requestType)
				{
					case "refresh_table":
					{
						PokerPlayer player = gi.getPlayer(sender.Name);
						if (player == null)
						{
                            UnityEngine.Debug.LogError("#$    PLAYER IS NULL  $#");
							return;
						}

						string reply = gi.getRefreshTable(player.Name);
						clientListner(player.SendUpdatePeersNotification(StringHelperClass.GetBytes(reply), false));

						// A positive time left means a request is still open for the current seat,
						// so it is sent again; otherwise the player is marked idle.
						float timeLeft = gi.RequestTimeLeft;
						if (timeLeft > 0)
						{
							player.requestPlayerAction(gi.CurrentPlayerSeat, clientListner);
						}
						else
						{
							player.Idle = true;
						}
						break;
					}
					case "player_info":
					{
                        PokerPlayer player = gi.getPlayer(sender.Name);
                        if (player == null)
                        {
                            return;
                        }

                        // The requested player is looked up by the player_id string from the
                        // message.
                        PlayerData playerHavingInfoRequested = gi.getPlayer(json["player_id"]).PlayerData;

						JSONClass responseJson = UtilPS.getBasicJson("player_info", 0, "OK", room);

						JSONClass playerDetailJson = new JSONClass();
						responseJson.Add("player_details", playerHavingInfoRequested.buildMyInfoReponse(playerDetailJson));

						clientListner(player.SendUpdatePeersNotification(StringHelperClass.GetBytes(responseJson.ToString()), false));
						break;
					}
					case "player_action":
					{
                        PokerPlayer player = gi.getPlayer(sender.Name);
                        if (player == null )
                        {
                            UnityEngine.Debug.LogError("#$    PLAYER IS NULL OR ACTION NOT REQUIRED  $#" + sender.Name);
                            return;
                        }

						string action = json["action"];
						string actionMoney = json["action_money"];

						// The action is stored on the player, then the dealer gets the action text
						// and is woken from its wait in playStage.
						player.updateAction(action,actionMoney);
                        dealer.BouncePokerAction = action;
                        dealer.InterruptDealer();
						break;
					}
					case "ready_to_play":
					{
						break;
					}
					case "rejoin_table":
					{
                        PokerPlayer player = gi.getPlayer(sender.Name);
                        try
						{
							// The rejoin amount is raised to at least the table limit. Clearing
							// WaitToRejoin and WaitStartTime keeps run from removing the seat, and
							// InGame lets run return it once ReadyToJoin is set.
							double amount = json["amount"].AsDouble;
							player.Money = amount < gi.TableLimit ? gi.TableLimit : amount;
							player.WaitToRejoin = false;
							player.WaitStartTime = 0;
							player.InGame = true;

							JSONClass rejoinJson = UtilPS.getBasicJson("rejoin_table", 0, "OK", room);
                            NotifyMessage message = player.SendUpdatePeersNotification(StringHelperClass.GetBytes(rejoinJson.ToString()), false);
                            if (message != null)
                            {
                                clientListner(message);
                            }

							message = player.SendUpdatePeersNotification(StringHelperClass.GetBytes(gi.getRefreshTable(player.Name)), false);
                            if (message != null)
                            {
                                clientListner(message);
                            }
						}
						catch (FormatException e)
						{
							UnityEngine.Debug.LogError(e.StackTrace);
						}
						catch (Exception e)
						{
							UnityEngine.Debug.LogError(e.StackTrace);
						}
						break;
					}
					case "player_idle":
					{
						// Idle reports count only after a game is over; earlier ones are ignored.
						if (!gi.GameOver)
						{
							return;
						}
						PokerPlayer player = gi.getPlayer(sender.Name);
						player.Idle = true;
							UnityEngine.Debug.LogError("HUIHUIHUI" + player.Name);
                        playerIdleCount++;
						break;
					}
					default:
					{
						// Unknown request types get code 4.
						result.code = 4;
						break;
					}
				}
			}
			catch (Exception e)
			{
                UnityEngine.Debug.LogError(e);
				UnityEngine.Debug.LogError(e.StackTrace);
			}
		}
        /// <summary>
        /// Compares against every seated nickname, ignoring case, so "Ann" and "ann" clash.
        /// </summary>
        private bool isUniqueName(string nickName)
        {
			for (int i = 0; i < gi.NumSeats; i++)
			{
				if (gi.hasPlayerInSeat(i))
				{
					if (string.Compare(gi.getPlayerNickName(i), nickName, true) == 0)
					{
						return false;
					}
				}
			}
			return true;
		}
	}

}

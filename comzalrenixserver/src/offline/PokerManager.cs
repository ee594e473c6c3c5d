/*
 * Runs one offline poker table: it seats users and generated players into a shared PokerInfo,
 * drives hands on a background thread, and answers client JSON requests. handleUserJoinRequest
 * checks the bankroll, seats the user through joinPokerTable and starts the thread on the first
 * successful join. startGame must create the Dealer before the thread starts, because run and the
 * player_action request both use it. The game thread and the request handlers read and change the
 * same PokerInfo and players concurrently. run fills free seats, plays hands and clears out
 * departed players, and it ends once no real players remain.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using com.zalrenix.server.client;
using com.zalrenix.server.simplejson;
using com.zalrenix.server.util;
using Debug = UnityEngine.Debug;
using Object = System.Object;

namespace com.zalrenix.server.offline
{
    public class PokerManager : BaseRoomAdaptor
    {
        private Zone zone;
        private Room room;
        private PokerInfo gi;
        private Dealer dealer;
        private Thread gameThread;
        /// <summary>
        /// Counts player_idle reports received while gi.GameOver is set; run resets it to 0 just
        /// before each hand is played.
        /// </summary>
        private int playerIdleCount;
        private GameClientOffline.RecieveServerResponse clientListner;
        bool seatAvailability = false;

        /// <summary>
        /// Casts the interfaces to the concrete Zone and Room, so passing any other implementation
        /// throws InvalidCastException. It also stamps the table number, a random table colour and
        /// the response listener onto the shared PokerInfo.
        /// </summary>
        public PokerManager(IZone zone,IRoom room, PokerInfo pokerInfo, int tableNumber, GameClientOffline.RecieveServerResponse clientListner)
        {
            this.zone = (Zone)zone;
            this.room = (Room)room;
            this.gi = pokerInfo;
            this.clientListner = clientListner;

            gi.TableNumber = tableNumber;
            gi.TableColor = TableData.RandomTableColor;
            gi.ClientListner = clientListner;
        }

        /// <summary>
        /// Builds a fresh RandomDeck and a Dealer bound to gi and room before starting the thread,
        /// so run never sees a null dealer.
        /// </summary>
        private void startGame()
        {
            DeckFactory df = RandomDeck.createFactory();
            this.dealer = new Dealer(df.createDeck(), gi, room);

            gameThread = new System.Threading.Thread(this.run);
            gameThread.Start();

        }

        /// <summary>
        /// Aborts the game thread only while it is alive; calling it when no game was started does
        /// nothing.
        /// </summary>
        public void StopThread()
        {
            if (gameThread != null && gameThread.IsAlive)
            {
                Debug.LogError("STOP THREAD");
                gameThread.Abort();
            }
        }

        /// <summary>
        /// The game loop. Each pass tops up seats, re-admits players who are ready, plays one hand
        /// when anyone is available, then removes players who have left. It exits after a pass ends
        /// with NumRealPlayers at 0; any exception is logged and also ends the thread.
        /// </summary>
        public void run()
        {
            try
            {
                while (true)
                {
                    // With at least one player but free seats, it tries one seat fill per second
                    // until the table is full; no users are passed, so joinPokerTable takes its
                    // new-seat path.
                    if (gi.NumPlayers >= 1 && gi.NumPlayers < gi.NumSeats)
                    {
                        
                        while (gi.NumPlayers < gi.NumSeats)
                        {                            
                            doSleep(1000);
                            joinPokerTable(null, null);
                        }
                    }

                    // Players still in the game who sat out and flagged ReadyToJoin are dealt back
                    // in before the next hand.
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

                    // dealer.playHand blocks this thread for the whole hand; with nobody available
                    // it only tries one more seat fill and loops again.
                    if (gi.NumAvailablePlayers >= 1)
                    {
                        playerIdleCount = 0;
                        dealer.moveButton();

                        dealer.playHand(clientListner);
                    }
                    else
                    {
                        joinPokerTable(null, null);
                    }

                    // Cleanup after the hand. A player who is sitting out and no longer in the
                    // game is removed, either at once or, when WaitToRejoin is set, only after the
                    // grace period below.
                    for (int i = 0; i < gi.NumSeats; i++)
                    {
                        if (gi.hasPlayerInSeat(i))
                        {
                            PokerPlayer player = gi.getPlayer(i);

                            if (player.SittingOut && !player.inGame())
                            {

                                // Grace period of 16000 ms. For example, with WaitStartTime 100000
                                // a player is kept at 110000 (10000 elapsed) and removed at
                                // 116000.
                                if ((player.WaitToRejoin && ((DateTimeHelperClass.CurrentUnixTimeMillis() - player.WaitStartTime) >= 16000L))
                                    || !player.WaitToRejoin)
                                {
                                    // Bots are room users themselves; for a human the room entry
                                    // is the Master user that owns the player.
                                    this.room.removeUser(player.Bot ? player : player.Master);

                                    gi.removePlayer(i);

                                    if (player.WaitToRejoin)
                                    {
                                        player.WaitToRejoin = false;
                                        // Only a player whose rejoin wait ran out gets the
                                        // kick_user event; a player who left outright was already
                                        // announced by onUserLeaveRequest.
                                        gi.observersFireUserKickOutEvent(i, "kick_user");
                                    }
                                }
                                
                            }
                        }
                    }

                    // StopThread runs on this same thread, and the break also leaves the loop.
                    if (gi.NumRealPlayers == 0)
                    {
                        StopThread();
                        break;
                    }

                }
            }
            catch(Exception ex)
            {
                Debug.LogError(ex + " : " + ex.StackTrace);
            }
        }
        /// <summary>
        /// Sleeps the calling thread and logs any exception from Sleep instead of letting it end
        /// run, for example an interrupt during the wait.
        /// </summary>
        protected  internal virtual void  doSleep(int sleep)
        {
            try
            {
                System.Threading.Thread.Sleep(sleep);
            }
            catch (System.Exception e)
            {
                Debug.LogError(e + " : " + e.StackTrace);
            }
        }
        /// <summary>
        /// The parameterless leave request just stops the game thread.
        /// </summary>
        public  override void  onUserLeaveRequest()
        {
            StopThread();
        }

        /// <summary>
        /// Detaches the user and flags the seated player as left and sitting out with WaitToRejoin
        /// cleared. The next cleanup pass in run therefore removes the player with no grace period.
        /// </summary>
        public override void onUserLeaveRequest(IUser user)
        {
            user.Location = null;
            string username = user.Name;
            PokerPlayer player = gi.getPlayer(username);
            int seat = gi.getPlayerSeat(username);
            int currentPlayerSeat = gi.CurrentPlayerSeat;
            // The lookup uses the leaving user's own seat, so the thread is stopped whenever that
            // seat holds a player of the same name.
            PokerPlayer currentPlayer = gi.getPlayer(seat);
            if (currentPlayer != null && currentPlayer.Name.Equals(username))
            {
                StopThread();
            }
            if (player != null)
            {           
                player.SittingOut = true;
                player.InGame = false;
                player.WaitToRejoin = false;

                player.IsLeft = true;

                gi.observersFireUserLeftEvent(gi.getPlayerSeat(username));
            }

        }

        bool updateBankrollDeductPotAmount(PokerPlayer player)
        {
            return true;
        }

        /// <summary>
        /// result.code 4 means rejection, either because the bankroll does not cover the table
        /// limit or because seating failed. The game thread is started only on a successful join
        /// while it is not already running.
        /// </summary>
        public  override void  handleUserJoinRequest(IUser user, ref HandlingResult result)
        {
            bool isSufficientBalance = BankrollObserver.isSufficientBalance(user, gi.TableLimit);
            if (!isSufficientBalance)
            {
                result.code = 4;
                return;
            }
            else
            {
                if(!joinPokerTable(user, result))
                {
                    result.code = 4;
                    result.description = "User Not found why";
                    Debug.LogError("error PokerManager.handleUserJoinRequest() user not found");
                }
                else
                if (!Running)
                {
                    this.startGame();
                }
            }
        }

        /// <summary>
        /// Seats a user, or when master is null fills the first empty seat with a new player, and
        /// returns whether that player is now at the table. A rejection code goes into result.code,
        /// and for humans result.description receives the table snapshot.
        /// </summary>
        public bool joinPokerTable(IUser master, HandlingResult result)
        {
            if (master != null)
            {
                // A known player who is sitting out cannot come back through a join and must send
                // rejoin_table instead.
                if (gi.getPlayer(master.Name) != null && (gi.getPlayer(master.Name).SittingOut))
                {
                    return false;
                }
                else
                if (gi.getPlayer(master.Name) != null)
                {
                    PokerPlayer pplayer = gi.getPlayer(master.Name);
                    pplayer.Master = master;
                    result.description = gi.getRefreshTable(master.Name);
                    return true;
                }
            }


                PokerPlayer player = null;

                if (gi.NumSeats == gi.NumPlayers)
                {
                    return false;
                }
                // Only the first empty seat is used, because the break after the try always ends
                // the scan. Any early return in between leaves that seat empty, since setPlayer
                // has not run yet.
                for (int i = 0, cnt = gi.NumSeats; i < cnt; i++)
                {
                    player = gi.getPlayer(i);
                    if (player == null)
                    {
                        try
                        {
                            player = new PokerPlayer(room, master);
                            double tableLimit = gi.TableLimit;

                            if (player.Bot)
                            {
                                // Draws random names until none of the seated players has it,
                                // compared without regard to case.
                                while (!isUniqueName(player.NickName))
                                {
                                    player.NickName = BotNames.getRandomName(player.Bot_gender);
                                }

                                JSONClass json = AvatarUtils.getRandomUserData(player.Bot_gender);
                                player.AvatarInfo = (string)json["avatar_info"];
                                player.AvatarType = json["avatar_type"].AsInt;
                                // Next(9) yields 0 to 8, so a bot brings 1 to 9 table limits; with
                                // a limit of 500 and a draw of 3 it gets 2000.
                                int totalMoney = new System.Random().Next(9) + 1;
                                player.Money = (tableLimit) * totalMoney;
                            }
                            else
                            {
                                IDictionary<String, Object> customData = player.CustomData;
                                // A human must supply customData "amount" and "user_data"; if
                                // either is missing the result is code 30.
                                if (customData.ContainsKey("amount"))
                                {
                                    try
                                    {
                                        double val = Convert.ToDouble(customData["amount"]);
                                        // The buy-in is raised to at least the table limit: with a
                                        // limit of 100, 50 becomes 100 and 250 stays 250. A value
                                        // that cannot be converted also falls back to the limit.
                                        player.Money = (val < tableLimit) ? tableLimit : val;
                                    }
                                    catch (OverflowException e)
                                    {
                                        Debug.LogError(e.Message);
                                        player.Money = tableLimit;
                                    }
                                    catch (InvalidCastException e)
                                    {
                                        Debug.LogError(e.Message);
                                        player.Money = tableLimit;
                                    }
                                    catch (FormatException e)
                                    {
                                        Debug.LogError(e.Message);
                                                player.Money = tableLimit;
                                    }
                                    // The bankroll must cover the final buy-in, not just the table
                                    // limit that was checked before joinPokerTable was called.
                                    if (!BankrollObserver.isSufficientBalance(master, player.Money))
                                    {
                                        result.code = 4;
                                        return false;
                                    }
                                }
                                else
                                {
                                    result.code = 30;
                                    return false;
                                }

                            if (customData.ContainsKey("user_data"))
                            {
                                
                                // user_data is converted to text and parsed as JSON to obtain the
                                // avatar fields.
                                JSONNode json = JSON.Parse(customData["user_data"].ToString());
                                player.AvatarInfo = (string)json["avatar_info"];
                                player.AvatarType = json["avatar_type"].AsInt;
                            }
                            else
                            {
                                    result.code = 30;
                                    return false;
                            }
                            }

                            // The order matters. The player is put in the seat first, then sent
                            // the table snapshot (humans) or added to the room (bots), and only
                            // then registered as an observer and announced to the others.
                            player.InGame = true;
                            gi.setPlayer(i, player);
                        if (!player.Bot)
                        {
                            result.description = gi.getRefreshTable(player.Name);
                        }
                        else
                        {
                            room.addUser(player, false);
                        }
                            gi.addGameObserver(player);
                            gi.observersFireUserJoinedEvent(i, player);

                        }
                        catch (Exception e)
                        {
                            Debug.LogError(e.StackTrace);
                        }
                        break;
                    }

                }
                // Confirms success by looking the player up by name. It is false when an exception
                // stopped the work before setPlayer.
                return gi.getPlayer(player.Name) != null;
        }
        
        /// <summary>
        /// True while the game thread exists and has not finished.
        /// </summary>
        private bool Running
        {
            get
            {
                return gameThread != null && gameThread.IsAlive;
            }
        }

        /// <summary>
        /// Decodes the bytes to a JSON request and dispatches on request_type. Each reply goes
        /// straight to clientListner, which is why sendNotification is switched off. A parse
        /// failure, a cast failure or a missing player is logged, and result is left as it stands.
        /// </summary>
        public override void handleUpdatePeersRequest(IUser sender, byte[] update, HandlingResult result)
        {
            string request = StringHelperClass.NewString(update);

            result.sendNotification = false;

            try
            {
                JSONClass json = (JSONClass) JSON.Parse(request);
                String request_type = (String)json["request_type"];

                switch (request_type)
                {
                    case "refresh_table":
                    {
                        PokerPlayer player = gi.getPlayer(sender.Name);

                        if (player == null)
                        {
                            break;
                        }
                        // Sends the requester the full table state. If an action timer is still
                        // running, the prompt for the current seat is sent again; otherwise the
                        // player is marked idle.
                        string tableDetail = gi.getRefreshTable(player.Name);
                        clientListner(player.SendUpdatePeersNotification(StringHelperClass.GetBytes(tableDetail), false));
                        float requestTime = gi.RequestTimeLeft;
                        if (requestTime > 0)
                        {
                            player.requestPlayerAction(gi.CurrentPlayerSeat, clientListner );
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
                            break;
                        }

                        // player_id names the player whose details are wanted, which may differ
                        // from the sender; the reply goes only to the sender.
                        PlayerData playerData = gi.getPlayer((String) json["player_id"]).PlayerData;

                        JSONClass infoJson = UtilPS.getBasicJson("player_info", 0, "OK", room);

                        JSONClass jsonClass = new JSONClass();
                        infoJson["player_details"] = playerData.buildMyInfoReponse(jsonClass);

                        clientListner(player.SendUpdatePeersNotification(StringHelperClass.GetBytes(infoJson.ToString()), false));
                        break;
                    }
                        
                    case "player_action":{

                        PokerPlayer player = gi.getPlayer(sender.Name);

                        Debug.Log("Player action : " + sender.Name);

                        if (player == null)
                        {
                            break;
                        }

                        String action = (String) json["action"];
                        String actionMoney = (String) json["action_money"];
                        // Stores the chosen action and amount and then calls InterruptDealer.
                        // dealer is set only by startGame, so this case needs the game to have
                        // started.
                        player.updateAction(action, actionMoney);
                            dealer.InterruptDealer();
                        break;
                    }
                    case "ready_to_play":
                        break;


                    case "rejoin_table":
                    {
                        PokerPlayer player = gi.getPlayer(sender.Name);
                        try
                        {
                            double amount = json["amount"].AsDouble;
                            // The rejoin stack is clamped to at least the table limit and must be
                            // covered by the bankroll, otherwise code 4. On success the wait state
                            // is cleared so run's cleanup no longer removes the player.
                            double stack = (amount < gi.TableLimit ? gi.TableLimit : amount);
                            if (!BankrollObserver.isSufficientBalance(sender, stack))
                            {
                                result.code = 4;
                                break;
                            }
                            player.Money = stack;
                            player.WaitToRejoin = false;
                            player.WaitStartTime = 0;
                            player.InGame = true;

                            JSONClass base_json = UtilPS.getBasicJson("rejoin_table", 0, "OK", room);
                            NotifyMessage nm = player.SendUpdatePeersNotification(StringHelperClass.GetBytes(base_json.ToString()), false);
                            // SendUpdatePeersNotification can return null, and only non-null
                            // messages are forwarded.
                            if (nm != null)
                            {
                                clientListner(nm);
                            }

                            NotifyMessage nm1 = player.SendUpdatePeersNotification(StringHelperClass.GetBytes(gi.getRefreshTable(player.Name)), false);
                            if (nm1 != null)
                            {
                                clientListner(nm1);
                            }
                        }

                        catch (FormatException e)
                        {
                            Debug.LogError(e.StackTrace);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError(e.StackTrace);
                        }
                        break;
                    }
                    case "player_idle":
                        // Idle reports are counted only after a hand is over.
                        if (gi.GameOver)
                        {
                            PokerPlayer pp = gi.getPlayer(sender.Name);
                            pp.Idle = true;
                            playerIdleCount++;
                            if (playerIdleCount >= ((ICollection<IUser>) room.SubscribedUsers).Count &&
                                gameThread.ThreadState == ThreadState.WaitSleepJoin)
                            {
                            }
                        }
                        break;
                    // An unknown request_type is rejected with code 4.
                    default:
                        result.code = 4;
                        break;

                }
            }
            catch (Exception e)
            {
                Debug.LogError(e.StackTrace);
            }
        }

        /// <summary>
        /// Returns false if any occupied seat already has this nickname, ignoring case.
        /// </summary>
        private bool isUniqueName(String nickName)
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

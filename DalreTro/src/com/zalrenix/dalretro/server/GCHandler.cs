/*
 * Turns game-server messages into client state and screen updates for poker cash tables,
 * double-or-nothing, public and private sit-and-go, private hold'em and the lobby. HandleResponse
 * is the single entry point. It checks and parses the message, picks handlers by listener type
 * (connection, zone, join room or notify), and then by room_name and response_type. When the
 * handlers finish, it raises gCServerEvent once with a type string. Room routers drop any message
 * whose room_id differs from the joined room. They share one set of table handlers, which write
 * into the RefreshTableInfo and UserInfo singletons; a refresh must rebuild the player map and
 * seat chart before later messages can find players by index. Zone handlers fill catalogs,
 * profile, store, leaderboard and offer data in ServerData, CasinoData and AvatarArticles, and
 * some of them send follow-up requests through GCDispatcher with completion callbacks.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DalreTro.UI;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.fb;
using com.zalrenix.dalretro.poker;
using com.zalrenix.dalretro.privateTable;
using com.zalrenix.dalretro.ui;
using com.zalrenix.dalretro.util;
using com.zalrenix.server.simplejson;
using UnityEngine;
using UnityEngine.Events;

namespace com.zalrenix.dalretro.server
{
    /// <summary>
    /// Every member is static, so the handler keeps no state of its own. Everything it learns goes
    /// into shared singletons that screens read after gCServerEvent fires. The first parse of a
    /// message is done by ResponseHandler.IsServerResponse, from the base class.
    /// </summary>
    public class GCHandler : ResponseHandler
    {
        #region CASHGaME

        /// <summary>
        /// Routes one cash_games room message to the shared table handlers by its response_type.
        /// Both the notify path and the join-room path call it. Only the join-room path passes its
        /// return value on to listeners.
        /// </summary>
        private static string HandleCashGameResponse(JSONNode jRoot)
        {
            // The room id of the local player must already hold the joined room before any room
            // message arrives, or every message is dropped by the check below.
            string tableId = (string)jRoot["room_id"];

            // Messages for any room other than the one the user joined are dropped, and null is
            // returned so the caller can tell nothing was applied.
            if (UserInfo.Instance.playerInfo.roomId != tableId)
            {
                CDebug.Warn(tableId + " Table Id not match with user Join table id " + UserInfo.Instance.playerInfo.roomId);
                return null;
            }

            string responseType = (string)jRoot["response_type"];
            // Most handlers here are shared with the double-or-nothing, sit-and-go and
            // private-table routers. Changing one of them changes behaviour in every room that
            // routes to it.
            switch (responseType)
            {
                case "refresh_table":
                    HandleRefreshTable(jRoot);
                    break;

                case "user_joined":
                    // Uses the default isSeatChartPrepare of true, so seatChart must already have
                    // been built by an earlier refresh_table, or the seat lookup inside fails for
                    // a new index.
                    HandleUserJoined(jRoot);
                    break;
                case "user_left":
                    // Moves the departing seats from playersInfo into playerLeftList, so screens
                    // can show who left.
                    HandleUserLeft(jRoot);
                    break;
                case "start_game":
                    // Resets per-hand seat fields and the stake at the start of a new hand; it
                    // never adds players.
                    HandleStartGame(jRoot);
                    break;
                case "user_chat":
                    HandleUserChat(jRoot);
                    break;
                case "dealer_action":
                    HandleDealerAction(jRoot);
                    break;

                case "player_action":
                    HandlePlayerAction(jRoot);
                    break;
                case "player_turn":
                    HandlePlayerTurn(jRoot);
                    break;
                case "kick_user":
                    HandleKickUser(jRoot);
                    break;
                case "game_over":
                    HandleGameOver(jRoot);
                    break;
                // tournament_over and ready_to_play only log in this class and change no state.
                case "tournament_over":
                    HandleTournamentOver(jRoot);
                    break;
                case "ready_to_play":
                    HandleReadyToPlay(jRoot);
                    break;

                case "hand_over_result":
                    HandleHandOverResult(jRoot);
                    break;

                case "player_info":
                    // player_info opens the other-player screen directly from the message; it does
                    // not touch table state.
                    HandleOtherPlayersInfo(jRoot);
                    break;

                case "rejoin_popup":
                    // Rejoin messages concern only the local user's own seat or dialog.
                    HandleRejoinPopUp(jRoot);
                    break;

                case "rejoin_table":
                    HandleRejoinTable(jRoot);
                    break;
                case "tip_dealer":
                    HandleTipDealer(jRoot);
                    break;
                case "add_frenemies":
                    HandleAddFrenemies(jRoot);
                    break;
                case "add_frenemy_notification":
                    HandleAddFrenemyNotification(jRoot);
                    break;
                case "change_table_color":
                    // Only the stored colour string changes; screens pick it up after the event is
                    // raised.
                    HandleChangeTableColor(jRoot);
                    break;
                default:
                    CDebug.Warn("Handle Notify Response In Defult Case " + responseType);
                    break;
            }
            // Every handled or unhandled response type in this room reports "join_room" to
            // listeners, not the specific response type.
            return "join_room";
        }

        /// <summary>
        /// Rebuilds the whole table from a full snapshot. It resets RefreshTableInfo, reads the
        /// room fields and stake, re-adds every seat, builds the seat chart, and then applies pot,
        /// bet, stage, dealer, community cards and active flags. Any exception part way through
        /// leaves the table partly rebuilt.
        /// </summary>
        private static void HandleRefreshTable(JSONNode jRoot)
        {
            CDebug.Poker.Log(" Handle Refresh Table : " + jRoot.ToString());

            // The dealer index is read before Clear, because Clear rebuilds the instance and the
            // earlier value is needed below to tell whether this is the first refresh.
            int prevDealerIndex = RefreshTableInfo.Instance.dealerIndex;
            // After Clear, Instance returns the rebuilt object, so tableInfo has to be fetched on
            // the next line and not held from before this call.
            RefreshTableInfo.Clear();
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            tableInfo.tableId = (string)jRoot["room_id"];
            tableInfo.tableCost = jRoot["table_cost"].AsDouble;
            tableInfo.tableColor = (string)jRoot["table_color"];
            tableInfo.roomName = (string)jRoot["room_name"];

            // The explicit cast throws if table_stake is not an object, and the Dictionary lookups
            // below throw KeyNotFoundException if either blind key is missing; both end the
            // refresh before any player is added.
            JSONClass tableInfoJson = (JSONClass)jRoot["table_stake"];
            Dictionary<string, JSONNode> stakeDic = tableInfoJson.getDictionary();
            double smallBlind = stakeDic["small_blind"].AsDouble;
            double bigBlind = stakeDic["big_blind"].AsDouble;
            // The stake pair is stored for screens and for the stake comparison done by the
            // sit-and-go routers after start_game.
            tableInfo.tableStake = new Stake(smallBlind, bigBlind);
            // The dealer tip equals the small blind, e.g. a 50/100 table sets a tip of 50.
            UserInfo.Instance.dealerTip = smallBlind;

            // Players must be cleared first because HandleUserJoined uses Dictionary.Add, which
            // throws if a player index is already present.
            tableInfo.playersInfo.Clear();
            // The seat chart is not applied here (false) because updateTableData builds it from
            // the players just added; the order of these two calls matters.
            HandleUserJoined(jRoot, false);
            tableInfo.updateTableData();
            tableInfo.potAmount = jRoot["pot_amount"].AsDouble;
            tableInfo.currentBet = jRoot["current_bet"].AsDouble;
            tableInfo.gameStage = (string)jRoot["game_stage"];

            // In game mode 3 the dealer is picked locally, and only when no earlier dealer index
            // existed; later refreshes in that mode leave dealerIndex as Clear left it.
            if (CasinoData.Instance.gameMode == 3 && prevDealerIndex == -1)
            {
                // A new parameterless Random is made on each call; it is seeded from the clock, so
                // two refreshes very close together can give the same pick.
                System.Random random = new System.Random();
                // Next(0, 2) excludes the upper bound, so the result is 0 or 1.
                tableInfo.dealerIndex = random.Next(0, 2);
            }
            else if (CasinoData.Instance.gameMode != 3)
            {
                // Outside game mode 3 the dealer index always comes from the server's dealer_type,
                // on every refresh.
                tableInfo.dealerIndex = jRoot["dealer_type"].AsInt;
            }

            // The board is replaced with the snapshot's cards in server order, e.g. three entries
            // after the flop; an empty array leaves no community cards.
            tableInfo.communityCards.Clear();
            IEnumerable<JSONNode> communityCards = jRoot["community_card_array"].AsArray.Childs;
            foreach (JSONNode card in communityCards)
            {
                tableInfo.communityCards.Add((string)card);
            }

            IEnumerable<JSONNode> seatArray = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seatInfo in seatArray)
            {
                // The indexer throws KeyNotFoundException if a seat's player index was not added
                // by HandleUserJoined above.
                PlayerInfo pInfo = tableInfo.playersInfo[seatInfo["player_index"].AsInt];
                // isActive is set only in this second pass, so during the first pass and
                // updateTableData it still holds whatever the seat object had before.
                pInfo.isActive = seatInfo["is_active"].AsBool;
            }
        }

        /// <summary>
        /// Fills the player map from seat_array. The local user's own PlayerInfo object is reused,
        /// and a fresh one is made for everyone else. With isSeatChartPrepare false, seatIndex is
        /// left for the caller to set.
        /// </summary>
        private static void HandleUserJoined(JSONNode jRoot, bool isSeatChartPrepare = true)
        {
            CDebug.Poker.Log(" Handle User Joined : " + jRoot.ToString());
            UserInfo user = UserInfo.Instance;
            // A seat belongs to the user only on an exact, case-sensitive id match here, while
            // hole_cards, show-hand strength and rejoin compare ids ignoring case.
            string userPlayerId = user.playerInfo.playerId;
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;

            // Every entry in seat_array becomes one playersInfo entry, so a refresh or join with
            // an empty array adds nobody.
            IEnumerable<JSONNode> seats = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seat in seats)
            {
                string playerId = (string)seat["player_id"];
                int playerIndex = seat["player_index"].AsInt;

                // Check is User or Other
                PlayerInfo playerInfo = null;

                if (userPlayerId == playerId)
                {
                    // The same PlayerInfo object is shared between the user profile and the table
                    // map, so table updates, such as chips and cards, are visible through UserInfo
                    // too.
                    playerInfo = user.playerInfo;
                    // Hand strength is reset on each join or refresh; it is filled again by
                    // hole_cards or a board change outside game mode 3.
                    playerInfo.handStrength = 0f;
                    // This only happens on the user's own seat, so table_number is read only when
                    // the user is in seat_array.
                    user.OnTableNumberRecieved(jRoot["table_number"].AsInt);
                }
                else
                {
                    // Other players get a fresh object on every join or refresh, so any value not
                    // set below starts from PlayerInfo.New defaults.
                    playerInfo = PlayerInfo.New();

                    string imageURL = (string)seat["image_url"];
                    if (String.IsNullOrEmpty(imageURL))
                    {
                        playerInfo.imageURL = String.Empty;
                    }
                    else
                    {
                        // A non-empty relative image path is joined to the web server host behind
                        // the http scheme. Screens then load the avatar from that full address.
                        playerInfo.imageURL = "http://" + NetworkData.Instance.webServerIP + imageURL;
                    }
                }

                playerInfo.playerId = playerId;
                playerInfo.playerIndex = playerIndex;
                playerInfo.seatName = (string)seat["seat_name"];
                playerInfo.playerName = (string)seat["player_name"];
                playerInfo.playerRole = (string)seat["player_role"];
                // The fb_id is stored as given; nothing here checks it.
                playerInfo.fbID = (string)seat["fb_id"];
                playerInfo.action = (string)seat["last_action"];
                // A missing last_action comes back as null and is stored as an empty string, so
                // later string checks need no null test.
                playerInfo.action = (playerInfo.action == null) ? String.Empty : playerInfo.action;
                // The last action amount is kept so a rejoining client can show the bet each seat
                // last made.
                playerInfo.actionMoney = seat["last_action_amount"].AsDouble;

                // SetInitPosition reads seatName and playerIndex, so it must run after both are
                // set just above.
                SetInitPosition(playerInfo);
                // A missing or malformed user_data block is only logged. Fields set before the
                // failure are kept, and the rest keep their earlier values.
                try
                {
                    JSONClass userDataJson = (JSONClass)seat["user_data"];
                    Dictionary<string, JSONNode> userDic = userDataJson.getDictionary();
                    playerInfo.avatarInfo.info = (string)userDic["avatar_info"];
                    playerInfo.avatarInfo.typeIndex = userDic["avatar_type"].AsInt;
                }
                catch (Exception e)
                {
                    CDebug.Warn(" Avatar Info Json Exception " + e);
                }

                // Chips, remaining turn time and the again-turn flag come from the seat as they
                // stand when the snapshot was taken.
                playerInfo.playingMoney = seat["playing_money"].AsDouble;
                playerInfo.timeLeft = seat["time_left"].AsFloat;
                playerInfo.isTurnOnceAgain = seat["again_turn"].AsBool;
                // Clearing first matters most for the reused user object, which would otherwise
                // keep cards from the previous hand.
                playerInfo.cards.Clear();
                IEnumerable<JSONNode> cards = seat["card_array"].AsArray.Childs;
                foreach (JSONNode card in cards)
                {
                    playerInfo.cards.Add((string)card);
                }

                // Possible Player Actions and Money
                if (userPlayerId == playerId)
                {
                    // Dictionary.Add throws on a duplicate action name. The catch then ends the
                    // loop, so actions after the duplicate are not added.
                    try
                    {
                        IEnumerable<JSONNode> actionArray = jRoot["possible_action_array"].AsArray.Childs;
                        // The user's action map is cleared only once the array lookup above has
                        // succeeded, so a failed lookup keeps the previous actions.
                        playerInfo.actions.Clear();
                        foreach (JSONNode act in actionArray)
                        {
                            string actName = (string)act["action"];
                            double actMoney = act["action_money"].AsDouble;
                            playerInfo.actions.Add(actName, actMoney);
                        }
                    }
                    catch (Exception e)
                    {
                        CDebug.Poker.Msg(" No Possible Action Array" + e);
                    }
                }

                if (isSeatChartPrepare)
                {
                    // seatChart maps the server's player index to the local seat position.
                    playerInfo.seatIndex = tableInfo.seatChart[playerInfo.playerIndex];
                }

                // Add throws if this player index is already in the map, which is why the refresh
                // paths clear playersInfo before calling this.
                tableInfo.playersInfo.Add(playerIndex, playerInfo);
            }
        }


        /// <summary>
        /// Handles players leaving the table. Each listed seat gets its id, name and chips
        /// refreshed, and is then moved from playersInfo into a freshly cleared playerLeftList.
        /// </summary>
        private static void HandleUserLeft(JSONNode jRoot)
        {
            CDebug.Poker.Log("Handle User left : " + jRoot.ToString());
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            // The left list is rebuilt per message, so it holds only the players removed by this
            // one.
            tableInfo.playerLeftList.Clear();

            IEnumerable<JSONNode> seats = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seat in seats)
            {
                int playerIndex = seat["player_index"].AsInt;
                // Unlike the kick handler there is no ContainsKey check, so an unknown player
                // index throws here.
                PlayerInfo pInfo = tableInfo.playersInfo[playerIndex];
                pInfo.playerId = (string)seat["player_id"];
                pInfo.playerName = (string)seat["player_name"];
                pInfo.playingMoney = seat["playing_money"].AsDouble;

                // The PlayerInfo is moved to playerLeftList before it is removed, so screens can
                // still read the departing player's name and chips.
                tableInfo.playerLeftList.Add(pInfo);
                // Removal frees the player index, so a later user_joined for the same index can
                // Add without throwing.
                tableInfo.playersInfo.Remove(playerIndex);
            }
        }


        /// <summary>
        /// Applies a start_game message. It replaces the stake and, for each seat already known,
        /// clears the last action and refreshes id, chips, seat name and active flag.
        /// </summary>
        private static void HandleStartGame(JSONNode jRoot)
        {
            CDebug.Poker.Log(" Handle Start Game : " + jRoot.ToString());

            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;

            JSONClass tableInfoJson = (JSONClass)jRoot["table_stake"];
            Dictionary<string, JSONNode> stakeDic = tableInfoJson.getDictionary();
            double smallBlind = stakeDic["small_blind"].AsDouble;
            double bigBlind = stakeDic["big_blind"].AsDouble;
            // The stake is replaced before the sit-and-go routers compare it with
            // preiousTableStake, which they do right after this returns.
            tableInfo.tableStake = new Stake(smallBlind, bigBlind);

            IEnumerable<JSONNode> seats = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seat in seats)
            {
                int playerIndex = seat["player_index"].AsInt;
                // Seats not known locally are skipped instead of added; start_game never creates
                // players.
                if (tableInfo.playersInfo.ContainsKey(playerIndex))
                {
                    PlayerInfo pInfo = tableInfo.playersInfo[playerIndex];
                    // The last action label is cleared so the new hand starts with no action shown
                    // for the seat.
                    pInfo.action = String.Empty;
                    pInfo.playerId = (string)seat["player_id"];
                    pInfo.playingMoney = seat["playing_money"].AsDouble;
                    pInfo.seatName = (string)seat["seat_name"];
                    pInfo.isActive = seat["is_active"].AsBool;

                    // Blind indices follow the new seat names, but a seat that is no longer sb or
                    // bb does not clear the index it set in an earlier hand.
                    SetInitPosition(pInfo);
                }
            }

        }

        /// <summary>
        /// Only "sb" and "bb" seats record an index. Other seat names leave the stored blind
        /// indices untouched.
        /// </summary>
        private static void SetInitPosition(PlayerInfo pInfo)
        {
            // A null or unknown seat name matches neither case, so nothing changes.
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            switch (pInfo.seatName)
            {
                case "sb":
                    tableInfo.sbPlayerIndex = pInfo.playerIndex;
                    break;
                case "bb":
                    tableInfo.bbPlayerIndex = pInfo.playerIndex;
                    break;
            }

        }

        /// <summary>
        /// Stores the chat text on the sending player; only the latest message is kept, each new
        /// one replacing the last.
        /// </summary>
        private static void HandleUserChat(JSONNode jRoot)
        {
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            string chatMsg = (string)jRoot["chat_msg"];
            int playerIndex = jRoot["player_index"].AsInt;

            // Chat for a player index not at the table is ignored.
            if (tableInfo.playersInfo.ContainsKey(playerIndex))
            {
                PlayerInfo pInfo = tableInfo.playersInfo[playerIndex];
                pInfo.chatMsg = chatMsg;
            }
        }

        /// <summary>
        /// Applies a dealer step. hole_cards deals the pocket cards and may set the user's hand
        /// strength. show_community_cards replaces the board. show_cards reveals one player's
        /// cards, hand name and rank.
        /// </summary>
        private static void HandleDealerAction(JSONNode jRoot)
        {
            CDebug.Poker.Log(" Handle Dealer Action : " + jRoot.ToString());

            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            string dealerAction = (string)jRoot["action"];
            // The action name is stored before the switch, so it holds the latest name even for
            // actions the default case only logs.
            tableInfo.dealerAction = dealerAction;

            switch (dealerAction)
            {
                case "hole_cards":
                    // Seats whose player index is not at the table are skipped, so hole_cards
                    // never creates players.
                    IEnumerable<JSONNode> users = jRoot["seat_array"].AsArray.Childs;
                    foreach (JSONNode user in users)
                    {
                        int playerIndex = user["player_index"].AsInt;
                        if (tableInfo.playersInfo.ContainsKey(playerIndex))
                        {
                            PlayerInfo pInfo = tableInfo.playersInfo[playerIndex];
                            pInfo.playerId = (string)user["player_id"];
                            // Cards are replaced, not appended; each hole_cards message carries
                            // the full hand for every seat it lists.
                            pInfo.cards.Clear();

                            IEnumerable<JSONNode> cards = user["card_array"].AsArray.Childs;
                            foreach (JSONNode card in cards)
                            {
                                pInfo.cards.Add((string)card);
                            }

                            // Hand strength is taken only for the local user's row and not in game
                            // mode 3.
                            if (
                                CasinoData.Instance.gameMode != 3
                                && UserInfo.Instance.playerInfo.playerId.Equals(pInfo.playerId, StringComparison.OrdinalIgnoreCase)
                               )
                            {
                                pInfo.handStrength = user["hand_strength"].AsFloat;
                                // The seat loop continues, so seats listed after the user's row
                                // also get their card update in this message.
                            }

                        }

                    }
                    break;
                case "show_community_cards":
                    // The community cards are replaced wholesale, so each message must carry the
                    // full board, not just the new cards.
                    tableInfo.communityCards.Clear();
                    IEnumerable<JSONNode> communityCards = jRoot["card_array"].AsArray.Childs;
                    foreach (JSONNode card in communityCards)
                    {
                        tableInfo.communityCards.Add((string)card);
                    }
                    if (CasinoData.Instance.gameMode != 3)
                    {
                        // Hand strength is read from the same message's seat_array after every
                        // board change, so it follows the new board; in mode 3 it is left
                        // unchanged.
                        FetchHandStrength(jRoot);
                    }

                    break;
                case "show_cards":
                    // The player index comes from the message root, not from a seat_array entry,
                    // since only one player is revealed.
                    int playerIndex2 = jRoot["player_index"].AsInt;
                    IEnumerable<JSONNode> cards2 = jRoot["card_array"].AsArray.Childs;
                    // No ContainsKey check here; an unknown player index throws.
                    PlayerInfo pInfo2 = tableInfo.playersInfo[playerIndex2];
                    pInfo2.playerId = (string)jRoot["player_id"];
                    // The hand name and rank are written into the existing gameResult object;
                    // game_over later replaces that object entirely.
                    pInfo2.gameResult.handName = (string)jRoot["hand_name"];
                    pInfo2.gameResult.handRank = jRoot["hand_rank"].AsInt;
                    // targetPlayerIndex tells screens which seat's revealed cards to animate.
                    tableInfo.targetPlayerIndex = playerIndex2;

                    pInfo2.cards.Clear();
                    foreach (JSONNode card in cards2)
                    {
                        pInfo2.cards.Add((string)card);
                    }
                    break;

                default:
                    CDebug.Warn(" Dealer Action is not Handled " + dealerAction);
                    break;
            }
        }

        /// <summary>
        /// Copies hand_strength only onto the local user's PlayerInfo, matched case-insensitively,
        /// and stops at the first match.
        /// </summary>
        private static void FetchHandStrength(JSONNode jRoot)
        {
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            IEnumerable<JSONNode> users = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode user in users)
            {
                int playerIndex2 = user["player_index"].AsInt;

                // The lookup is by player index first and then by id, so a user row whose index is
                // not at the table is skipped.
                if (tableInfo.playersInfo.ContainsKey(playerIndex2))
                {
                    PlayerInfo pInfo = tableInfo.playersInfo[playerIndex2];
                    if (UserInfo.Instance.playerInfo.playerId.Equals(pInfo.playerId, StringComparison.OrdinalIgnoreCase))
                    {
                        pInfo.handStrength = user["hand_strength"].AsFloat;
                        break;
                    }
                }

            }
        }


        /// <summary>
        /// Applies one player's completed action. It stops the timer, clears the again-turn flag,
        /// stores action, amount and remaining chips, and marks the seat as the target player.
        /// </summary>
        private static void HandlePlayerAction(JSONNode jRoot)
        {
            CDebug.Poker.Log(" Handle Player Action : " + jRoot.ToString());
            int playerIndex = jRoot["player_index"].AsInt;
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;

            // There is no ContainsKey check. An unknown index throws KeyNotFoundException before
            // any field changes, and the event is not raised.
            PlayerInfo pInfo = tableInfo.playersInfo[playerIndex];
            // Once the player has acted, the turn timer and the again-turn flag are reset.
            pInfo.timeLeft = 0f;
            pInfo.isTurnOnceAgain = false;
            pInfo.playerId = (string)jRoot["player_id"];
            // The action name is stored as the server sent it, so a missing action can leave null
            // here, unlike the join path, which turns null into an empty string.
            pInfo.action = (string)jRoot["action"];
            pInfo.actionMoney = jRoot["action_money"].AsDouble;
            pInfo.playingMoney = jRoot["playing_money"].AsDouble;

            // Exact string equality. For example, a call of 50 and then a raise of 100 by the user
            // in one hand gives a total of 150 until game over.
            if (pInfo.playerId == UserInfo.Instance.playerInfo.playerId)
            {
                // The user's total for the hand accumulates over each action and is reset to 0
                // only at game over.
                UserInfo.Instance.totalAmountInCurrentHand += pInfo.actionMoney;
            }

            // Screens use targetPlayerIndex to show the action on the acting seat.
            tableInfo.targetPlayerIndex = playerIndex;

        }

        /// <summary>
        /// Starts a player's turn. It sets the timer and the again-turn flag, clears the last
        /// action, updates the current bet and pot, rebuilds the user's allowed actions with their
        /// amounts when the turn is the user's, and then applies the pre-emptive action lists.
        /// </summary>
        private static void HandlePlayerTurn(JSONNode jRoot)
        {
            CDebug.Poker.Log(" Handle Player Turn : " + jRoot.ToString());
            int playerIndex = jRoot["player_index"].AsInt;
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;

            // Like the action handler, this indexes without ContainsKey, so a turn for an unknown
            // index throws before the bet and pot are updated.
            PlayerInfo pInfo = tableInfo.playersInfo[playerIndex];
            pInfo.playerId = (string)jRoot["player_id"];
            pInfo.timeLeft = jRoot["time_left"].AsFloat;
            pInfo.isTurnOnceAgain = jRoot["again_turn"].AsBool;
            pInfo.action = String.Empty;
            // The 0f float literal is widened to the double actionMoney.
            pInfo.actionMoney = 0f;
            // Current bet and pot are table-wide and are updated on every turn, whoever's turn it
            // is.
            tableInfo.currentBet = jRoot["current_bet"].AsDouble;
            tableInfo.potAmount = jRoot["pot_amount"].AsDouble;
            tableInfo.targetPlayerIndex = playerIndex;

            // The money-bearing action list is rebuilt only when the turn belongs to the local
            // user.
            if (UserInfo.Instance.playerInfo.playerId == pInfo.playerId)
            {
                // The map is cleared before refilling. Unlike the join path, the Add below is not
                // inside a try, so a duplicate action name throws out of the handler.
                pInfo.actions.Clear();
                IEnumerable<JSONNode> actions = jRoot["possible_action_array"].AsArray.Childs;
                foreach (JSONNode action in actions)
                {
                    string act = (string)action["action"];
                    double actMoney = action["action_money"].AsDouble;
                    // Each entry pairs an action name with its amount, e.g. a call entry holding
                    // the chips needed to call.
                    pInfo.actions.Add(act, actMoney);
                }
            }

            // Pre-emptive actions replace the whole action map of each listed player with money 0.
            // This runs after the block above, so if the user is listed it overwrites the actions
            // just set.
            IEnumerable<JSONNode> premptive = jRoot["possible_premptive_action_array"].AsArray.Childs;
            foreach (JSONNode pre in premptive)
            {
                // playerIndex and pInfo are reused by this loop, so after it they no longer refer
                // to the player whose turn began.
                playerIndex = pre["player_index"].AsInt;
                if (tableInfo.playersInfo.ContainsKey(playerIndex))
                {
                    pInfo = tableInfo.playersInfo[playerIndex];
                    pInfo.actions.Clear();

                    IEnumerable<JSONNode> preActions = pre["premptive"].AsArray.Childs;
                    foreach (JSONNode preAction in preActions)
                    {
                        string preAct = (string)preAction["action"];                 
                        // Pre-emptive entries carry no amount; the 0f float literal is stored as a
                        // double 0.
                        pInfo.actions.Add(preAct, 0f);
                    }
                }

            }
        }

        /// <summary>
        /// Ends a hand. It sets the final pot, hides the pre-emptive buttons, and stores chips and
        /// a new result for each known seat. Winners go to hand history, the local user is offered
        /// post-hand chat, and the per-hand total is reset.
        /// </summary>
        private static void HandleGameOver(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle Game Over : " + jRoot.ToString());

            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            tableInfo.potAmount = jRoot["pot_amount"].AsDouble;
            // Pre-emptive buttons are hidden first, because after game over no further turn
            // message will clear them.
            UIManager.Instance.hideUI(ScreenInfo.GetHidePreemptiveButtonInfo);
            IEnumerable<JSONNode> seats = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seat in seats)
            {
                int playerIndex = seat["player_index"].AsInt;

                if (tableInfo.playersInfo.ContainsKey(playerIndex))
                {
                    PlayerInfo pInfo = tableInfo.playersInfo[playerIndex];
                    pInfo.playerId = (string)seat["player_id"];
                    pInfo.playingMoney = seat["playing_money"].AsDouble;

                    string gameResult = (string)seat["game_result"];
                    int handRank = seat["hand_rank"].AsInt;
                    string handName = (string)seat["hand_name"];
                    double payout = seat["payout"].AsDouble;

                    // A new GameResult replaces any result that show_cards filled earlier in the
                    // hand.
                    pInfo.gameResult = new GameResult(handRank, gameResult, handName, payout);

                    // isWin is read from the GameResult just built from this seat's game_result.
                    if (pInfo.gameResult.isWin)
                    {
                        // If several seats win, the last winner in seat_array sets winHandName,
                        // and each winner gets its own history line.
                        tableInfo.winHandName = handName;
                        // The history line has the form "<name> won by <hand> ." and uses the name
                        // stored at join time, since game_over does not send names.
                        UIManager.Instance.updateUI(ScreenInfo.GetHandHistoryInfo(pInfo.playerName + " won by " + handName + " ."));
                    }

                    // Post-hand chat choices are shown only for the local user and not in game
                    // mode 3.
                    if ((pInfo.playerId == UserInfo.Instance.playerInfo.playerId) && CasinoData.Instance.gameMode != 3)
                    {
                        // possible_chat_array is read only for the local user's row; other seats
                        // may omit it.
                        JSONArray tempActionArray = seat["possible_chat_array"].AsArray;
                        IEnumerable<JSONNode> postHandChatArray = tempActionArray.Childs;
                        // The array is sized from Count before the loop, so the index always stays
                        // in range.
                        string[] possibleChatArray = new string[tempActionArray.Count];
                        int index = 0;

                        foreach (JSONNode chat in postHandChatArray)
                        {
                            possibleChatArray[index] = (string)chat;
                            index++;
                        }

                        // The after-game chat screen is shown with the choices in server order; an
                        // empty array opens it with none.
                        UIManager.Instance.showUI(ScreenInfo.GetAfterGameChatInfo(possibleChatArray));
                    }

                }

            }
            // The per-hand total resets only after all seats are processed.
            UserInfo.Instance.totalAmountInCurrentHand = 0;
        }

        /// <summary>
        /// Handles removal of kicked players. Each listed seat already at the table gets its id,
        /// name and chips refreshed and moves into a freshly cleared playerLeftList. Unknown
        /// indices are skipped.
        /// </summary>
        private static void HandleKickUser(JSONNode jRoot)
        {
            CDebug.Poker.Log("Handle Kick User : " + jRoot.ToString());

            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            // Clearing first means playerLeftList holds only the players kicked by this one
            // message.
            tableInfo.playerLeftList.Clear();

            IEnumerable<JSONNode> seats = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seat in seats)
            {
                int playerIndex = seat["player_index"].AsInt;

                if (tableInfo.playersInfo.ContainsKey(playerIndex))
                {
                    PlayerInfo pInfo = tableInfo.playersInfo[playerIndex];
                    pInfo.playerId = (string)seat["player_id"];
                    pInfo.playerName = (string)seat["player_name"];
                    pInfo.playingMoney = seat["playing_money"].AsDouble;

                    tableInfo.playerLeftList.Add(pInfo);
                    // Removal happens after the object is added to the left list, so screens can
                    // still read the kicked player's data.
                    tableInfo.playersInfo.Remove(playerIndex);
                    // The maintenance flag is overwritten for each kicked seat, so the last kicked
                    // seat's value wins.
                    tableInfo.isServerGoingUnderMaintenance = seat["is_under_maintenance"].AsInt;
                }
            }
        }

        /// <summary>
        /// No state changes; the tournament end is only logged.
        /// </summary>
        private static void HandleTournamentOver(JSONNode jRoot)
        {
            CDebug.Poker.Log("Handle Tournament Offer. ");
        }

        private static void HandleReadyToPlay(JSONNode jRoot)
        {
            CDebug.Poker.Log("Handle Ready TO Play. ");
        }

        /// <summary>
        /// Handles the per-hand reward summary for the local user. Each of the three steps reads
        /// its own keys from the same message.
        /// </summary>
        private static void HandleHandOverResult(JSONNode jRoot)
        {
            CDebug.Poker.Log("Handle Hand Over Result : " + jRoot.ToString());
            // The order is milestones, then collectables, then level and chip totals. Each may
            // show UI independently.
            HandleMilestone(jRoot);
            HandleCollectables(jRoot);
            HandleUpdatedPlayerInfo(jRoot);
        }

        private static void HandleMilestone(JSONNode jRoot)
        {
            // milestones_achieved is an object whose keys are milestone codes; an empty object
            // shows nothing.
            JSONClass milestonesJson = jRoot["milestones_achieved"].AsObject;
            Dictionary<String, JSONNode> milestones = milestonesJson.getDictionary();
            foreach (String key in milestones.Keys)
            {
                // One drop-down is shown per milestone key, with its integer value as given by the
                // server.
                UIManager.Instance.showUI(ScreenInfo.GetAchievmentDropDownInfo(key, milestones[key].AsInt));
            }
        }

        /// <summary>
        /// Shows a drop-down for each earned collectable code that has a description. The
        /// descriptions come from an earlier what_is reply that carried collectable_description.
        /// </summary>
        private static void HandleCollectables(JSONNode jRoot)
        {
            JSONArray collectablesJson = jRoot["collectables_achieved"].AsArray;
            IEnumerable<JSONNode> collectables = collectablesJson.Childs;
            foreach (JSONNode key in collectables)
            {
                string val;
                UserInfo.Instance.playerInfo.collectablesDescription.TryGetValue((String)key, out val);
                // Codes with no description return null and show nothing.
                if (val != null)
                {
                    UIManager.Instance.showUI(ScreenInfo.DropDown("Collectable Earned", val));
                }
            }

        }
        /// <summary>
        /// Applies the user's new level name, xp and level after a hand, records level-up data when
        /// the level rises, and adds the hand amount to the lifetime won or lost total.
        /// </summary>
        private static void HandleUpdatedPlayerInfo(JSONNode jRoot)
        {
            UserInfo userInfo = UserInfo.Instance;
            PlayerInfo playerInfo = userInfo.playerInfo;
            playerInfo.levelName = (string)jRoot["level_name"];
            float xps = jRoot["xps"].AsFloat;
            int level = jRoot["level"].AsInt;
            // Level-up data is built only when the level rises. It keeps the old xp and level cap
            // next to the new ones, so the bar can animate between them.
            if (playerInfo.level < level)
            {
                // isLevelUp is only set here, never cleared, so whichever screen consumes the
                // level-up must reset it.
                userInfo.isLevelUp = true;
                // Built before xps and level are overwritten below, because it reads the old
                // values. For example, going from level 4 to 5 stores the old xp with GetMaxXp(4)
                // next to the new xp with GetMaxXp(5).
                userInfo.levelupInfo = new UserInfo.LevelUpInfo(
                                                                    playerInfo.xps,
                                                                    userInfo.GetMaxXp(playerInfo.level),
                                                                    xps,
                                                                    userInfo.GetMaxXp(level)
                                                                );
            }
            playerInfo.xps = xps;
            playerInfo.level = level;

            // is_credited picks which lifetime counter receives "amount", and the amount is added
            // unsigned either way.
            bool credited = jRoot["is_credited"].AsBool;
            if (credited)
            {
                // For example, is_credited true with amount 500 raises totalChipsWon by 500, and
                // false with the same amount raises totalChipsLost by 500.
                userInfo.totalChipsWon += jRoot["amount"].AsDouble;
            }
            else if (!credited)
            {
                userInfo.totalChipsLost += jRoot["amount"].AsDouble;
            }
        }

        /// <summary>
        /// Handles the server's rejoin offer for the local user. It finds the user's seat, stores
        /// the bankroll, and either flags a kick or opens the rejoin dialog.
        /// </summary>
        private static void HandleRejoinPopUp(JSONNode jRoot)
        {
            CDebug.Poker.Log("Handle Rejoin PopUp : " + jRoot.ToString());
            IEnumerable<JSONNode> seats = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seat in seats)
            {
                // Only the local user's seat is handled. The ID match is case-insensitive and the
                // loop stops at the first match.
                if (UserInfo.Instance.playerInfo.playerId.Equals((string)seat["player_id"], StringComparison.OrdinalIgnoreCase))
                {
                    // The bankroll is stored before the kick check, so it updates in both
                    // branches.
                    UserInfo.Instance.playerInfo.bankRoll = seat["bankroll"].AsDouble;
                    // A kicked user gets a flag instead of the rejoin dialog. wait_time is passed
                    // to the dialog as is.
                    if (seat["is_kicked"].AsBool)
                    {
                        UserInfo.Instance.isKicked = true;
                    }
                    else
                    {
                        // The wait time is passed on as an integer exactly as the server sent it.
                        UIManager.Instance.showUI(ScreenInfo.GetRejoinDialogInfo(seat["wait_time"].AsInt));
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Closes the rejoin dialog when the server's status is 0. Other values change nothing
        /// here.
        /// </summary>
        private static void HandleRejoinTable(JSONNode jRoot)
        {
            CDebug.Poker.Log("Handle Rejoin Table : ");
            // The status is read from a key named "0". A value of 0 hides the rejoin dialog, and
            // any other value leaves it shown.
            if (jRoot["0"].AsInt == 0)
            {
                UIManager.Instance.updateUI(ScreenInfo.GetRejoinDialogVisibiltyInfo(false));
            }
        }

        /// <summary>
        /// Handles a dealer-tip reply. On acceptance it records who tipped and the new bankroll; on
        /// refusal it clears the tipper and shows the refusal drop-down.
        /// </summary>
        private static void HandleTipDealer(JSONNode jRoot)
        {
            CDebug.Poker.Log("Handle Tip Dealer : " + jRoot.ToString());

            // The success update is sent before tip_accepted is checked, so it also runs when the
            // tip is refused.
            UIManager.Instance.updateUI(ScreenInfo.GetTipDealerSuccessfulInfo);

            int tipAccepted = jRoot["tip_accepted"].AsInt;
            if (tipAccepted == 1)
            {
                // The tipper's index lets the table show the tip on the right seat.
                RefreshTableInfo.Instance.playerIndexWhoTippedDealer = jRoot["player_index"].AsInt;
                // The bankroll is written to the local user's profile whatever player_index the
                // message gives.
                UserInfo.Instance.playerInfo.bankRoll = jRoot["bankroll"].AsDouble;
            }
            else
            {
                // -1 marks that no player tipped.
                RefreshTableInfo.Instance.playerIndexWhoTippedDealer = -1;
                UIManager.Instance.updateUI(ScreenInfo.GetTipDealerDropDownInfo);
            }

        }
        /// <summary>
        /// Updates the add-friend button state only when the server confirms the add; a failure is
        /// just logged.
        /// </summary>
        private static void HandleAddFrenemies(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle add frenemies : " + jRoot.ToString());
            bool success = jRoot["successfully_added"].AsBool;
            if (success)
            {
                UIManager.Instance.updateUI(ScreenInfo.GetAddFriendBtnStateChangeInfo);
            }
            else
            {
                CDebug.Sysouts.Log("Not added as frenemy");
            }
        }
        /// <summary>
        /// Shows a drop-down naming the player who added the user.
        /// </summary>
        private static void HandleAddFrenemyNotification(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle add frenemy notification : " + jRoot.ToString());
            UIManager.Instance.updateUI(ScreenInfo.GetAddedAsFrenemyDropDownInfo((string)jRoot["name"]));
        }

        /// <summary>
        /// Empties the whole table into playerLeftList, as when the user leaves a private room.
        /// </summary>
        private static void HandleLeaveRoomDoneForPVT(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle Leave room for pvt : " + jRoot.ToString());

            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            // Clearing first means the left list ends up holding exactly the players who were
            // seated.
            tableInfo.playerLeftList.Clear();
            // The keys are copied first, because removing from a Dictionary while enumerating its
            // keys throws.
            foreach (int key in new List<int>(tableInfo.playersInfo.Keys))
            {
                PlayerInfo pInfo = tableInfo.playersInfo[key];
                tableInfo.playerLeftList.Add(pInfo);
                tableInfo.playersInfo.Remove(key);
            }
        }
        /// <summary>
        /// Changes only the stored table colour; no other table state is touched.
        /// </summary>
        private static void HandleChangeTableColor(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle Change Table Color : " + jRoot.ToString());
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            tableInfo.tableColor = (string)jRoot["table_color"];
        }

        #endregion




        #region CONNECTION
        /// <summary>
        /// Handle Connection.
        /// </summary>
        /// <param name="jRoot">J root.</param>
        private static string HandleConnectionResponse(JSONNode jRoot)
        {
            // Sets the player id used by every later room check and seat match, so this reply has
            // to be handled before any room message.
            UserInfo user = UserInfo.Instance;


            // In game mode 3 the player id comes from "reason", and listeners always receive
            // "auth" instead of the server's response type.
            if (CasinoData.Instance.gameMode == 3) //player id is available key for iplay user
            {
                // In mode 3 registeredAuthType is not set by this reply.
                user.playerInfo.playerId = (string)jRoot["reason"];
                return "auth";
            }

            // The auth type is stored as given; this class never reads it.
            user.registeredAuthType = (string)jRoot["auth_type"];

            user.playerInfo.playerId = (string)jRoot["player_id"];
            // Outside mode 3, listeners receive the server's own response_type.
            return (string)jRoot["response_type"];
        }

        #endregion
        #region DON

        /// <summary>
        /// This works like the cash-game router for the double-or-nothing room. It drops messages
        /// for other rooms and reports "double_or_nothing_game".
        /// </summary>
        private static string HandleDoubleOrNothingGameResponse(JSONNode jRoot)
        {
            // Like every room router, this drops messages whose room_id is not the joined room.
            string tableId = (string)jRoot["room_id"];

            if (UserInfo.Instance.playerInfo.roomId != tableId)
            {
                CDebug.Warn(tableId + " Table Id not match with user Join table id " + UserInfo.Instance.playerInfo.roomId);
                return null;
            }

            string responseType = (string)jRoot["response_type"];
            switch (responseType)
            {
                case "refresh_table_double_or_nothing_game":
                    // A double-or-nothing refresh has its own key and handler, separate from the
                    // cash refresh.
                    HandleRefreshTableDoubleOrNothing(jRoot);
                    break;
                case "dealer_action":
                    // Dealer actions share the cash-game handler, so hole_cards and board updates
                    // work the same in this room.
                    HandleDealerAction(jRoot);
                    break;
                case "hand_over_result_double_or_nothing":
                    HandleDoubleOrNothingHandOverResult(jRoot);
                    break;
                case "double_or_nothing_player_turn":
                    // Turns in this room only update the timer; no actions, bet or pot are read.
                    HandleDoNPlayerTurn(jRoot);
                    break;
                case "kick_user":
                    // Kicks reuse the cash-game kick handler, including its maintenance flag.
                    HandleKickUser(jRoot);
                    // The loading overlay is hidden after the kick is applied, so screens reading
                    // playerLeftList see the updated list.
                    UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
                    break;
                case "double_or_nothing_play_again":
                    // Each branch hides the loading overlay before updating screens, so the
                    // overlay goes away once the server answers.
                    UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
                    UIManager.Instance.updateUI(ScreenInfo.getDoubleOrNothingHUDInfo);
                    UIManager.Instance.updateUI(ScreenInfo.getDoNBetInfo);
                    break;
                case "double_or_nothing_guess_again":
                    UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
                    // The card-selection screen gets the local user's PlayerInfo, which carries
                    // cards and bankroll.
                    UIManager.Instance.updateUI(ScreenInfo.GetDoNCardSelectionInfo(UserInfo.Instance.playerInfo));
                    break;

                default:
                    CDebug.Warn("Handle Notify Response In Defult Case " + responseType);
                    break;
            }
            // Every handled or unhandled type in this room reports the same string to listeners.
            return "double_or_nothing_game";
        }

        /// <summary>
        /// Updates only the remaining turn time. An unknown player index throws, since there is no
        /// ContainsKey check.
        /// </summary>
        private static void HandleDoNPlayerTurn(JSONNode jRoot)
        {
            CDebug.DoubleOrNothing.Log(" Handle Player Turn : " + jRoot.ToString());
            int playerIndex = jRoot["player_index"].AsInt;
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;

            PlayerInfo pInfo = tableInfo.playersInfo[playerIndex];
            pInfo.timeLeft = jRoot["time_left"].AsFloat;
        }

        /// <summary>
        /// Applies a double-or-nothing round result. It stores the bankroll, then either carries
        /// the amount forward as the next bet or opens bet selection, and finally updates the
        /// result screen.
        /// </summary>
        private static void HandleDoubleOrNothingHandOverResult(JSONNode jRoot)
        {
            CDebug.DoubleOrNothing.Log("Handle Double Or Nothing Hand Over Result : " + jRoot.ToString());
            // The win flag picks the branch below and is also passed to the result screen.
            bool isGameWon = jRoot["is_game_won"].AsBool;
            UserInfo.Instance.playerInfo.bankRoll = jRoot["bankroll"].AsDouble;
            if (isGameWon)
            {
                // On a win the amount returned becomes the stake for the next round, e.g. a win
                // returning 200 sets the bet to 200.
                UserInfo.Instance.doubleOrNothingBet = jRoot["amount"].AsDouble;
                UIManager.Instance.updateUI(ScreenInfo.getDoNBetInfo);
            }
            else
            {
                // On a loss the bet selection dialog opens again, with the argument 2 passed as
                // is.
                UIManager.Instance.showUI(ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo(2));
            }
            // The result screen is updated in both branches, after the bankroll and bet have been
            // set.
            UIManager.Instance.updateUI(ScreenInfo.GetDoubleOrNothingWinInfo(jRoot["amount"].AsDouble, isGameWon, jRoot["win_by"].AsInt, jRoot["time_left"].AsFloat));
        }

        /// <summary>
        /// Rebuilds a double-or-nothing table like the cash refresh. It omits table cost, stake,
        /// dealer tip and pot, leaves the board empty, and stores each seat's bankroll.
        /// </summary>
        private static void HandleRefreshTableDoubleOrNothing(JSONNode jRoot)
        {
            CDebug.DoubleOrNothing.Log(" Handle DOuble or nothing Refresh Table : " + jRoot.ToString());
            // As in the cash refresh, tableInfo has to be fetched after Clear so it is the rebuilt
            // instance.
            RefreshTableInfo.Clear();
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            tableInfo.tableId = (string)jRoot["room_id"];
            tableInfo.tableColor = (string)jRoot["table_color"];
            tableInfo.roomName = (string)jRoot["room_name"];

            tableInfo.playersInfo.Clear();
            // Seats are added with the seat chart skipped, and updateTableData builds it next; the
            // order of these calls matters.
            HandleUserJoined(jRoot, false);
            tableInfo.updateTableData();
            tableInfo.currentBet = jRoot["current_bet"].AsDouble;
            tableInfo.gameStage = (string)jRoot["game_stage"];

            // Unlike the cash-game refresh, this picks a new random dealer on every refresh in
            // game mode 3.
            if (CasinoData.Instance.gameMode == 3)
            {
                System.Random random = new System.Random();
                tableInfo.dealerIndex = random.Next(0, 2);
            }
            else
            {
                tableInfo.dealerIndex = jRoot["dealer_type"].AsInt;
            }

            // The board is cleared and never refilled here, so communityCards stays empty after a
            // double-or-nothing refresh.
            tableInfo.communityCards.Clear();

            IEnumerable<JSONNode> seats = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seat in seats)
            {
                // This needs HandleUserJoined above to have added every seat in seat_array;
                // otherwise the indexer throws.
                PlayerInfo pInfo = tableInfo.playersInfo[seat["player_index"].AsInt];
                pInfo.isActive = seat["is_active"].AsBool;
                // Bankroll is stored per seat here, so screens can show each player's total and
                // not just chips on the table.
                pInfo.bankRoll = seat["bankroll"].AsDouble;
            }

        }
        #endregion

        #region ROUTER FUNCTIONS

        /// <summary>
        /// This is a concrete subclass, because generic UnityEvent types need one to be created and
        /// serialized.
        /// </summary>
        public class GCServerEvent<T> : UnityEvent<T>
        {
        };
        /// <summary>
        /// One static event is shared by all listeners; each HandleResponse or InvokeResponse call
        /// raises it with a type string, which can be null when a room id does not match.
        /// </summary>
        public static GCServerEvent<string> gCServerEvent = new GCServerEvent<string>();

        /// <summary>
        /// Entry point for every game-server message. It validates and parses, runs the handlers
        /// for the listener type, and then raises gCServerEvent exactly once.
        /// </summary>
        public static void HandleResponse(GCListener gcType, string respMsg)
        {
            JSONNode jRoot;
            // Messages that are not server responses return early and raise no event.
            if (!ResponseHandler.IsServerResponse(respMsg, out jRoot))
            {
                // Nothing is invoked for rejected messages, so listeners never see them.
                return;
            }

            // This value is sent for NOTIFY messages and for any listener type not handled below;
            // the other branches replace it.
            string responseType = (string)jRoot["response_type"];

            switch (gcType)
            {
                case GCListener.CONNECTION:
                    // The connection, zone and join-room handlers return the type that listeners
                    // receive. Null is raised when a room id does not match.
                    responseType = HandleConnectionResponse(jRoot);
                    break;
                // For zone replies, listeners get the type returned by the zone router, which
                // differs from response_type only for what_is.
                case GCListener.ZONE:
                    responseType = HandleZoneResponse(jRoot);
                    break;
                case GCListener.JOIN_ROOM:
                    // For join-room replies, listeners get the room router's string, or null for
                    // an unknown room or a room id mismatch.
                    responseType = HandleJoinRoomResponse(jRoot);
                    break;
                case GCListener.NOTIFY:
                    // Notify handlers' return values are discarded, so listeners get the raw
                    // response_type.
                    HandleNotifyResponse(jRoot);
                    // A notify message for an unknown room name is only logged, and the event
                    // still fires with its response_type.
                    break;

            }

            // Raised after the handlers finish, so listeners see updated state; if a handler
            // throws, the exception propagates and the event is not raised.
            gCServerEvent.Invoke(responseType);
        }
        /// <summary>
        /// Lets other code raise the same event with a chosen type string, without any message or
        /// handler running.
        /// </summary>
        public static void InvokeResponse(string responseType)
        {
            gCServerEvent.Invoke(responseType);
        }
        #endregion

        #region Notify Handle Function

        /// <summary>
        /// Routes notify messages by room_name to the same room routers used by the join-room path,
        /// with the same room_id filter in each.
        /// </summary>
        private static void HandleNotifyResponse(JSONNode jRoot)
        {
            string roomName = (string)jRoot["room_name"];
            switch (roomName)
            {
                case "cash_games":
                    HandleCashGameResponse(jRoot);
                    break;

                case "double_or_nothing_game":
                    HandleDoubleOrNothingGameResponse(jRoot);
                    break;
                case "sit_and_go_game":
                case "sng_billionaire":
                case "sng_millionaire":
                case "sng_black_tie":
                    // The named sit-and-go variants share the generic sit-and-go router, which
                    // reports each variant's own room name.
                    HandleSnGGameResponse(jRoot);
                    break;
                case "pvt_table_holdem":
                    // Private hold'em and private sit-and-go have routers of their own, with host
                    // start-button handling.
                    HandlePVTTableHoldemResponse(jRoot);
                    break;
                case "pvt_table_sng":
					string boost = (string)jRoot["room_name"];
					string sdf = (string)jRoot["response_type"];
                    HandlePVTSnGGameResponse(jRoot);
                    break;
                // all_claims arriving as a notify is accepted and ignored here; the zone path
                // handles it.
                case "all_claims":
                    break;

                default:
                    CDebug.Warn("Room Name is not defined");
                    break;
            }
        }

        #endregion

        #region PVT SNG Response Handling
        private static string HandlePVTSnGGameResponse(JSONNode jRoot)
        {

            // The room id check here is the same as in the other routers, so private-table
            // messages need the joined room id too.
            string tableId = (string)jRoot["room_id"];

            if (UserInfo.Instance.playerInfo.roomId != tableId)
            {
                CDebug.Warn(tableId + " Table Id not match with user Join table id " + UserInfo.Instance.playerInfo.roomId);
                return null;
            }

			// The room name read here is returned to listeners at the end, whatever the response
			// type.
			string roomType = (string)jRoot["room_name"];
            string responseType = (string)jRoot["response_type"];
            switch (responseType)
            {
                case "refresh_table":
                    // The shared cash refresh is used; only the stake reset and the host button
                    // check below are specific to this room.
                    HandleRefreshTable(jRoot);
                    // The previous stake is reset to 0/0 on refresh, so the next start_game always
                    // differs and shows the stake-change notice.
                    RefreshTableInfo.Instance.preiousTableStake = new Stake(0, 0);
                    // For example, a host with two seated players sees the start button, while a
                    // host alone at the table does not.
                    if (UserInfo.Instance.isPVTHost && RefreshTableInfo.Instance.playersInfo.Count > 1)
                    {
                        UIManager.Instance.updateUI(ScreenInfo.GetPrivateTableShowStartButtonInfo);
                    }
                    break;

                case "user_joined":
                    HandlePVTSNGUserJoined(jRoot);
                    break;

                case "user_left":
                    HandleUserLeft(jRoot);
                    break;
                
                case "start_game":
                    // On start the host's start button and the waiting screen are hidden before
                    // the hand data is applied.
                    UIManager.Instance.updateUI(ScreenInfo.GetPrivateTableHideStartButtonInfo);
                    UIManager.Instance.updateUI(ScreenInfo.GetWaitingForPlayersScreenInfo(false));
                    HandleStartGame(jRoot);

                    // tableInfo now holds the stake that HandleStartGame has just set.
                    RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
                    // Only the small blind is compared. A change in the big blind alone does not
                    // trigger the notice.
                    if (tableInfo.preiousTableStake.sB != tableInfo.tableStake.sB)
                    {
                        // A copy of the new stake is stored, so the notice fires again only when a
                        // later start_game brings a different small blind.
                        tableInfo.preiousTableStake = new Stake(tableInfo.tableStake.sB, tableInfo.tableStake.bB);
                        UIManager.Instance.updateUI(ScreenInfo.getSnGStakeChangeInfo);
                    }
                    break;

                case "user_chat":
                    HandleUserChat(jRoot);
                    break;

                case "dealer_action":
                    HandleDealerAction(jRoot);
                    break;

                case "player_action":
                    HandlePlayerAction(jRoot);
                    break;

                case "player_turn":
                    HandlePlayerTurn(jRoot);
                    break;

                case "kick_user_msg_sit_n_go":
                    // The sit-and-go kick handler also records the user's finishing rank and
                    // prize.
                    HandleKickUserSnG(jRoot);
                    break;
                case "kick_user":
                    HandleKickUser(jRoot);
                    break;
                case "game_over":
                    HandleGameOver(jRoot);
                    break;
                case "tournament_over":
                    HandleTournamentOver(jRoot);
                    break;
                case "ready_to_play":
                    HandleReadyToPlay(jRoot);
                    break;

                case "hand_over_result":
                    HandleHandOverResult(jRoot);
                    break;

                case "player_info":
                    HandleOtherPlayersInfo(jRoot);
                    break;

                case "rejoin_popup":
                    HandleRejoinPopUp(jRoot);
                    break;

                case "rejoin_table":
                    HandleRejoinTable(jRoot);
                    break;

                case "sit_and_go_prize":
                    // The prize message moves the winning local user off the table and records
                    // rank 1.
                    HandleSnGPrize(jRoot);
                    break;

                case "tip_dealer":
                    HandleTipDealer(jRoot);
                    break;
                case "pvt_sng_ask_spec":
                    // Asks the eliminated user about spectating by showing the rank screen.
                    HandlePVTSNGAskSpec(jRoot);
                    break;
                case "enable_spec_mode":
                    // enable_spec_mode is accepted and needs no client state change.
                    break;
                case "pvt_final_result":
                    // Only the rank already stored is logged; the message content is not read.
                    CDebug.Sysouts.Log("PVT_FINAL_RESULT : " + UserInfo.Instance.sngRank);
                    break;
                case "add_frenemies":
                    HandleAddFrenemies(jRoot);
                    break;
                case "add_frenemy_notification":
                    HandleAddFrenemyNotification(jRoot);
                    break;

                default:
                    CDebug.Warn("Handle Notify Response In Defult Case " + responseType);
                    break;
            }
            // The room name is returned, so listeners can tell the private sit-and-go room apart
            // from other rooms.
            return roomType;
        }

        /// <summary>
        /// Finds the local user's row among known seats, stores the rank and opens the private
        /// sit-and-go rank screen; it stops at the first match.
        /// </summary>
        private static void HandlePVTSNGAskSpec(JSONNode jRoot)
        {
            CDebug.Poker.Log("HandlePVTSNGAskSpec : " + jRoot.ToString());
            IEnumerable<JSONNode> seats = jRoot["seat_array"].AsArray.Childs;
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            UserInfo user = UserInfo.Instance;
            foreach (JSONNode seat in seats)
            {
                int playerIndex = seat["player_index"].AsInt;

                if (tableInfo.playersInfo.ContainsKey(playerIndex))
                {
                    if (user.playerInfo.playerId.Equals((string)seat["player_id"], StringComparison.OrdinalIgnoreCase))
                    {
                        user.sngRank = seat["rank"].AsInt;
                        // The rank screen is given the stored rank together with the fixed
                        // arguments true and 0.
                        UIManager.Instance.showUI(ScreenInfo.GetPrivateTableSitNGoRankInfo(user.sngRank, true,0));
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// Same as HandleUserJoined, but the host's start button is shown once at least two players
        /// are seated.
        /// </summary>
        private static void HandlePVTSNGUserJoined(JSONNode jRoot, bool isSeatChartPrepare = true)
        {
            // The join runs first, so the player count below includes the newly joined seats.
            HandleUserJoined(jRoot, isSeatChartPrepare);

            // For example, after a second player joins the host sees the start button; a guest
            // never does.
            if (UserInfo.Instance.isPVTHost && RefreshTableInfo.Instance.playersInfo.Count > 1)
            {
                UIManager.Instance.updateUI(ScreenInfo.GetPrivateTableShowStartButtonInfo);
            }
        }
        #endregion

        #region  PVT Table Holdem Response Handling
        /// <summary>
        /// Router for private hold'em rooms. It adds host start-button handling and the
        /// pvt_room_start reply, and reports "pvt_table_holdem" unless the room id does not match.
        /// </summary>
        private static string HandlePVTTableHoldemResponse(JSONNode jRoot)
        {
            string tableId = (string)jRoot["room_id"];

            if (UserInfo.Instance.playerInfo.roomId != tableId)
            {
                CDebug.Warn(tableId + " Table Id not match with user Join table id " + UserInfo.Instance.playerInfo.roomId);
                return null;
            }

            string responseType = (string)jRoot["response_type"];
            switch (responseType)
            {
                case "refresh_table":
                    // The PVT refresh uses the PVT join handler, which already runs the host
                    // button check; the check below sends the same update again.
                    HandlePVTRefreshTable(jRoot);
                    if (UserInfo.Instance.isPVTHost && RefreshTableInfo.Instance.playersInfo.Count > 1)
                    {
                        UIManager.Instance.updateUI(ScreenInfo.GetPrivateTableShowStartButtonInfo);
                    }
                    break;

                case "user_joined":
                    // Private hold'em joins also update the invite button for each seat placed.
                    HandlePVTHoldemUserJoined(jRoot);
                    break;

                case "user_left":
                    HandleUserLeft(jRoot);
                    break;
                case "start_game":
                    UIManager.Instance.updateUI(ScreenInfo.GetPrivateTableHideStartButtonInfo);
                    UIManager.Instance.updateUI(ScreenInfo.GetWaitingForPlayersScreenInfo(false));
                    // Unlike the private sit-and-go router, there is no stake-change check after
                    // the start here.
                    HandleStartGame(jRoot);
                    break;

                case "user_chat":
                    HandleUserChat(jRoot);
                    break;

                case "dealer_action":
                    HandleDealerAction(jRoot);
                    break;

                case "player_action":
                    HandlePlayerAction(jRoot);
                    break;
                case "player_turn":
                    HandlePlayerTurn(jRoot);
                    break;
                case "kick_user":
                    HandleKickUser(jRoot);
                    break;
                case "game_over":
                    HandleGameOver(jRoot);
                    break;
                case "tournament_over":
                    HandleTournamentOver(jRoot);
                    break;
                case "ready_to_play":
                    HandleReadyToPlay(jRoot);
                    break;

                case "hand_over_result":
                    HandleHandOverResult(jRoot);
                    break;

                case "player_info":
                    HandleOtherPlayersInfo(jRoot);
                    break;

                case "rejoin_popup":
                    HandleRejoinPopUp(jRoot);
                    break;

                case "rejoin_table":
                    HandleRejoinTable(jRoot);
                    break;
                case "tip_dealer":
                    HandleTipDealer(jRoot);
                    break;
                case "pvt_room_start":
                    // Only a screen update follows; no table state changes.
                    HandlePVTRoomStart(jRoot);
                    break;
                case "add_frenemies":
                    HandleAddFrenemies(jRoot);
                    break;
                case "add_frenemy_notification":
                    HandleAddFrenemyNotification(jRoot);
                    break;
                default:
                    CDebug.Warn("Handle Notify Response In Defult Case " + responseType);
                    break;
            }
            return "pvt_table_holdem";
        }
        /// <summary>
        /// Sends the same screen update the tip handler sends on success; the message itself is
        /// only logged.
        /// </summary>
        private static void HandlePVTRoomStart(JSONNode jRoot)
        {
            CDebug.Poker.Log("Handle PVT start room : " + jRoot.ToString());
            UIManager.Instance.updateUI(ScreenInfo.GetTipDealerSuccessfulInfo);
        }


        /// <summary>
        /// This repeats HandleUserJoined's seat parsing. In addition, it refreshes the invite
        /// button for each placed seat and shows the host's start button once two or more players
        /// are seated.
        /// </summary>
        private static void HandlePVTHoldemUserJoined(JSONNode jRoot, bool isSeatChartPrepare = true)
        {
            CDebug.Poker.Log(" Handle User Joined : " + jRoot.ToString());
            UserInfo user = UserInfo.Instance;
            // The seat match is case-sensitive here, as in HandleUserJoined.
            string userPlayerId = user.playerInfo.playerId;
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;

            IEnumerable<JSONNode> seats = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seat in seats)
            {
                string playerId = (string)seat["player_id"];
                int playerIndex = seat["player_index"].AsInt;

                // Check is User or Other
                PlayerInfo playerInfo = null;

                if (userPlayerId == playerId)
                {
                    playerInfo = user.playerInfo;
                    playerInfo.handStrength = 0f;
                    // As in the shared join handler, table_number is read only when the user's own
                    // seat is in the message.
                    user.OnTableNumberRecieved(jRoot["table_number"].AsInt);
                }
                else
                {
                    playerInfo = PlayerInfo.New();

                    string imageURL = (string)seat["image_url"];
                    if (String.IsNullOrEmpty(imageURL))
                    {
                        playerInfo.imageURL = String.Empty;
                    }
                    else
                    {
                        playerInfo.imageURL = "http://" + NetworkData.Instance.webServerIP + imageURL;
                    }
                }

                playerInfo.playerId = playerId;
                playerInfo.playerIndex = playerIndex;
                playerInfo.seatName = (string)seat["seat_name"];
                playerInfo.playerName = (string)seat["player_name"];
                playerInfo.playerRole = (string)seat["player_role"];
                playerInfo.fbID = (string)seat["fb_id"];
                playerInfo.action = (string)seat["last_action"];
                playerInfo.action = (playerInfo.action == null) ? String.Empty : playerInfo.action;
                playerInfo.actionMoney = seat["last_action_amount"].AsDouble;

                SetInitPosition(playerInfo);
                try
                {
                    JSONClass userDataJson = (JSONClass)seat["user_data"];
                    Dictionary<string, JSONNode> userDic = userDataJson.getDictionary();
                    playerInfo.avatarInfo.info = (string)userDic["avatar_info"];
                    playerInfo.avatarInfo.typeIndex = userDic["avatar_type"].AsInt;
                }
                catch (Exception e)
                {
                    CDebug.Warn(" Avatar Info Json Exception " + e);
                }

                playerInfo.playingMoney = seat["playing_money"].AsDouble;
                playerInfo.timeLeft = seat["time_left"].AsFloat;
                playerInfo.isTurnOnceAgain = seat["again_turn"].AsBool;
                playerInfo.cards.Clear();

                IEnumerable<JSONNode> cards = seat["card_array"].AsArray.Childs;
                foreach (JSONNode card in cards)
                {
                    playerInfo.cards.Add((string)card);
                }

                // Possible Player Actions and Money
                if (userPlayerId == playerId)
                {
                    try
                    {
                        IEnumerable<JSONNode> actionArray = jRoot["possible_action_array"].AsArray.Childs;
                        // Unlike HandleUserJoined, the user's action map is not cleared first, so
                        // a name already present throws and the catch stops adding the rest.
                        foreach (JSONNode act in actionArray)
                        {
                            string actName = (string)act["action"];
                            double actMoney = act["action_money"].AsDouble;
                            playerInfo.actions.Add(actName, actMoney);
                        }
                    }
                    catch (Exception e)
                    {
                        CDebug.Poker.Msg(" No Possible Action Array" + e);
                    }
                }

                if (isSeatChartPrepare)
                {
                    playerInfo.seatIndex = tableInfo.seatChart[playerInfo.playerIndex];
                    // The invite button is updated for each seat placed through the seat chart,
                    // passing true for that seat; a refresh skips this because the chart is not
                    // ready yet.
                    UIManager.Instance.updateUI(ScreenInfo.GetHUDInviteFrndBtnInfo(playerInfo.seatIndex, true));
                }

                // Add throws on a player index already present, so callers clear playersInfo
                // before a full refresh.
                tableInfo.playersInfo.Add(playerIndex, playerInfo);
            }
            // This check runs once after all seats are added, so a host sees the button as soon as
            // two or more players are seated.
            if (UserInfo.Instance.isPVTHost && RefreshTableInfo.Instance.playersInfo.Count > 1)
            {
                UIManager.Instance.updateUI(ScreenInfo.GetPrivateTableShowStartButtonInfo);
            }
        }
        /// <summary>
        /// Rebuilds a private hold'em table like the cash refresh. It also sets isTableWaiting,
        /// uses the PVT join handler, and in mode 3 picks a random dealer on every refresh instead
        /// of only the first.
        /// </summary>
        private static void HandlePVTRefreshTable(JSONNode jRoot)
        {
            CDebug.Poker.Log(" Handle PVT Refresh Table : " + jRoot.ToString());

            // As in the other refreshes, tableInfo is fetched after Clear so the rebuilt instance
            // is used.
            RefreshTableInfo.Clear();
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            tableInfo.tableId = (string)jRoot["room_id"];
            tableInfo.tableCost = jRoot["table_cost"].AsDouble;
            tableInfo.tableColor = (string)jRoot["table_color"];
            tableInfo.roomName = (string)jRoot["room_name"];
            // isTableWaiting is taken directly from is_game_started.
            tableInfo.isTableWaiting = jRoot["is_game_started"].AsBool;

            JSONClass tableInfoJson = (JSONClass)jRoot["table_stake"];
            Dictionary<string, JSONNode> stakeDic = tableInfoJson.getDictionary();
            double smallBlind = stakeDic["small_blind"].AsDouble;
            double bigBlind = stakeDic["big_blind"].AsDouble;
            tableInfo.tableStake = new Stake((double)smallBlind, (double)bigBlind);
            // The dealer tip equals the small blind here as well.
            UserInfo.Instance.dealerTip = smallBlind;

            tableInfo.playersInfo.Clear();
            // As in the cash refresh, seats are added without the seat chart, and updateTableData
            // runs afterwards.
            HandlePVTHoldemUserJoined(jRoot, false);
            // updateTableData runs after all seats are in playersInfo, so the seat chart covers
            // every player of the snapshot.
            tableInfo.updateTableData();
            tableInfo.potAmount = jRoot["pot_amount"].AsDouble;
            tableInfo.currentBet = jRoot["current_bet"].AsDouble;
            tableInfo.gameStage = (string)jRoot["game_stage"];

            if (CasinoData.Instance.gameMode == 3)
            {
                System.Random random = new System.Random();
                // A new random dealer index of 0 or 1 is chosen on every refresh in mode 3, not
                // only on the first.
                tableInfo.dealerIndex = random.Next(0, 2);
            }
            else
            {
                tableInfo.dealerIndex = jRoot["dealer_type"].AsInt;
            }

            tableInfo.communityCards.Clear();
            IEnumerable<JSONNode> communityCards = jRoot["community_card_array"].AsArray.Childs;
            foreach (JSONNode card in communityCards)
            {
                tableInfo.communityCards.Add((string)card);
            }

            IEnumerable<JSONNode> seatArray = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seatInfo in seatArray)
            {
                PlayerInfo pInfo = tableInfo.playersInfo[seatInfo["player_index"].AsInt];
                // Relies on the join handler above having added every seat in the same array;
                // otherwise the indexer throws.
                pInfo.isActive = seatInfo["is_active"].AsBool;
            }
        }
        #endregion
        #region JOIN ROOM Response
        /// <summary>
        /// Routes a join-room reply by room_name and returns the router's string, which
        /// HandleResponse then raises.
        /// </summary>
        private static string HandleJoinRoomResponse(JSONNode jRoot)
        {
            string roomName = (string)jRoot["room_name"];
            // gameType is stored before routing, even when the room id later fails to match.
            UserInfo.Instance.gameType = roomName;

            // Each case returns directly, so no code after the switch runs for a known room.
            switch (roomName)
            {
                case "cash_games":
                    return HandleCashGameResponse(jRoot);

                case "double_or_nothing_game":
                    return HandleDoubleOrNothingGameResponse(jRoot);
                case "sit_and_go_game":
                case "sng_billionaire":
                case "sng_millionaire":
                case "sng_black_tie":
                    return HandleSnGGameResponse(jRoot);

                case "pvt_table_holdem":
                    return HandlePVTTableHoldemResponse(jRoot);

                case "pvt_table_sng":
                    return HandlePVTSnGGameResponse(jRoot);

                default:
                    CDebug.Poker.Msg("Handle Room Response in Defult Case " + roomName);
                    // An unknown room name yields null; gameType has already been stored.
                    return null;

            }
        }
        #endregion
        #region SNG
        /// <summary>
        /// Router for public sit-and-go rooms and their named variants. It returns room_name, so
        /// each variant's name reaches listeners, or null when the room id does not match.
        /// </summary>
        private static string HandleSnGGameResponse(JSONNode jRoot)
        {
            string tableId = (string)jRoot["room_id"];

            if (UserInfo.Instance.playerInfo.roomId != tableId)
            {
                CDebug.Warn(tableId + " Table Id not match with user Join table id " + UserInfo.Instance.playerInfo.roomId);
                return null;
            }

            string roomType = (string)jRoot["room_name"];
            string responseType = (string)jRoot["response_type"];
            switch (responseType)
            {
                case "refresh_table":
                    HandleRefreshTable(jRoot);
                    // The earlier stake is reset to 0/0 on refresh, so the next start_game always
                    // counts as a stake change and shows the notice.
                    RefreshTableInfo.Instance.preiousTableStake = new Stake(0, 0);
                    break;

                case "user_joined":
                    HandleUserJoined(jRoot);
                    break;

                case "user_left":
                    HandleUserLeft(jRoot);
                    break;
                case "start_game":
                    // Public sit-and-go only hides the waiting screen on start; there is no host
                    // start button here.
                    UIManager.Instance.updateUI(ScreenInfo.GetWaitingForPlayersScreenInfo(false));
                    HandleStartGame(jRoot);

                    RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
                    // Only the small blind is compared, e.g. blinds going from 10/20 to 20/40 show
                    // the notice and record 20/40.
                    if (tableInfo.preiousTableStake.sB != tableInfo.tableStake.sB)
                    {
                        tableInfo.preiousTableStake = new Stake(tableInfo.tableStake.sB, tableInfo.tableStake.bB);
                        UIManager.Instance.updateUI(ScreenInfo.getSnGStakeChangeInfo);
                    }
                    break;

                case "user_chat":
                    HandleUserChat(jRoot);
                    break;

                case "dealer_action":
                    HandleDealerAction(jRoot);
                    break;

                case "player_action":
                    HandlePlayerAction(jRoot);
                    break;
                case "player_turn":
                    HandlePlayerTurn(jRoot);
                    break;

                case "kick_user_msg_sit_n_go":
                    // The sit-and-go kick records the user's rank and prize before the player is
                    // removed.
                    HandleKickUserSnG(jRoot);
                    break;
                case "kick_user":
                    HandleKickUser(jRoot);
                    break;
                case "game_over":
                    HandleGameOver(jRoot);
                    break;
                case "tournament_over":
                    HandleTournamentOver(jRoot);
                    break;
                case "ready_to_play":
                    HandleReadyToPlay(jRoot);
                    break;

                case "hand_over_result":
                    HandleHandOverResult(jRoot);
                    break;

                case "player_info":
                    HandleOtherPlayersInfo(jRoot);
                    break;

                case "rejoin_popup":
                    HandleRejoinPopUp(jRoot);
                    break;

                case "rejoin_table":
                    HandleRejoinTable(jRoot);
                    break;

                case "sit_and_go_prize":
                    // The prize message applies only when it names the local user.
                    HandleSnGPrize(jRoot);
                    break;

                case "tip_dealer":
                    HandleTipDealer(jRoot);
                    break;
                case "add_frenemies":
                    HandleAddFrenemies(jRoot);
                    break;
                case "add_frenemy_notification":
                    HandleAddFrenemyNotification(jRoot);
                    break;
                default:
                    CDebug.Warn("Handle Notify Response In Defult Case " + responseType);
                    break;
            }
            return roomType;
        }

        /// <summary>
        /// When the prize names the local user and the user is still seated, the user moves off the
        /// table, and rank 1, the prize amount and the new bankroll are recorded.
        /// </summary>
        private static void HandleSnGPrize(JSONNode jRoot)
        {
            CDebug.Poker.Log("Handle SnG Prize : " + jRoot.ToString());
            UserInfo user = UserInfo.Instance;
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            // The index comes from the user's own PlayerInfo, not from the message, so it must
            // match the seat set by an earlier join or refresh.
            int playerIndex = user.playerInfo.playerIndex;
            if (user.playerInfo.playerId.Equals((string)jRoot["player_id"], StringComparison.OrdinalIgnoreCase) && tableInfo.playersInfo.ContainsKey(playerIndex))
            {
                // playerLeftList is not cleared here, so the user is appended after anyone added
                // by the last leave or kick.
                tableInfo.playerLeftList.Add(user.playerInfo);
                tableInfo.playersInfo.Remove(playerIndex);
                user.sngRank = 1;
                user.sngWinningAmount = jRoot["prize_amount"].AsDouble;
                user.playerInfo.bankRoll = jRoot["bankroll"].AsDouble;
            }
        }

        /// <summary>
        /// Moves each listed seat already at the table into a cleared playerLeftList, and records
        /// rank and prize when the seat is the local user's.
        /// </summary>
        private static void HandleKickUserSnG(JSONNode jRoot)
        {
            CDebug.Sysouts.Log("Handle Kick User SnG : " + jRoot.ToString());
            RefreshTableInfo tableInfo = RefreshTableInfo.Instance;
            tableInfo.playerLeftList.Clear();

            UserInfo user = UserInfo.Instance;
            IEnumerable<JSONNode> seats = jRoot["seat_array"].AsArray.Childs;
            foreach (JSONNode seat in seats)
            {
                // The seat id is compared case-sensitively with the user's id below.
                string playerId = (string)seat["player_id"];
                int playerIndex = seat["player_index"].AsInt;

                if (tableInfo.playersInfo.ContainsKey(playerIndex))
                {
                    PlayerInfo pInfo = tableInfo.playersInfo[playerIndex];
                    tableInfo.playerLeftList.Add(pInfo);
                    tableInfo.playersInfo.Remove(playerIndex);

                    // Each removed player's name and rank are logged.
                    CDebug.Sysouts.Log(pInfo.playerName + " : " + seat["rank"].AsInt);
                    if (playerId == user.playerInfo.playerId)
                    {
                        user.sngRank = seat["rank"].AsInt;
                        user.sngWinningAmount = seat["prize_amount"].AsDouble;
                        // Bankroll is updated here only at rank 2; other ranks keep the bankroll
                        // value already held.
                        if (user.sngRank == 2)
                        {
                            user.playerInfo.bankRoll = seat["bankroll"].AsDouble;
                        }
                    }
                }
            }

        }
        #endregion
        #region ZONE_ROOM

        /// <summary>
        /// Routes lobby and zone replies by response_type. It returns the type listeners receive,
        /// which is changed only for what_is.
        /// </summary>
        private static string HandleZoneResponse(JSONNode jRoot)
        {
            string responseType = (string)jRoot["response_type"];
            switch (responseType)
            {
                case "what_is":
                    // The response type becomes the what_is sub-key handled, e.g. "table_stakes",
                    // so listeners know which catalog arrived.
                    responseType = HandleWhatIs((JSONClass)jRoot);
                    break;

                case "products_catalog":
                    // The store catalog handler only logs; listeners still get products_catalog.
                    HandleStoreData((JSONClass)jRoot);
                    break;

                case "my_info":
                    HandleMyInfo(jRoot);
                    break;

                case "global_ranking":
                    HandleGlobalLeaderBoard(jRoot);
                    break;

                case "weekly_winning_chips":
                    HandleWeeklyLeaderBoard(jRoot);
                    break;

                case "get_user_data":
                    HandleGetUserData(jRoot);
                    break;

                case "set_user_data":
                    HandleSetUserData(jRoot);
                    break;

                case "all_claims":
                    HandleAllClaims(jRoot);
                    break;

                case "claiming":
                    HandleClaiming(jRoot);
                    break;

                case "player_info":
                    // player_info can arrive on the zone path too and opens the same screen as in
                    // rooms.
                    HandleOtherPlayersInfo(jRoot);
                    break;

                case "spin_rewards":
                case "spin_rewards_new":
                    // Both spin reward keys fill the same reward table.
                    HandleRewardSpinInfo(jRoot);
                    break;

                case "claim_spin_reward_video":
                    HandleRewardSpinClaim(jRoot);
                    break;

                case "avatar_available_articles":
                    HandleAvatarAvailableArticles(jRoot);
                    break;

                case "avatar_owned_articles":
                    HandleAvatarArticleOwned(jRoot);
                    break;

                case "avatar_buy_articles":
                    HandleAvatarArticlePurchased(jRoot);
                    break;

                case "ad_reward":
                    HandleADReward(jRoot);
                    break;
                case "verify_purchase":
                    HandleIABVerification(jRoot);
                    break;

                case "claim_spin_reward_by_time":
                    HandleClaimSpinRewardByTime(jRoot);
                    break;
                case "fb_friend_invite_reward":
                    HandleFBFriendInviteRequest(jRoot);
                    break;
                case "update_inquiry":
                    HandleUpdateEnquiry(jRoot);
                    break;
                case "can_enter":
                case "can_play_poker":
                case "can_play_don":
                case "can_play_sng":
                    // The four maintenance queries share one handler, which writes to a different
                    // store for each type.
                    HandleServerMaintenanceEnquiry(jRoot);
                    break;
                case "hsm_activate":
                    HandleActivateHSMResponse(jRoot);
                    break;
                case "save_progress":
                    // save_progress replies need no handling; listeners are still told.
                    break;
                case "increase_xp_via_ad":
                    HandleIncreaseXPViaAD(jRoot);
                    break;
                case "check_pvt_room_status":
                    HandlePVTRoomStatus(jRoot);
                    break;
                case "frenemies_list":
                    HandleFrenemiesList(jRoot);
                    break;
                case "remove_frenemies":
                    HandleRemoveFrenemies(jRoot);
                    break;
                case "is_playing":
                    break;
                case "ingame_pvt_table_request":
                    HandleInGamePVTTableRequest(jRoot);
                    break;
                case "again_check_pvt_room_status":
                    // again_check_pvt_room_status updates only the stored room status, without the
                    // room properties.
                    HandlePVTRoomStatusVerified(jRoot);
                    break;
                case "register_fcm_token":
                    // register_fcm_token goes through the same status handler, which acts only
                    // when status_code is 0 and pvt_room_status is present.
                    HandlePVTRoomStatusVerified(jRoot);
                    break;
                case "register_email_id":
                    break;
                case "iap_offers":
                    HandleIAPOffers(jRoot);
                    break;
                default:
                    CDebug.Warn(" Zone Response is not handeled yet " + responseType);
                    break;
            }
            return responseType;
        }

        /// <summary>
        /// Looks for known catalog keys in a what_is reply, in a fixed order: table stakes,
        /// milestones, collectables, double-or-nothing bets, sit-and-go bets. It returns the name
        /// of the one handled, or "what_is" if none is found.
        /// </summary>
        private static string HandleWhatIs(JSONClass jRoot)
        {
            Dictionary<string, JSONNode> dic = jRoot.getDictionary();

            // Only the first matching key is handled. A message holding both table_stakes and
            // milestones is treated as table_stakes alone.
            if (dic.ContainsKey("table_stakes"))
            {
                // Table stakes get only their sub-tree, while the other handlers get the whole
                // message and look up their own key.
                JSONNode subTreeRoot = jRoot["table_stakes"];
                HandleTableStakes(subTreeRoot);
                return "table_stakes";
            }

            if (dic.ContainsKey("milestones_description"))
            {
                HandleMilestoneDescription(jRoot);
                // Descriptions and names arrive together under milestones_description, so both are
                // read before returning.
                HandleMilestoneNames(jRoot);
                // Listeners receive "milestone_codes", not a key from the message.
                return "milestone_codes";
            }

            if (dic.ContainsKey("collectable_description"))
            {
                HandleCollectablesDescription(jRoot);
                return "collectable_codes";
            }
            if (dic.ContainsKey("double_or_nothing_bets"))
            {
                HandleDoubleOrNothingBets(jRoot);
                return "double_or_nothing_bets";
            }
            if (dic.ContainsKey("sit_and_go_bets"))
            {
                HandleSnGBets(jRoot);
                return "sit_and_go_bets";
            }

            // A what_is reply without any known key changes nothing and reports "what_is".
            return "what_is";
        }

        /// <summary>
        /// Replaces sngBets with a new array sized to stake_values. An empty list gives a
        /// zero-length array.
        /// </summary>
        private static void HandleSnGBets(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle  SnG bets : " + jRoot.ToString());
            JSONClass sitAndGoBetsJson = jRoot["sit_and_go_bets"].AsObject;
            JSONArray stakeArray = sitAndGoBetsJson["stake_values"].AsArray;
            int arraySize = stakeArray.Count;
            ServerData serverData = ServerData.Instance;
            // A new array is made each time, so an older reference held elsewhere keeps the old
            // values.
            serverData.sngBets = new double[arraySize];
            int index = 0;
            foreach (JSONNode stake in stakeArray)
            {
                // The order of stake_values is kept, so index i of sngBets is the server's i-th
                // buy-in.
                serverData.sngBets[index] = stake.AsDouble;
                // index moves with the enumeration, and the array was sized from Count, so it
                // stays in range.
                index++;
            }
        }

        /// <summary>
        /// Builds the bet list and stores it, together with three integer multipliers, in one
        /// DoubleOrNothingBets that replaces the old one.
        /// </summary>
        private static void HandleDoubleOrNothingBets(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle  Double or nothing bets : " + jRoot.ToString());

            JSONClass donBetsJson = jRoot["double_or_nothing_bets"].AsObject;
            JSONArray stakeArray = donBetsJson["stake_values"].AsArray;
            int arraySize = stakeArray.Count;
            double[] donBetAmounts = new double[arraySize];
            int index = 0;
            foreach (JSONNode stake in stakeArray)
            {
                donBetAmounts[index] = stake.AsDouble;
                index++;
            }
            ServerData serverData = ServerData.Instance;
            // The three multipliers are read as ints, named for colour, suit and exact-card
            // guesses.
            serverData.doubleOrNothingBets = new DoubleOrNothingBets(
                                                                    donBetAmounts,
                                                                    donBetsJson["double_or_nothing_color_multiple"].AsInt,
                                                                    donBetsJson["double_or_nothing_suit_multiple"].AsInt,
                                                                    donBetsJson["double_or_nothing_exact_card_multiple"].AsInt
                );


        }
        /// <summary>
        /// Replaces the milestone description map with a fresh one, keyed by milestone code.
        /// </summary>
        private static void HandleMilestoneDescription(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle Milestone Description : ");
            PlayerInfo pInfo = UserInfo.Instance.playerInfo;
            JSONClass mileStoneDesJson = jRoot["milestones_description"].AsObject;
            Dictionary<string, JSONNode> mileStoneDes = mileStoneDesJson.getDictionary();
            pInfo.milestonesDescription = new Dictionary<string, string>();
            foreach (string code in mileStoneDes.Keys)
            {
                string description = (string)mileStoneDes[code];
                // Dictionary.Add throws on duplicate codes, but keys from one JSON object are
                // already unique.
                pInfo.milestonesDescription.Add(code, description);
            }

        }
        /// <summary>
        /// Replaces the milestone name map with a fresh one, read from milestones_name in the same
        /// reply.
        /// </summary>
        private static void HandleMilestoneNames(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle Milestone Name");
            PlayerInfo pInfo = UserInfo.Instance.playerInfo;
            JSONClass mileStoneDesJson = jRoot["milestones_name"].AsObject;
            Dictionary<string, JSONNode> mileStoneDes = mileStoneDesJson.getDictionary();
            pInfo.milestonesNames = new Dictionary<string, string>();
            foreach (string code in mileStoneDes.Keys)
            {
                string description = (string)mileStoneDes[code];
                pInfo.milestonesNames.Add(code, description);
            }

        }
        /// <summary>
        /// Replaces the collectable description map that HandleCollectables uses to look up codes.
        /// </summary>
        private static void HandleCollectablesDescription(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle Collectables Description");
            PlayerInfo pInfo = UserInfo.Instance.playerInfo;
            JSONClass collDesJson = jRoot["collectable_description"].AsObject;
            Dictionary<string, JSONNode> collectableDescription = collDesJson.getDictionary();
            pInfo.collectablesDescription = new Dictionary<string, string>();
            foreach (string code in collectableDescription.Keys)
            {
                string description = (string)collectableDescription[code];
                pInfo.collectablesDescription.Add(code, description);
            }

        }

        /// <summary>
        /// Replaces the stake list and stores the min and max big-blind multiples read alongside
        /// it.
        /// </summary>
        private static void HandleTableStakes(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle Table Stakes ");
            ServerData serverData = ServerData.Instance;
            // The stakes are replaced, not merged, on every table_stakes message.
            serverData.stakes.Clear();
            // The multiples are stored as given, e.g. 20 and 100, for buy-in screens that scale
            // from the big blind.
            serverData.minBBMultiple = jRoot["min_bb_multiple"].AsInt;
            serverData.maxBBMultiple = jRoot["max_bb_multiple"].AsInt;
            JSONArray stakes = (JSONArray)jRoot["stake_values"].AsArray;
            foreach (JSONNode stake in stakes)
            {
                // The blinds are read as long and widened to double by Stake.
                long smallBlind = stake["small_blind"].AsLong;
                long bigBlind = stake["big_blind"].AsLong;
                // Stakes keep the server's order in the list.
                serverData.stakes.Add(new Stake(smallBlind, bigBlind));
            }

        }

        /// <summary>
        /// The catalog is only logged; no store state changes.
        /// </summary>
        private static void HandleStoreData(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle Store Data ");
        }

        /// <summary>
        /// Copies the user's profile, counters, milestone and collectable progress, reward and
        /// offer settings from a my_info reply, and then refreshes the main screen.
        /// </summary>
        private static void HandleMyInfo(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle My Info : " + jRoot.ToString());
            PlayerInfo playerInfo = UserInfo.Instance.playerInfo;
            playerInfo.playerName = (string)jRoot["name"];
            playerInfo.badge = (string)jRoot["badge"];
            playerInfo.levelName = (string)jRoot["level_name"];
            playerInfo.xps = jRoot["xps"].AsFloat;
            playerInfo.level = jRoot["level"].AsInt;

            playerInfo.spinsAvail = jRoot["free_spin_count"].AsInt;
            // The spin claim time is read as a long, together with the free spin count and time
            // deduction.
            playerInfo.spinClaimTime = jRoot["spin_claim_time"].AsLong;
            playerInfo.freeSpinTimeDeduction = jRoot["free_spin_time_deduction"].AsInt;
            playerInfo.bankRoll = jRoot["bankroll"].AsDouble;
            playerInfo.max_chips_won = jRoot["max_chips_won"].AsDouble;
            playerInfo.total_hands_won = jRoot["total_hands_won"].AsInt;
            playerInfo.total_hands_lost = jRoot["total_hands_lost"].AsInt;
            // Any nonzero value of offer counts as true.
            playerInfo.isOffer = jRoot["offer"].AsInt == 0 ? false : true;
            // Lifetime winnings and the hand strength meter status are stored as given.
            playerInfo.totalWinningChips = jRoot["total_winning_chips"].AsDouble;
            playerInfo.HSMStatus = jRoot["hsm_status"].AsInt;
            playerInfo.totalDoNPlayed = jRoot["double_or_nothing_played"].AsInt;
            playerInfo.totalSnGPlayed = jRoot["total_sng_played"].AsInt;
            playerInfo.totalSnGWins = jRoot["sng_wins"].AsInt;
            playerInfo.totalMillionairePlayed = jRoot["millionaire_table_played"].AsInt;
            playerInfo.totalMillionaireWins = jRoot["millionaire_table_win"].AsInt;
            playerInfo.totalBillionairePlayed = jRoot["billionaire_table_played"].AsInt;
            playerInfo.totalBillionaireWins = jRoot["billionaire_table_win"].AsInt;
            playerInfo.totalBlackTiePlayed = jRoot["blacktie_table_played"].AsInt;
            playerInfo.totalBlackTieWins = jRoot["blacktie_table_win"].AsInt;
            // The max table big blind feeds the derived small blind below.
            playerInfo.maxTableBB = jRoot["max_table_bb"].AsDouble;
            // The small blind is taken as half the big blind, e.g. a max BB of 200 gives an SB of
            // 100. A BB of 0 stays 0.
            playerInfo.maxTableSB = (playerInfo.maxTableBB == 0) ? 0 : (playerInfo.maxTableBB / 2);
            playerInfo.bestHandWin = jRoot["best_hand_win"].AsInt;

            // Milestone progress is rebuilt into a fresh map keyed by code, with integer values.
            JSONClass milestoneJson = (JSONClass)jRoot["milestones"].AsObject;
            Dictionary<string, JSONNode> milestoneDic = milestoneJson.getDictionary();
            playerInfo.milestonesIDs = new Dictionary<string, int>();
            foreach (string code in milestoneDic.Keys)
            {
                playerInfo.milestonesIDs.Add(code, milestoneDic[code].AsInt);
            }

            // Collectable progress is rebuilt the same way in its own fresh map.
            JSONClass collectableJson = (JSONClass)jRoot["collectables"].AsObject;
            Dictionary<string, JSONNode> collectablesDic = collectableJson.getDictionary();
            playerInfo.collectablesIDs = new Dictionary<string, int>();
            foreach (string code in collectablesDic.Keys)
            {
                int value = collectablesDic[code].AsInt;
                playerInfo.collectablesIDs.Add(code, value);
            }

            UserInfo userInfo = UserInfo.Instance;
            // A fb_claim of 0 sets hasGotFBReward to true; any other value sets it to false.
            userInfo.hasGotFBReward = jRoot["fb_claim"].AsInt == 0 ? true : false;
            // The ad reward amount and vendor priority string are stored as given.
            userInfo.adRewardAmount = jRoot["ad_reward_amount"].AsInt;
            userInfo.adVendorPrority = (string)jRoot["ad_vendor_priority"];
            // Only exactly 1 counts as true here, unlike offer above, where any nonzero value
            // does.
            userInfo.isADIncetivized = jRoot["ad_offer"].AsInt == 1 ? true : false;
            userInfo.isDressOfferOn = jRoot["suit_offer"].AsInt == 1 ? true : false;
            // The offer article ids and discount are read only while the dress offer is on;
            // otherwise the previous values stay.
            if (userInfo.isDressOfferOn)
            {
                string offerItmesStr = (string)jRoot["offer_article_id"];
                // Offer ids are joined by underscores, e.g. "12_40_7" gives {12, 40, 7}.
                // short.Parse throws on an empty part, a non-number, or a value outside
                // -32768..32767.
                string[] ids = offerItmesStr.Split(new char[] { '_' });
                // The id array matches the number of parts, e.g. three ids joined by two
                // underscores give size 3.
                int size = ids.Length;
                userInfo.offerArticlesID = new int[size];
                for (int i = 0; i < size; i++)
                {
                    userInfo.offerArticlesID[i] = (int)short.Parse(ids[i]);
                }
                // The discount is stored as an integer, as sent.
                userInfo.discountOnOfferArticles = jRoot["article_discount"].AsInt;
            }
            // The returning-user and ad-vendor fields are read only in game mode 3.
            if (CasinoData.Instance.gameMode == 3)
            {

                // Read only in game mode 3; other modes leave these two fields unchanged.
                userInfo.isReturningUser = jRoot["is_returning"].AsBool;
                userInfo.adVendor = jRoot["ad_vendor"].AsInt;
            }



            // The main screen is refreshed once, after every field has been set.
            UIManager.Instance.updateUI(ScreenInfo.MainScreen);
        }
        /// <summary>
        /// Builds a fresh global leaderboard list so entries from an earlier reply do not linger,
        /// then refreshes the leaderboard screen.
        /// </summary>
        private static void HandleGlobalLeaderBoard(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle Global Ranking : " + jRoot.ToString());
            ServerData serverData = ServerData.Instance;
            serverData.globalLeaderBoardList = new List<LeaderBoardData>();
            IEnumerable<JSONNode> playersInfo = jRoot["players_rank"].AsArray.Childs;
            foreach (JSONNode info in playersInfo)
            {
                string fbID = (string)info["fb_id"];
                string name = (string)info["name"];
                string levelName = (string)info["level_name"];
                double totalWinningChips = info["total_winning_chips"].AsDouble;
                string country = (string)info["country"];
                int rank = info["rank"].AsInt;
                // Each entry is built with null as its first argument and the server's fields
                // after it.
                serverData.globalLeaderBoardList.Add(new LeaderBoardData(null, fbID, name, totalWinningChips, country, rank, levelName));
            }
            // Entries are sorted by rank ascending, so the list order does not depend on the
            // server's order.
            serverData.globalLeaderBoardList.Sort((x, y) => x.rank.CompareTo(y.rank));
            UIManager.Instance.updateUI(ScreenInfo.LeaderBoardInfo("on click global leader board"));

        }
        /// <summary>
        /// Same as the global leaderboard, but fills the weekly list.
        /// </summary>
        private static void HandleWeeklyLeaderBoard(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle weekly Ranking : " + jRoot.ToString());
            ServerData serverData = ServerData.Instance;
            serverData.weeklyLeaderBoardList = new List<LeaderBoardData>();
            IEnumerable<JSONNode> playersInfo = jRoot["players_rank"].AsArray.Childs;
            foreach (JSONNode info in playersInfo)
            {
                string fbID = (string)info["fb_id"];
                string name = (string)info["name"];
                string levelName = (string)info["level_name"];
                double totalWinningChips = info["total_winning_chips"].AsDouble;
                string country = (string)info["country"];
                int rank = info["rank"].AsInt;
                serverData.weeklyLeaderBoardList.Add(new LeaderBoardData(null, fbID, name, totalWinningChips, country, rank, levelName));
            }
            // Sorting by rank ascending puts rank 1 first, whatever order the server sent.
            serverData.weeklyLeaderBoardList.Sort((x, y) => x.rank.CompareTo(y.rank));
            UIManager.Instance.updateUI(ScreenInfo.LeaderBoardInfo("on click weekly leader board"));

        }

        /// <summary>
        /// The reply is only logged; nothing is stored.
        /// </summary>
        private static void HandleSetUserData(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle Set User Data : ");
        }

        /// <summary>
        /// Updates the local user's avatar from a get_user_data reply, once the reply is confirmed
        /// to be for this user.
        /// </summary>
        private static void HandleGetUserData(JSONNode jRoot)
        {
            CDebug.GServer.Log(" Handle Get User Data :  ");
            PlayerInfo playerInfo = UserInfo.Instance.playerInfo;
            string playerId = (string)jRoot["player_id"];
            // user_data for any player other than the local user is ignored here.
            if (playerInfo.playerId != playerId)
            {
                CDebug.Warn("In Show Avatar player Id not match to User Player id " + playerId);
                return;
            }
            JSONNode userData = jRoot["user_data"];
            // The cast to object compares the real reference, because SimpleJSON overloads == so
            // that a missing key can compare equal to null.
            if ((object)userData == null)
            {
                return;
            }
            try
            {
                // The explicit cast throws if user_data is not an object; the catch below logs it
                // and keeps the earlier avatar.
                JSONClass avatarInfoJson = (JSONClass)userData;
                Dictionary<string, JSONNode> avatarInfoDic = avatarInfoJson.getDictionary();
                // A missing avatar_info key throws KeyNotFoundException, which the catch logs.
                playerInfo.avatarInfo.info = (string)avatarInfoDic["avatar_info"];
                // A player with no avatar yet keeps the type chosen on first run.
                if (!string.IsNullOrEmpty(playerInfo.avatarInfo.info))
                    playerInfo.avatarInfo.typeIndex = avatarInfoDic["avatar_type"].AsInt;
            }
            catch (Exception e)
            {
                // we should not come in this catch section
                CDebug.Casino.Alert(" No Key represent Handle Get USer Data " + e);
            }


        }
        /// <summary>
        /// Handle all claims request, Claims are the collectables and milestone achievements
        /// </summary>
        /// <param name="jRoot"></param>
        private static void HandleAllClaims(JSONNode jRoot)
        {
            CDebug.GServer.Log("Hanle All Claims : " + jRoot.ToString());
            // claims is an array of objects, one per claimable item.
            JSONArray allClaimsJson = jRoot["claims"].AsArray;
            IEnumerable<JSONNode> allClaims = allClaimsJson.Childs;
            PlayerInfo playerInfo = UserInfo.Instance.playerInfo;
            // The claims array is replaced each time and sized from Count, so its length matches
            // the server list exactly.
            playerInfo.playerClaims = new PlayerClaim[allClaimsJson.Count];
            int index = 0;
            foreach (JSONNode claim in allClaims)
            {
                // Each claim is built from its code, id, reward amount and count, in server order.
                playerInfo.playerClaims[index] = new PlayerClaim(
                    (string)claim["claim_code"],
                    claim["claim_id"].AsInt,
                    claim["reward_amount"].AsInt,
                    claim["claim_count"].AsInt
                );
                index++;
            }
        }

        /// <summary>
        /// Handle claiming on milestone or collectable achievements
        /// </summary>
        /// <param name="jRoot"></param>
        private static void HandleClaiming(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle Claiming");
            int status_code = jRoot["status_code"].AsInt;

            // On status 0 the chain starts; any other status only logs.
            if (status_code == 0)
            {
                // On success the client chains requests: it fetches my_info, then all_claims when
                // that completes, then refreshes the main screen.
                RequestMyInfo(RequestAllClaims);
            }
            else
            {
                // status_code is logged as a string, so the raw server value appears.
                CDebug.GServer.Log("Milestone/collectable claiming error : " + (string)jRoot["status_code"]);
            }
        }
        /// <summary>
        /// Sends a my_info request through GCDispatcher. onCompleted, if given, is passed along for
        /// the dispatcher to run when the request completes.
        /// </summary>
        private static void RequestMyInfo(UnityAction onCompleted = null)
        {
            DispatcherRequest request;
            string reqJson = JsonTags.GetMyInfoRequest().ToString();
            // The request is named my_info, so its zone reply is routed to HandleMyInfo.
            request = new DispatcherRequest("my_info", reqJson, 1);
            if (onCompleted != null)
            {
                GCDispatcher.Instance.SendRequest(request, onCompleted);
            }
            else
            {
                GCDispatcher.Instance.SendRequest(request, null);
            }
        }
        /// <summary>
        /// The second step of the claim chain. It asks for all claims and passes UpdateUI to run
        /// when the request completes.
        /// </summary>
        private static void RequestAllClaims()
        {
            DispatcherRequest request;
            string reqJson = JsonTags.GetAllClaimsRequest().ToString();
            request = new DispatcherRequest("all_claims", reqJson, 1);
            GCDispatcher.Instance.SendRequest(request, UpdateUI);
        }
        /// <summary>
        /// Last step of the claim chain; the main screen is redrawn with the new profile and
        /// claims.
        /// </summary>
        private static void UpdateUI()
        {
            CDebug.GServer.Log("Updating UI after claiming");
            UIManager.Instance.updateUI(ScreenInfo.MainScreen);

        }

        /// <summary>
        /// Handle Other Players Info
        /// </summary>
        /// <param name="jRoot"></param>
        private static void HandleOtherPlayersInfo(JSONNode jRoot)
        {
            CDebug.GServer.Log("Hanle Other Players Info : " + jRoot.ToString());
            // player_details is passed on as a JSON node, not parsed here.
            UIManager.Instance.showUI(ScreenInfo.OtherPlayerInfo(jRoot["player_details"]));
        }

        /// <summary>
        /// Handle reward spin info
        /// </summary>
        /// <param name="jRoot"></param>
        private static void HandleRewardSpinInfo(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle reward spin info : ");
            // The reward table is replaced with one entry per reward_details item, in server
            // order.
            JSONArray rewardDetails = jRoot["reward_details"].AsArray;
            IEnumerable<JSONNode> rewardInfo = rewardDetails.Childs;
            // The static array is sized from Count, so its length matches the server list and old
            // entries are dropped.
            RewardSpin.rewardSpinInfos = new RewardSpin.RewardSpinInfo[rewardDetails.Count];
            int index = 0;
            foreach (JSONNode reward in rewardInfo)
            {
                RewardSpin.rewardSpinInfos[index] = new RewardSpin.RewardSpinInfo(
                                                                                    reward["reward_id"].AsInt,
                                                                                    reward["reward_amount"].AsInt,
                                                                                    (string)reward["desc"]
                );
                index++;
            }
        }

        /// <summary>
        /// Handle response once server is claimed to update Reward Spin
        /// </summary>
        /// <param name="jRoot"></param>
        private static void HandleRewardSpinClaim(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle reward spin claiming Claiming : " + jRoot.ToString());
            // On status 0 the spin count, bankroll and claim time are stored and the spin and main
            // screens refreshed; otherwise only the code is logged.
            int status_code = jRoot["status_code"].AsInt;
            if (status_code == 0)
            {
                PlayerInfo playerInfo = UserInfo.Instance.playerInfo;
                playerInfo.spinsAvail = jRoot["free_spin_count"].AsInt;
                playerInfo.bankRoll = jRoot["bankroll"].AsDouble;
                playerInfo.spinClaimTime = jRoot["spin_claim_time"].AsLong;
                UIManager.Instance.updateUI(ScreenInfo.ShowFreeSpin);
                UIManager.Instance.updateUI(ScreenInfo.MainScreen);
            }
            else
            {
                CDebug.GServer.Log("Reward spin claiming error : " + (string)jRoot["status_code"]);
            }
        }

        /// <summary>
        /// Handle the avatar articles available in store
        /// </summary>
        /// <param name="jRoot"></param>
        private static void HandleAvatarAvailableArticles(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle Avail articles : " + jRoot.ToString());
            // The array itself sizes each slot array, and its children are passed on for the loop.
            JSONArray articlesLength = jRoot["articles"].AsArray;
            IEnumerable<JSONNode> articles = articlesLength.Childs;
            // The type code arrives as a string and is matched as text.
            string articleType = (string)jRoot["article_type_code"];

            switch (articleType)
            {
                // Article type codes map to slots. "1" is skin, "2" is dress, "4"/"5" is cap or
                // long hair, and "3"/"6" is glasses or short hair. Other codes are ignored.
                case "1":
                    // avatar_type picks which of the two characters gets the articles.
                    HandleAvatarAvailableArticlesSkin(jRoot["avatar_type"].AsInt, articles, articlesLength.Count);
                    break;
                case "2":
                    HandleAvatarAvailableArticlesDress(jRoot["avatar_type"].AsInt, articles, articlesLength.Count);
                    break;
                case "5":
                case "4":
                    HandleAvatarAvailableArticlesCapOrHairLong(jRoot["avatar_type"].AsInt, articles, articlesLength.Count);
                    break;
                case "6":
                case "3":
                    HandleAvatarAvailableArticlesGlassOrHairShort(jRoot["avatar_type"].AsInt, articles, articlesLength.Count);
                    break;
            }

        }

        /// <summary>
        /// Replaces the dress slot of avatar type 0 or 1 with a new array built from the given
        /// articles, in order, with ownership read from articlesOwned.
        /// </summary>
        private static void HandleAvatarAvailableArticlesDress(int typeIndex, IEnumerable<JSONNode> articles, int length)
        {
            AvatarArticles avatarArticles = AvatarArticles.Instance;
            AvatarCharacter avatarCharacter = null;
            int index = 0;
            bool isOwned = false;
            int article_id = -1;
            // Only avatar types 0 and 1 are filled; any other type is silently ignored.
            switch (typeIndex)
            {
                case 0:
                    avatarCharacter = avatarArticles.avatarCharacters[typeIndex];
                    // Sized from the array count, so each article fills one slot in order.
                    avatarCharacter.avatarDress = new Article[length];
                    foreach (JSONNode article in articles)
                    {
                        article_id = article["article_id"].AsInt;
                        // Ownership is read from articlesOwned as it stands now, so
                        // avatar_owned_articles must be handled first for the owned flags to be
                        // right.
                        isOwned = avatarArticles.articlesOwned.Contains(article_id);
                        // Each Article is built from id, element, render, material, price,
                        // description and the owned flag, with 0 as the last argument.
                        avatarCharacter.avatarDress[index] = new Article(
                                                                                (int)article_id,
                                                                                article["element"].AsInt,
                                                                                article["render"].AsInt,
                                                                                article["material"].AsInt,
                                                                                article["price"].AsInt,
                                                                                (string)article["desc"],
                                                                                isOwned, 0
                        );
                        index++;
                    }
                    break;
                case 1:
                    avatarCharacter = avatarArticles.avatarCharacters[typeIndex];
                    avatarCharacter.avatarDress = new Article[length];
                    foreach (JSONNode article in articles)
                    {
                        article_id = article["article_id"].AsInt;
                        isOwned = avatarArticles.articlesOwned.Contains(article_id);
                        avatarCharacter.avatarDress[index] = new Article(
                                                                                (int)article_id,
                                                                                article["element"].AsInt,
                                                                                article["render"].AsInt,
                                                                                article["material"].AsInt,
                                                                                article["price"].AsInt,
                                                                                (string)article["desc"],
                                                                                isOwned, 0
                        );
                        index++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the skin slot of avatar type 0 or 1, in the same way as the dress handler.
        /// </summary>
        private static void HandleAvatarAvailableArticlesSkin(int typeIndex, IEnumerable<JSONNode> articles, int length)
        {
            AvatarArticles avatarArticles = AvatarArticles.Instance;
            AvatarCharacter avatarCharacter = null;
            bool isOwned = false;
            int index = 0;
            int article_id = -1;
            switch (typeIndex)
            {
                case 0:
                    avatarCharacter = avatarArticles.avatarCharacters[typeIndex];
                    // A fresh array is allocated, so the previous skins are dropped.
                    avatarCharacter.avatarSkin = new Article[length];
                    foreach (JSONNode article in articles)
                    {
                        article_id = article["article_id"].AsInt;
                        // Ownership depends on articlesOwned as it stands when this reply is
                        // handled.
                        isOwned = avatarArticles.articlesOwned.Contains(article_id);
                        avatarCharacter.avatarSkin[index] = new Article(
                                                                                (int)article_id,
                                                                                article["element"].AsInt,
                                                                                article["render"].AsInt,
                                                                                article["material"].AsInt,
                                                                                article["price"].AsInt,
                                                                                (string)article["desc"],
                                                                                isOwned, 0
                        );
                        index++;
                    }
                    break;
                case 1:
                    avatarCharacter = avatarArticles.avatarCharacters[typeIndex];
                    avatarCharacter.avatarSkin = new Article[length];
                    foreach (JSONNode article in articles)
                    {
                        article_id = article["article_id"].AsInt;
                        isOwned = avatarArticles.articlesOwned.Contains(article_id);
                        avatarCharacter.avatarSkin[index] = new Article(
                                                                                (int)article_id,
                                                                                article["element"].AsInt,
                                                                                article["render"].AsInt,
                                                                                article["material"].AsInt,
                                                                                article["price"].AsInt,
                                                                                (string)article["desc"],
                                                                                isOwned, 0
                        );
                        index++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the cap-or-long-hair slot of avatar type 0 or 1. Codes 4 and 5 both land here.
        /// </summary>
        private static void HandleAvatarAvailableArticlesCapOrHairLong(int typeIndex, IEnumerable<JSONNode> articles, int length)
        {
            AvatarArticles avatarArticles = AvatarArticles.Instance;
            AvatarCharacter avatarCharacter = null;
            bool isOwned = false;
            int index = 0;
            int article_id = -1;
            switch (typeIndex)
            {
                case 0:
                    avatarCharacter = avatarArticles.avatarCharacters[typeIndex];
                    // A fresh array is allocated, so the old slot contents are dropped.
                    avatarCharacter.avatarCapOrHairLong = new Article[length];
                    foreach (JSONNode article in articles)
                    {
                        article_id = article["article_id"].AsInt;
                        isOwned = avatarArticles.articlesOwned.Contains(article_id);
                        avatarCharacter.avatarCapOrHairLong[index] = new Article(
                                                                                (int)article_id,
                                                                                article["element"].AsInt,
                                                                                article["render"].AsInt,
                                                                                article["material"].AsInt,
                                                                                article["price"].AsInt,
                                                                                (string)article["desc"],
                                                                                isOwned, 0
                        );
                        index++;
                    }
                    break;
                case 1:
                    avatarCharacter = avatarArticles.avatarCharacters[typeIndex];
                    avatarCharacter.avatarCapOrHairLong = new Article[length];
                    foreach (JSONNode article in articles)
                    {
                        article_id = article["article_id"].AsInt;
                        isOwned = avatarArticles.articlesOwned.Contains(article_id);
                        avatarCharacter.avatarCapOrHairLong[index] = new Article(
                                                                                (int)article_id,
                                                                                article["element"].AsInt,
                                                                                article["render"].AsInt,
                                                                                article["material"].AsInt,
                                                                                article["price"].AsInt,
                                                                                (string)article["desc"],
                                                                                isOwned, 0
                        );
                        index++;
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the glasses-or-short-hair slot of avatar type 0 or 1. Codes 3 and 6 both land
        /// here.
        /// </summary>
        private static void HandleAvatarAvailableArticlesGlassOrHairShort(int typeIndex, IEnumerable<JSONNode> articles, int length)
        {
            AvatarArticles avatarArticles = AvatarArticles.Instance;
            AvatarCharacter avatarCharacter = null;
            bool isOwned = false;
            int index = 0;
            int article_id = -1;
            switch (typeIndex)
            {
                case 0:
                    avatarCharacter = avatarArticles.avatarCharacters[typeIndex];
                    // A fresh array is allocated, so the old slot contents are dropped.
                    avatarCharacter.avatarGlassOrHairShort = new Article[length];
                    foreach (JSONNode article in articles)
                    {
                        article_id = article["article_id"].AsInt;
                        isOwned = avatarArticles.articlesOwned.Contains(article_id);
                        avatarCharacter.avatarGlassOrHairShort[index] = new Article(
                                                                                    (int)article_id,
                                                                                    article["element"].AsInt,
                                                                                    article["render"].AsInt,
                                                                                    article["material"].AsInt,
                                                                                    article["price"].AsInt,
                                                                                    (string)article["desc"],
                                                                                    isOwned, 0
                        );
                        index++;
                    }
                    break;

                case 1:
                    avatarCharacter = avatarArticles.avatarCharacters[typeIndex];
                    avatarCharacter.avatarGlassOrHairShort = new Article[length];
                    foreach (JSONNode article in articles)
                    {
                        article_id = article["article_id"].AsInt;
                        isOwned = avatarArticles.articlesOwned.Contains(article_id);
                        avatarCharacter.avatarGlassOrHairShort[index] = new Article(
                                                                                    (int)article_id,
                                                                                    article["element"].AsInt,
                                                                                    article["render"].AsInt,
                                                                                    article["material"].AsInt,
                                                                                    article["price"].AsInt,
                                                                                    (string)article["desc"],
                                                                                    isOwned, 0
                        );
                        index++;
                    }
                    break;
            }
        }


        /// <summary>
        /// Handle response after server is pinged after scene gets loaded to update Store Items
        /// </summary> 
        /// <param name="jRoot"></param>
        private static void HandleAvatarArticleOwned(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle Avatar article owned : " + jRoot.ToString());
            // articles_owned holds plain article ids.
            JSONArray storeItemsJson = jRoot["articles_owned"].AsArray;
            IEnumerable<JSONNode> storeItems = storeItemsJson.Childs;
            AvatarArticles articles = AvatarArticles.Instance;
            // This replaces the owned list, where the purchase handler only appends to it.
            articles.articlesOwned = new List<int>();
            foreach (JSONNode article_id in storeItems)
            {
                // Ids are stored as ints in server order.
                articles.articlesOwned.Add(article_id.AsInt);
            }
        }

        /// <summary>
        /// Handle response after person purchased any article
        /// </summary>
        /// <param name="jRoot"></param> 
        private static void HandleAvatarArticlePurchased(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle Avatar article purchased : " + jRoot.ToString());
            int status_code = jRoot["status_code"].AsInt;
            if (status_code == 0)
            {
                // The new bankroll is stored before the owned list and screens are updated, so
                // every screen refreshed below shows the post-purchase chips.
                UserInfo.Instance.playerInfo.bankRoll = jRoot["bankroll"].AsDouble;
                // The avatar info is taken from the client-side selection in C.ArticleInfo, not
                // from the response.
                UserInfo.Instance.playerInfo.avatarInfo.info = C.ArticleInfo;
                JSONArray storeItemsJson = jRoot["articles_owned"].AsArray;
                IEnumerable<JSONNode> storeItems = storeItemsJson.Childs;
                AvatarArticles articles = AvatarArticles.Instance;

                foreach (JSONNode article_id in storeItems)
                {
                    // An id is appended even if already present, since List.Add does no duplicate
                    // check.
                    articles.articlesOwned.Add(article_id.AsInt);
                    // UpdateArticle runs per id, after the id is appended, so it sees the id as
                    // owned.
                    articles.UpdateArticle(article_id.AsInt);
                }
                // Saved once after all ids are added.
                articles.SaveData();
                // The new avatar is saved locally, then sent to the server with set_user_data.
                SetUserData();
                if (C.isPurchasingForBlackTie == 0)
                {
                    UIManager.Instance.updateUI(ScreenInfo.EditAvatarOutfitInfo(true));
                }
                // The black-tie flag is reset after one use, so only this purchase skips the
                // outfit editor update.
                C.isPurchasingForBlackTie = 0;
                UIManager.Instance.updateUI(ScreenInfo.MainScreen);
                UIManager.Instance.updateUI(ScreenInfo.StoreScreenUpdate());
                // The changed-clothes flag is set after the screens are refreshed.
                C.hasChangedClothes = true;
            }
            else
            {
                CDebug.GServer.Log("Milestone/collectable claiming error : " + (string)jRoot["status_code"]);
            }
        }


        /// <summary>
        /// Sends set_user_data built by JsonTags with no callback. A set_user_data zone reply goes
        /// to HandleSetUserData, which only logs.
        /// </summary>
        private static void SetUserData()
        {
            DispatcherRequest request;
            string reqJson = JsonTags.SetUserDataRequest().ToString();
            request = new DispatcherRequest("set_user_data", reqJson, 1);
            GCDispatcher.Instance.SendRequest(request, null);
        }

        /// <summary>
        /// Handle response after AD request
        /// </summary>
        /// <param name="jRoot"></param> 
        private static void HandleADReward(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle AD reward : " + jRoot.ToString());
            int status_code = jRoot["status_code"].AsInt;
            if (status_code == 0)
            {
                // The reward type decides what the ad granted. 0 updates the bankroll and chip
                // screens, and 1 updates the spin claim time.
                int rewardType = jRoot["reward_type"].AsInt;
                switch (rewardType)
                {
                    case 0:
                        UserInfo.Instance.playerInfo.bankRoll = jRoot["bankroll"].AsDouble;
                        UIManager.Instance.updateUI(ScreenInfo.MainScreen);
                        UIManager.Instance.updateUI(ScreenInfo.PokerStakesInfo);
                        UIManager.Instance.updateUI(ScreenInfo.EditAvatarOutfitInfo(false));
                        UIManager.Instance.updateUI(ScreenInfo.StoreScreenUpdate());
                        // The ad dialog is shown with true after the chip screens are refreshed.
                        UIManager.Instance.showUI(ScreenInfo.ADDialogInfo(true));
                        if (CasinoData.Instance.gameMode != 3)
                        {
                            UIManager.Instance.updateUI(ScreenInfo.PrivateTablePokerStakesInfo);
                            UIManager.Instance.updateUI(ScreenInfo.GetSnGBuyinSelectionDialogInfo);
                            UIManager.Instance.updateUI(ScreenInfo.GetPrivateTableSitNGoBuyInInfo);
                            UIManager.Instance.updateUI(ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo(1));
                            UIManager.Instance.updateUI(ScreenInfo.GetSnGMillionBillionBuyinBuyinDialogInfo);
                            UIManager.Instance.updateUI(ScreenInfo.GetPrivateTableInsufficientChipsInfo);
                        }

                        // Each handled reward type returns. A nonzero status or unknown reward
                        // type falls through to the alert.
                        return;
                    case 1:
                        // For reward type 1 only the spin claim time and the free spin screen
                        // change.
                        UserInfo.Instance.playerInfo.spinClaimTime = jRoot["spin_claim_time"].AsLong;
                        UIManager.Instance.updateUI(ScreenInfo.ShowFreeSpin);
                        return;
                }
            }
            CDebug.GServer.Alert("Reward amount not recieved");
        }

        /// <summary>
        /// Handles an in-app purchase check. On status 0 with valid 0, it stores the bankroll,
        /// refreshes purchase screens and clears the stored token and product id. Other results
        /// only raise alerts.
        /// </summary>
        private static void HandleIABVerification(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle IAB verirfication : " + jRoot.ToString());
            int status_code = jRoot["status_code"].AsInt;
            if (status_code == 0)
            {
                int valid = jRoot["valid"].AsInt;
                // A valid value of 0 means the purchase is accepted; 3 is a server-side exception,
                // and anything else is a rejected token.
                if (valid == 0)
                {
                    UserInfo.Instance.playerInfo.bankRoll = jRoot["bankroll"].AsDouble;
                    // valid is always 0 on this path, so the success screen always gets 0.
                    UpdateScreensAfterIAB(valid);
                    // The purchase token and SKU are cleared only after a successful verification.
                    // On failure they stay set.
                    C.IABToken = String.Empty;
                    // Both purchase fields are cleared together, right after the success screens
                    // are updated.
                    C.SKU_ID = String.Empty;
                    // game_mode is taken from the response, not from CasinoData.
                    if (jRoot["game_mode"].AsInt == 3)
                    {
                        // Always save the bankroll in IPLAY mode
                        RequestSaveProgressOffline();
                    }
                }
                else if (valid == 3)
                {
                    CDebug.Sysouts.Alert("IAB token verification failed : Exception handled on server");
                }
                else
                {
                    CDebug.Sysouts.Alert("IAB token verification failed : Invalid token/Already Consumed/Other issues");
                }
            }
            else
            {
                // A failed status shows the server's status_message in the alert.
                CDebug.Sysouts.Alert("IAB token verification failed : " + (string)jRoot["status_message"]);
            }
        }
        /// <summary>
        /// Sends save_progress built by JsonTags with no callback. The zone router accepts the
        /// save_progress reply without acting on it.
        /// </summary>
        private static void RequestSaveProgressOffline()
        {
            DispatcherRequest request;
            string reqJson = JsonTags.GetSaveDataRequest().ToString();
            request = new DispatcherRequest("save_progress", reqJson, 1);
            GCDispatcher.Instance.SendRequest(request, null);
        }
        /// <summary>
        /// Refreshes every screen that shows bankroll or buy-ins. Outside mode 3 the private-table,
        /// sit-and-go, double-or-nothing and black-tie screens are refreshed too.
        /// </summary>
        private static void UpdateScreensAfterIAB(int validStatus)
        {
            // The success screen gets the validity code first, before the chip screens.
            UIManager.Instance.updateUI(ScreenInfo.IABPurchaseSuccessInfo(validStatus));
            UIManager.Instance.updateUI(ScreenInfo.MainScreen);
            UIManager.Instance.updateUI(ScreenInfo.PokerStakesInfo);
            UIManager.Instance.updateUI(ScreenInfo.StoreScreenUpdate());
            if (CasinoData.Instance.gameMode != 3)
            {
                UIManager.Instance.updateUI(ScreenInfo.PrivateTablePokerStakesInfo);
                UIManager.Instance.updateUI(ScreenInfo.GetPrivateTableSitNGoBuyInInfo);
                UIManager.Instance.updateUI(ScreenInfo.GetSnGBuyinSelectionDialogInfo);
                UIManager.Instance.updateUI(ScreenInfo.getDoubleOrNothingBetSelectionDialogInfo(1));
                UIManager.Instance.updateUI(ScreenInfo.GetSnGMillionBillionBuyinBuyinDialogInfo);
                UIManager.Instance.updateUI(ScreenInfo.GetBlackTieBuyinDialog);
                UIManager.Instance.updateUI(ScreenInfo.GetBlackTiePurchaseSuccessfullInfo);
                UIManager.Instance.updateUI(ScreenInfo.GetPrivateTableInsufficientChipsInfo);
            }
        }
        /// <summary>
        /// Same fields and screens as the spin reward claim, for a spin granted by elapsed time; a
        /// nonzero status only logs.
        /// </summary>
        private static void HandleClaimSpinRewardByTime(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle response once server is pinged to update daily spin : " + jRoot.ToString());
            int status_code = jRoot["status_code"].AsInt;
            if (status_code == 0)
            {
                PlayerInfo playerInfo = UserInfo.Instance.playerInfo;
                playerInfo.spinsAvail = jRoot["free_spin_count"].AsInt;
                playerInfo.bankRoll = jRoot["bankroll"].AsDouble;
                playerInfo.spinClaimTime = jRoot["spin_claim_time"].AsLong;
                UIManager.Instance.updateUI(ScreenInfo.ShowFreeSpin);
                UIManager.Instance.updateUI(ScreenInfo.MainScreen);
            }
            else
            {
                CDebug.GServer.Log("Handle response once server is pinged to update daily spin : " + (string)jRoot["status_code"]);
            }
        }
        /// <summary>
        /// Stores the bankroll from the invite reward and refreshes the main screen; there is no
        /// status check.
        /// </summary>
        private static void HandleFBFriendInviteRequest(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle FB Friend Invite Request : " + jRoot.ToString());
            PlayerInfo playerInfo = UserInfo.Instance.playerInfo;
            playerInfo.bankRoll = jRoot["bankroll"].AsDouble;
            UIManager.Instance.updateUI(ScreenInfo.MainScreen);
        }

        /// <summary>
        /// Sets updateAvailableCode by comparing the server's app version with the local one.
        /// </summary>
        private static void HandleUpdateEnquiry(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle Update Enquiry : " + jRoot.ToString());
            // The server version is passed first, so a positive result means the server's is
            // newer, e.g. server "1.10" against local "1.9".
            string version = (string)jRoot["app_version"];
            // Code 11 marks a compulsory update, 10 an optional one, and -1 none.
            if (CompareVersions(version, CasinoData.Instance.version) > 0)
            {
                // When the server is newer, is_compulsory picks code 11 instead of 10.
                if (jRoot["is_compulsory"].AsBool)
                {
                    CasinoData.Instance.updateAvailableCode = 11;
                }
                else
                {
                    CasinoData.Instance.updateAvailableCode = 10;
                }

            }
            else
            {
                CasinoData.Instance.updateAvailableCode = -1;
            }
        }
        /// <summary>
        /// Compares dot-separated versions part by part and returns the first nonzero result. The
        /// shorter version is padded with "0" parts, so "1.2" and "1.2.0" compare equal.
        /// </summary>
        private static int CompareVersions(string a, string b)
        {
            // A null version is treated as an empty one.
            string[] pa = (a ?? String.Empty).Split('.');
            string[] pb = (b ?? String.Empty).Split('.');
            // For example, "1.2" against "1.2.1" runs three steps, and the third compares 0 with 1
            // and returns a negative value.
            int len = Math.Max(pa.Length, pb.Length);
            for (int i = 0; i < len; i++)
            {
                string sa = i < pa.Length ? pa[i] : "0";
                string sb = i < pb.Length ? pb[i] : "0";
                int na, nb;
                // When both parts are whole numbers they compare numerically, so 10 is greater
                // than 9. Otherwise the two parts are compared as text with string.Compare.
                int c = (int.TryParse(sa, out na) && int.TryParse(sb, out nb)) ? na.CompareTo(nb) : string.Compare(sa, sb);
                if (c != 0)
                {
                    // Only the sign of the result is meaningful, since string.Compare can return
                    // values other than -1 and 1.
                    return c;
                }
            }
            return 0;
        }
        /// <summary>
        /// Routes one maintenance flag to the data store named by response_type. Types outside the
        /// four cases change nothing.
        /// </summary>
        private static void HandleServerMaintenanceEnquiry(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle server maintenance Enquiry : " + jRoot.ToString());
            // The same flag is routed to the maintenance store of the area named by response_type.
            int isServerMaintenanced = jRoot["is_under_maintenance"].AsInt;
            string responseType = (string)jRoot["response_type"];
            switch (responseType)
            {
                case "can_enter":
                    CasinoData.Instance.isServerGoingUndermaintenance = isServerMaintenanced;
                    break;
                case "can_play_poker":
                    PokerData.Instance.isServerGoingUndermaintenance = isServerMaintenanced;
                    break;
                case "can_play_don":
                    DoNData.Instance.isServerGoingUndermaintenance = isServerMaintenanced;
                    break;
                case "can_play_sng":
                    SnGData.Instance.isServerGoingUndermaintenance = isServerMaintenanced;
                    break;
            }
        }

        /// <summary>
        /// On status 0 the hand strength meter is marked active and its success screen updated.
        /// </summary>
        private static void HandleActivateHSMResponse(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle HSM activate : " + jRoot.ToString());
            int status_code = jRoot["status_code"].AsInt;
            if (status_code == 0)
            {
                // The hand strength meter status is set to 1 locally on success; on failure
                // nothing changes.
                UserInfo.Instance.playerInfo.HSMStatus = 1;
                UIManager.Instance.updateUI(ScreenInfo.GetHandStrengthMeterPurchaseSuccessfullInfo);
            }
        }

        /// <summary>
        /// Applies xp from an ad reward, builds level-up data from the old and new values, then
        /// shows the level-up dialog and refreshes the main screen.
        /// </summary>
        private static void HandleIncreaseXPViaAD(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle Increase XP via Ad : " + jRoot.ToString());
            UserInfo userInfo = UserInfo.Instance;
            // isLevelUp is not set here, unlike the hand-result path.
            PlayerInfo playerInfo = userInfo.playerInfo;
            playerInfo.levelName = (string)jRoot["level_name"];
            float xps = jRoot["xps"].AsFloat;
            int level = jRoot["level"].AsInt;
            // Unlike a hand result, the level-up data is always built here, even if the level did
            // not change.
            userInfo.levelupInfo = new UserInfo.LevelUpInfo(
                                                                playerInfo.xps,
                                                                userInfo.GetMaxXp(playerInfo.level),
                                                                xps,
                                                                userInfo.GetMaxXp(level)
                                                            );
            playerInfo.xps = xps;
            playerInfo.level = level;
            UIManager.Instance.updateUI(ScreenInfo.GetLevelUpDialogInfo(true));
            UIManager.Instance.updateUI(ScreenInfo.MainScreen);
        }

        /// <summary>
        /// Stores the status of a private room. With status 0 it also stores the room's name, id,
        /// max users, stake and amount for invitation screens.
        /// </summary>
        private static void HandlePVTRoomStatus(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle PVT Room status : " + jRoot.ToString());
            int status_code = jRoot["status_code"].AsInt;
            if (status_code == 0)
            {
                PrivateTableInvitationInfo.Instance.tempPVTroomStatus = jRoot["pvt_room_status"].AsInt;
                // Only status 0 carries room properties; the other statuses store the code alone.
                switch (PrivateTableInvitationInfo.Instance.tempPVTroomStatus)
                {
                    case 0:
                        // The properties are a nested object, while the room id comes from the
                        // message root.
                        JSONNode pvtRoomProperties = jRoot["pvt_room_properties"].AsObject;
                        PrivateTableInvitationInfo.Instance.privateTableProperties = new PrivateTableInvitationInfo.PrivateTableProperties(
                                                                                                                                                (string)pvtRoomProperties["name"],
                                                                                                                                                (string)jRoot["id"],
                                                                                                                                                pvtRoomProperties["maxUsers"].AsInt,
                                                                                                                                                new Stake(pvtRoomProperties["small_blind"].AsDouble, pvtRoomProperties["big_blind"].AsDouble),
                                                                                                                                                pvtRoomProperties["amount"].AsDouble
                                                                                                                                            );
                        break;
                    case 1:
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                }
            }
        }
        /// <summary>
        /// Builds a friend list from frenemies_list, with each fb_id stripped of whitespace and
        /// turned into an image URL, and opens the manage-friends dialog once.
        /// </summary>
        private static void HandleFrenemiesList(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle frenemies list : " + jRoot.ToString());
            JSONArray fLists = jRoot["frenemies_list"].AsArray;
            int size = fLists.Count;
            // The array is sized from Count before filling, so the dialog gets exactly one entry
            // per listed friend.
            FriendInfo[] info = new FriendInfo[size];
            if (size > 0)
            {
                int index = 0;
                foreach (JSONNode info2 in fLists)
                {
                    // All whitespace is stripped from the Facebook id before it is used for the
                    // image URL.
                    string fbid = Regex.Replace((string)info2["fb_id"], @"\s+", String.Empty);
                    info[index] = new FriendInfo(
                                                    fbid,
                                                    (string)info2["name"],
                                                    String.Empty,
                                                    FbUtil.Instance.GetImageURL(fbid, 215, 222),
                                                    info2["is_online"].AsInt == 0 ? false : true,
                                                    (string)info2["fcm_token"]
                                                );
                    index++;
                    // The dialog is shown once, after the last entry is filled, so it never sees a
                    // partly built array.
                    if (index == size)
                    {
                        UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
                        UIManager.Instance.showUI(ScreenInfo.GetManageFriendsDialog(info, (C.manageFriendScreenMode == 0) ? BTN_TO_SHOW.REMOVE : BTN_TO_SHOW.INVITE));
                        // The screen mode is reset to -1 after use, and mode 0 selects the remove
                        // button.
                        C.manageFriendScreenMode = -1;
                    }
                }
            }
            else
            {
                // An empty list still opens the dialog with a zero-length array.
                UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);

                UIManager.Instance.showUI(ScreenInfo.GetManageFriendsDialog(info, (C.manageFriendScreenMode == 0) ? BTN_TO_SHOW.REMOVE : BTN_TO_SHOW.INVITE));
                C.manageFriendScreenMode = -1;
            }

        }
        /// <summary>
        /// Hides the loader first, then updates the selection screen only when the removal
        /// succeeded.
        /// </summary>
        private static void HandleRemoveFrenemies(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle remove frenemies : " + jRoot.ToString());
            UIManager.Instance.hideUI(ScreenInfo.CircularLoadingScreenInfo);
            bool success = jRoot["successfully_removed"].AsBool;
            if (success)
            {
                UIManager.Instance.updateUI(ScreenInfo.GetRemoveSelectedFrndsInfo);
            }
            else
            {
                CDebug.Sysouts.Log("Not removed as frenemy");
            }
        }

        /// <summary>
        /// Handles an in-game private table invite. It asks the server for the room's status and
        /// shows the matching notification once the status reply has been handled.
        /// </summary>
        private static void HandleInGamePVTTableRequest(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle in game PVT request : " + jRoot.ToString());
            string fbID = (string)jRoot["sender_fb_id"];
            // An invite with an empty or missing sender id does nothing.
            if (!String.IsNullOrEmpty(fbID))
            {
                // Only the first comma-separated part of "data" is used, as the room id.
                string[] pvtRoomId = ((string)jRoot["data"]).Split(new char[] { ',' });
                DispatcherRequest request;
                // For example, data "room7,extra" checks the status of room7.
                string reqJson = JsonTags.GetPVTRoomCheckStatusRequest(pvtRoomId[0]).ToString();
                request = new DispatcherRequest("check_pvt_room_status", reqJson, 1);
                // The callback runs after the check_pvt_room_status reply, which sets
                // tempPVTroomStatus and the room properties this block reads.
                GCDispatcher.Instance.SendRequest(request, () =>
                {
                    PrivateTableInvitationInfo.Instance.privateTableProperties.inviteeFbID = fbID;
                    PrivateTableInvitationInfo.Instance.privateTableProperties.inviteeName = (string)jRoot["name"];
                    // Status 0 offers the invite, 1 and 3 show full or started notices, and 2
                    // shows nothing.
                    switch (PrivateTableInvitationInfo.Instance.tempPVTroomStatus)
                    {
                        case 0:
                            // Accepting an invite makes the user a guest, so host-only buttons
                            // stay hidden.
                            UserInfo.Instance.isPVTHost = false;
                            UIManager.Instance.hideUI(ScreenInfo.GetPrivateTableMainScreenInfo);
                            if (String.Compare(PrivateTableInvitationInfo.Instance.privateTableProperties.roomName, "pvt_table_sng") == 0)
                            {
                                // For sit-and-go rooms, a buy-in equal to the bankroll still
                                // counts as affordable.
                                if (PrivateTableInvitationInfo.Instance.privateTableProperties.sngAmount <= UserInfo.Instance.playerInfo.bankRoll)
                                {
                                    UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(InGameNotificationMessageType.SnG));
                                }
                                else
                                {
                                    UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(InGameNotificationMessageType.SnGLessBuyIn));
                                }
                            }
                            else
                            {
                                UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(InGameNotificationMessageType.Holdem));
                            }
                            break;
                        case 1:
                            UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(InGameNotificationMessageType.SnGFull));
                            break;
                        case 2:
                            break;
                        case 3:
                            UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(InGameNotificationMessageType.SnGStarted));
                            break;
                    }
                }
                                );

            }
        }
        /// <summary>
        /// Stores only the room status code, leaving the stored room properties as they were.
        /// </summary>
        private static void HandlePVTRoomStatusVerified(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle PVT Room status verified : " + jRoot.ToString());
            int status_code = jRoot["status_code"].AsInt;
            if (status_code == 0)
            {
                PrivateTableInvitationInfo.Instance.tempPVTroomStatus = jRoot["pvt_room_status"].AsInt;
            }
        }
        /// <summary>
        /// Stores the in-app purchase offer state: when an offer is available it keeps the start
        /// and end times and the list of offered products; otherwise it keeps zeros and a null
        /// list.
        /// </summary>
        private static void HandleIAPOffers(JSONNode jRoot)
        {
            CDebug.GServer.Log("Handle IAP offers : " + jRoot.ToString());
            // Any nonzero offer_available counts as available.
            bool status = jRoot["offer_available"].AsInt == 0 ? false : true;
            CasinoData casinoData = CasinoData.Instance;
            CasinoData.IAPOffer[] offers = null;
            if (status)
            {
                JSONArray offersInfo = jRoot["offer"].AsArray;
                int offersLen = offersInfo.Count;
                offers = new CasinoData.IAPOffer[offersLen];
                int index = 0;
                foreach (JSONNode offer in offersInfo)
                {
                    // Each offer keeps its product id, multiplier and claimed count as given.
                    offers[index] = new CasinoData.IAPOffer((string)offer["product_id"],
                                                            offer["multi_x"].AsInt,
                                                            offer["claimed"].AsInt);
                    index++;
                }
                casinoData.iapOffersInfo = new CasinoData.IAPOffersInfo(status,
                                                                        jRoot["end_time"].AsLong,
                                                                        jRoot["start_time"].AsLong,
                                                                        offers);
            }
            else
            {
                // With no offer, the times are 0 and the offers array is null.
                casinoData.iapOffersInfo = new CasinoData.IAPOffersInfo(status,
                                                                        0,
                                                                        0,
                                                                        offers);
            }
        }
        #endregion
    }

}

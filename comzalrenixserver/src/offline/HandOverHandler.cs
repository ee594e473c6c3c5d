/*
 * Applies the result of one finished hand to a player's stored data and tells the client.
 * updateStats is the entry point: for a player who is playing or waiting to rejoin, it has
 * handleUpdateStats change bankroll, counters, collectables, milestones and level while filling a
 * hand_over_result JSON message, which is encoded and handed to the client listener. It then
 * pushes the player's info through the offline zone adaptor and marks milestone and collectable
 * tiers as claimable. Player state is read and changed through the PlayerData returned by
 * UtilPS.getPlayerData.
 */
using System;
using System.Text;
using com.zalrenix.server.offline.meerkat;
using com.zalrenix.server.simplejson;
using com.zalrenix.server.util;
using UnityEngine;

namespace com.zalrenix.server.offline
{
    public class HandOverHandler
    {
        /// <summary>
        /// Returns quietly when stats or user is null. An exception from the zone update or claim
        /// handling is logged and stops the remaining steps; sendUpdatedStatsNotification catches
        /// its own exceptions, so a failure there does not block the zone update.
        /// </summary>
        public static void updateStats(PlayerHandOverStats playerHandOverStats, bool isSittingOut, bool waitingToRejoin, com.zalrenix.server.client.GameClientOffline.RecieveServerResponse clientListner)
        {
            if (playerHandOverStats == null || playerHandOverStats.User == null)
            {
                return;
            }
            try
            {
                // update stats
                if (!isSittingOut || waitingToRejoin)
                {
                    sendUpdatedStatsNotification(playerHandOverStats, clientListner);
                }

                // update zones
                CasinoZoneAdapterOffline casinoZoneAdapterOffline = (CasinoZoneAdapterOffline)playerHandOverStats.User.GetBaseZoneAdaptor;
                // The zone adaptor is cast to CasinoZoneAdapterOffline; any other adaptor type
                // throws InvalidCastException, which the catch below logs, and claims are then
                // skipped.
                casinoZoneAdapterOffline.SendMyInfo(playerHandOverStats.User);

                // handle claims
                handleClaims(playerHandOverStats);
            }
            catch (Exception e)
            {
                Debug.LogError("problem occured while updating stats after hand over " + playerHandOverStats + "\n" + e.StackTrace);
            }
        }


        private static void handleClaims(PlayerHandOverStats playerHandOverStats)
        {
            if (playerHandOverStats == null || playerHandOverStats.User == null)
            {
                return;
            }

            var playerData = UtilPS.getPlayerData(playerHandOverStats.User);
            checkForClaims(playerData);
        }

        /// <summary>
        /// marks achieved milestones and collectables as claimable
        /// </summary>
        /// <param name="playerData"> </param>
        /// <returns> always null </returns> 

        private static StringBuilder checkForClaims(PlayerData playerData)
        {
            // Each achieved milestone gets claim value 7, whatever it held before; milestones not
            // achieved are left unchanged here, never reset.
            MileStones mileStones = playerData.MileStones;
            Collectables collectables = playerData.Collectables;

            if (mileStones.isMilestone1Achieved(playerData.TotalHandsPlayed))
            {
                mileStones.Claim_milestone_1 = 7;
            }
            if (mileStones.isMilestone2Achieved(playerData.EliminatedPlayers))
            {
                mileStones.Claim_milestone_2 = 7;
            }
            if (mileStones.Milestone3Achieved)
            {
                mileStones.Claim_milestone_3 = 7;
            }
            if (mileStones.Milestone4Achieved)
            {
                mileStones.Claim_milestone_4 = 7;
            }

            if (mileStones.Milestone5Achieved)
            {
                mileStones.Claim_milestone_5 = 7;
            }
            if (mileStones.Milestone7Achieved)
            {
                mileStones.Claim_milestone_7 = 7;
            }

            if (mileStones.Milestone8Achieved)
            {
                mileStones.Claim_milestone_8 = 7;
            }
            if (mileStones.Milestone9Achieved)
            {
                mileStones.Claim_milestone_9 = 7;
            }

            if (mileStones.isMilestone10Achieved(playerData.Collectables))
            {
                mileStones.Claim_milestone_10 = 7;
            }
            if (mileStones.Milestone11Achieved)
            {
                mileStones.Claim_milestone_11 = 7;
            }

            if (mileStones.isMilestone12Achieved(playerData.Bankroll))
            {
                mileStones.Claim_milestone_12 = 7;
            }
            if (mileStones.isMilestone13Achieved(playerData.Bankroll))
            {
                mileStones.Claim_milestone_13 = 7;
            }
            if (mileStones.isMilestone14Achieved(playerData.Bankroll))
            {
                mileStones.Claim_milestone_14 = 7;
            }
            if (mileStones.isMilestone15Achieved(playerData.Bankroll))
            {
                mileStones.Claim_milestone_15 = 7;
            }

            // Each collectable with a nonzero count goes through updateCollectableClaimStatus,
            // which sets at most one tier flag per call; a count of zero leaves the claim value
            // untouched.
            int claim_status_int, win_count_int;

            if (0 != collectables.Win_3_kind)
            {
                claim_status_int = collectables.Claim_win_3_kind;
                win_count_int = collectables.Win_3_kind;
                claim_status_int = updateCollectableClaimStatus(win_count_int, claim_status_int);
                collectables.Claim_win_3_kind = claim_status_int;
            }

            if (0 != collectables.Win_4_kind)
            {
                claim_status_int = collectables.Claim_win_4_kind;
                win_count_int = collectables.Win_4_kind;
                claim_status_int = updateCollectableClaimStatus(win_count_int, claim_status_int);
                collectables.Claim_win_4_kind = claim_status_int;
            }

            if (0 != collectables.Win_F_house)
            {
                claim_status_int = collectables.Claim_win_F_house;
                win_count_int = collectables.Win_F_house;
                claim_status_int = updateCollectableClaimStatus(win_count_int, claim_status_int);
                collectables.Claim_win_F_house = claim_status_int;
            }

            if (0 != collectables.Win_Flush)
            {
                claim_status_int = collectables.Claim_win_Flush;
                win_count_int = collectables.Win_Flush;
                claim_status_int = updateCollectableClaimStatus(win_count_int, claim_status_int);
                collectables.Claim_win_Flush = claim_status_int;
            }

            if (0 != collectables.Win_High_card)
            {
                claim_status_int = collectables.Claim_win_High_card;
                win_count_int = collectables.Win_High_card;
                claim_status_int = updateCollectableClaimStatus(win_count_int, claim_status_int);
                collectables.Claim_win_High_card = claim_status_int;
            }

            if (0 != collectables.Win_One_pair)
            {
                claim_status_int = collectables.Claim_win_One_pair;
                win_count_int = collectables.Win_One_pair;
                claim_status_int = updateCollectableClaimStatus(win_count_int, claim_status_int);
                collectables.Claim_win_One_pair = claim_status_int;
            }

            if (0 != collectables.Win_S_flush)
            {
                claim_status_int = collectables.Claim_win_S_flush;
                win_count_int = collectables.Win_S_flush;
                claim_status_int = updateCollectableClaimStatus(win_count_int, claim_status_int);
                collectables.Claim_win_S_flush = claim_status_int;
            }

            if (0 != collectables.Win_Straight)
            {
                claim_status_int = collectables.Claim_win_Straight;
                win_count_int = collectables.Win_Straight;
                claim_status_int = updateCollectableClaimStatus(win_count_int, claim_status_int);
                collectables.Claim_win_Straight = claim_status_int;
            }

            if (0 != collectables.Win_Two_pair)
            {
                claim_status_int = collectables.Claim_win_Two_pair;
                win_count_int = collectables.Win_Two_pair;
                claim_status_int = updateCollectableClaimStatus(win_count_int, claim_status_int);
                collectables.Claim_win_Two_pair = claim_status_int;
            }

            if (0 != collectables.Win_consecutive_hand)
            {
                claim_status_int = collectables.Claim_win_consecutive_hand;
                win_count_int = collectables.Win_consecutive_hand;
                // Same scheme with its own tiers of 20, 15, 10 and 5 wins, each pairing a checked
                // bit with the bit it sets (0x400/0x200, 0x40000000/0x20000000, 0x40/0x20,
                // 0x4000000/0x2000000). Example: 22 wins with 0x400 already set skips the 20 tier
                // and sets 0x20000000.
                if (win_count_int >= 20 && (claim_status_int & 0x400) != 0x400)//1024 = 0x400    20     512 = 0x200
                {
                    claim_status_int |= 0x200;
                }
                else if (win_count_int >= 15 && (claim_status_int & 0x40000000) != 0x40000000)  //1073741824=0x40000000     15     536870912=0x20000000
                {
                    claim_status_int |= 0x20000000;
                }
                else if (win_count_int >= 10 && (claim_status_int & 0x40) != 0x40)//64 = 0x40   10    32=0x20
                {
                    claim_status_int |= 0x20;
                }
                else if (win_count_int >= 5 && (claim_status_int & 0x4000000) != 0x4000000)  //67108864=0x4000000     5    33554432=0x2000000
                {
                    claim_status_int |= 0x2000000;
                }
                collectables.Claim_win_consecutive_hand = claim_status_int;
            }

            if (0 != collectables.WinBluff)
            {
                claim_status_int = collectables.Claim_winBluff;
                win_count_int = collectables.WinBluff;
                claim_status_int = updateCollectableClaimStatus(win_count_int, claim_status_int);
                collectables.Claim_winBluff = claim_status_int;
            }

            return null;
        }

        /// <summary>
        /// Checks tiers from the highest count down and sets the flag of the first tier whose count
        /// is reached and whose check bit (0x400000, 0x40000, 0x4000, 0x400, 0x40, 0x4) is clear;
        /// the flag set is the next lower bit. Example: count 55 with status 0 sets 0x20000 only;
        /// with 0x40000 already set, the same count sets 0x2000 instead. Lower tiers are left for
        /// later calls.
        /// </summary>
        private static int updateCollectableClaimStatus(int count, int status)
        {
            if (count >= 100 && (status & 0x400000) != 0x400000)//4194304
            {
                status |= 0x200000;
            }
            else if (count >= 50 && (status & 0x40000) != 0x40000)//262144
            {
                status |= 0x20000;
            }
            else if (count >= 35 && (status & 0x4000) != 0x4000)//16384
            {
                status |= 0x2000;
            }
            else if (count >= 20 && (status & 0x400) != 0x400)//1024
            {
                status |= 0x200;
            }
            else if (count >= 10 && (status & 0x40) != 0x40)//64
            {
                status |= 0x20;
            }
            else if (count >= 1 && (status & 0x4) != 0x4)//4
            {
                status |= 0x2;
            }
            return status;
        }



        /// <summary>
        /// Applies one hand's outcome to PlayerData and fills json with the fields sent to the
        /// client; the return value is always null. TotalHandsPlayed rises by one on every call,
        /// before any early return.
        /// </summary>
        private static string handleUpdateStats(PlayerHandOverStats playerHandOverStats, JSONClass json)
        {
            PlayerData playerData = UtilPS.getPlayerData(playerHandOverStats.User);
            // increment number of hands
            playerData.TotalHandsPlayed = playerData.TotalHandsPlayed + 1;

            // Amount is applied only when positive; Flag 1 credits and Flag 2 debits.
            if (playerHandOverStats.Amount > 0)
            {
                switch (playerHandOverStats.Flag)
                {
                    case 2: // debit
                        // A debit larger than the bankroll is logged and skipped: the bankroll
                        // stays as it is and no amount fields go into json.
                        if (playerData.Bankroll < playerHandOverStats.Amount)
                        {
                            Debug.LogError("BANKROLL IS OUT OF RANGE. BANKROLL= " + playerData.Bankroll + " DEBIT BAL= " + playerHandOverStats.Amount);
                        }
                        else
                        {
                            playerData.Bankroll = playerData.Bankroll - playerHandOverStats.Amount;
                            json.Add("amount", "" + playerHandOverStats.Amount);
                            json.Add("is_credited", "" + false);
                        }
                        break;

                    case 1: // credit
                        playerData.Bankroll = playerData.Bankroll + playerHandOverStats.Amount;
                        // for new leader boards
                        playerData.WeeklyWinningChips = playerData.WeeklyWinningChips + playerHandOverStats.Amount;
                        // Credits also count toward weekly and total winnings, which debits never
                        // reduce.
                        playerData.TotalWinningChips = playerData.TotalWinningChips + playerHandOverStats.Amount;

                        json.Add("amount", "" + playerHandOverStats.Amount);
                        json.Add("is_credited", "" + true);

                        // MaxChipsWon tracks the biggest single credit, and only for a winner.
                        if (playerHandOverStats.Winner && playerData.MaxChipsWon < playerHandOverStats.Amount)
                        {
                            playerData.MaxChipsWon = playerHandOverStats.Amount;
                        }
                        break;

                    // Any other flag returns at once: none of the later fields are added, the
                    // winner and loser counters are not updated, and SaveData is not reached.
                    default:
                        return null;
                }
                // Saved here after the money change and again at the end, so the balance change is
                // stored before the later steps run.
                playerData.SaveData();
            }

            if (!playerHandOverStats.Winner)
            {
                // Any hand not won resets the consecutive-win count to zero.
                playerData.Collectables.Win_consecutive_hand = 0;
                if (playerHandOverStats.GoodFold)
                {
                    playerData.GoodFolds += 1;
                }
            }
            else
            {
                playerData.TotalHandsWon = playerData.TotalHandsWon + 1;

                // no eliminated players in offline games
                json.Add("players_eliminated", "" + 0);


                // unchecked((byte)-1) is 255; a WinningHandRank of 255 skips collectables, so
                // collectables_achieved is then absent from json.
                if (playerHandOverStats.WinningHandRank != unchecked((byte)-1))
                {
                    JSONArray JsonArray = new JSONArray();
                    playerData.Collectables.handleUpdateCollectables(playerHandOverStats.WinningHandRank, ref JsonArray);
                    json.Add("collectables_achieved", JsonArray);
                }

                // Milestones reached for the first time, as the client reads them: code -> 1.
                JSONClass milestones = new JSONClass();
                // Compares against a snapshot of the stored milestones taken before the loop;
                // codes already true there are neither updated nor sent.
                JSONNode reached = playerData.MileStones.getMileStones(playerData);
                foreach (byte code in playerHandOverStats.MilestonesAchieved)
                {
                    if (!reached["" + code].AsBool)
                    {
                        playerData.MileStones.handleUpdateMileStones(code, false, new JSONArray());
                        milestones.Add("" + code, "1");
                    }
                }
                json.Add("milestones_achieved", milestones);

                // Only a winning hand writes Level back to PlayerData.
                int level = Level.getLevel(playerData.TotalHandsWon, playerData.GoodFolds);
                playerData.Level = level;
            }

            // Recomputed for every player so the message carries the current level, even for a
            // loser whose GoodFolds just rose while the stored Level was not updated.
            int level_2 = Level.getLevel(playerData.TotalHandsWon, playerData.GoodFolds);
            string level_name = Level.getName(level_2);

            // add data to send as notification to client
            json.Add("season", "" + playerData.Season);
            // A null Badge is sent as an empty string.
            json.Add("badge", playerData.Badge != null?"" + playerData.Badge:"");
            json.Add("level", "" + level_2);
            json.Add("free_spin_count", "" + playerData.Free_spin_count);
            json.Add("level_name", "" + level_name);
            // xps comes from Level.getExp with the same wins and good folds and the level just
            // computed.
            json.Add("xps", "" + Level.getExp(playerData.TotalHandsWon, playerData.GoodFolds, level_2));
            json.Add("room_id", playerHandOverStats.Room_id);
            json.Add("room_name", playerHandOverStats.Room_name);

            playerData.SaveData();
            return null;
        }

        private static void sendUpdatedStatsNotification(PlayerHandOverStats playerHandOverStats, com.zalrenix.server.client.GameClientOffline.RecieveServerResponse clientListner)
        {
            // json is filled by handleUpdateStats before response_type and status_code are added;
            // the finished text is turned into bytes with StringHelperClass.GetBytes, wrapped by
            // the user's SendUpdatePeerNotification and handed to clientListner.
            JSONClass json = new JSONClass();
            try
            {
                handleUpdateStats(playerHandOverStats, json);

                json.Add("response_type", "hand_over_result");
                json.Add("status_code", "" + (byte)0);
                clientListner(playerHandOverStats.User.SendUpdatePeerNotification(StringHelperClass.GetBytes(json.ToString())));
            }
            catch (Exception e)
            {
                // On an exception nothing is sent, but PlayerData changes already made by
                // handleUpdateStats remain, saved or not depending on where it stopped.
                Debug.LogError(e.StackTrace);
            }
        }

        /// <summary>
        /// bot money is not stored offline
        /// </summary>
        /// <returns> always true </returns>
        public static bool updateBotMoney(bool isCredit, double amount)
        {
            return true;
        }
    }
}

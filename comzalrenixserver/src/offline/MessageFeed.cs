/*
 * Server-side handlers for a player's claims, free spins, ad rewards and saved progress. They look
 * up the player's stored data, change the bankroll, free-spin count or spin claim time, save
 * through SaveData, and reply with a JSON string holding response_type and status_code. When the
 * lookup finds no data, the handlers given a user and a HandlingResult set UserNotFound and return
 * null. A refused claim returns a Fail reply and changes nothing. SpinClaimTime is shared state: a
 * spin reward claim and a timed spin claim set it to now, the ad time deduction moves it earlier,
 * and the timed handler compares against it.
 */
using System;
using System.Collections.Generic;
using com.zalrenix.server.simplejson;
using com.zalrenix.server.util;


namespace com.zalrenix.server.offline
{
    public class MessageFeed
    {
        public const double DAILY_REWARD_AMOUNT=10000;
        /// <summary>
        /// Every milestone claim entry carries this same amount as its reward_amount, whichever
        /// milestone it is.
        /// </summary>
        public const double MILESTONE_REWARD_AMOUNT=50000;
        public const String DAILY_REWARD_CODE = "d_r";
        /// <summary>
        /// Credited to the bankroll once per ad reward whose type is not 1.
        /// </summary>
        public const double AD_REWARD_AMOUNT=1000;
        /// <summary>The wait for a timed free spin, as the level-up screen's spin timer counts it (23:59:59).</summary>
        public const long SPIN_WAIT_MILLIS = ((23 * 60 + 59) * 60 + 59) * 1000L;

        /// <summary>
        /// Returns at once whether or not the user is null, so a login reads and saves nothing
        /// here.
        /// </summary>
        public static void handleUserLogin(IUser user)
        {
            if (user == null) { return; }
        }

        

        /// <summary>
        /// Builds one reply listing every claim the player can collect: milestone entries first,
        /// then collectable entries. Nothing is saved, so calling it twice gives the same list.
        /// </summary>
        public static String handleAllClaims(IUser user)
        {
            String result;
            // This lookup sits outside the try. A null result still ends in a Fail reply, because
            // reading playerData.MileStones inside the try throws NullReferenceException, which
            // the catch handles.
            PlayerData playerData = UtilPS.getPlayerData(user);
            JSONClass sendJSON = new JSONClass();
            try
            {
                sendJSON.Add("response_type", "all_claims");
               
                JSONArray claims = new JSONArray();
                // Add milestone to send
                List<JSONClass> resultJSONList = checkClaimForMileStones(playerData);
                int size = resultJSONList.Count;
                for (int i = 0; i < size; ++i)
                {
                    claims.Add(resultJSONList[i]);
                }
                // Add Collectables to send
                List<JSONClass> collectablesJSONList = checkClaimForCollectables(playerData);
                size = collectablesJSONList.Count;
                for (int i = 0; i < size; ++i)
                {
                    claims.Add(collectablesJSONList[i]);
                }
                sendJSON.Add("claims", claims);
                // Ok is added only after both lists are built, so any exception while collecting
                // skips it.
                sendJSON.Add("status_code", ((byte)Code.Ok) + "");
                System.Console.WriteLine("messagefeed json" + sendJSON.ToString());
                result = sendJSON.ToString();
                return result;
            }
            catch (Exception e)
            {
                // Only the stack trace is logged, and control falls through to the Fail reply
                // below.
                Util.logError(e.StackTrace);
            }

            try
            {
                // This is the same sendJSON object, so a Fail reply can still carry the
                // response_type added before the exception.
                sendJSON.Add("status_code", ((byte)Code.Fail) + "");
            }
            catch (Exception e)
            {
                Util.logError(e.StackTrace);
            }

            result = sendJSON.ToString();
            return result;
        }

        /// <summary>
        /// Checks ten hand categories in a fixed order, each with its own status field. Each
        /// claim_code label is fixed per category and does not follow the order of the checks.
        /// claim_id carries the category's Collectables code.
        /// </summary>
        private static List<JSONClass> checkClaimForCollectables(PlayerData playerData)
        {
            Collectables collectables = playerData.Collectables;
            List<JSONClass> resultList = new List<JSONClass>();

            ClaimDetails claimDetails = getClaimableDetails(Collectables.HAND_WIN_3_KIND, collectables.Claim_win_3_kind);
            JSONClass claimJson;
            // A category is listed only if at least one level is pending and unclaimed.
            // reward_amount is the sum over those levels, and claim_count is how many levels were
            // counted.
            if (claimDetails.PendingClaimsCount != 0)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "cl3");
                claimJson.Add("reward_amount", claimDetails.RewardAmount + "");
                claimJson.Add("claim_count", claimDetails.PendingClaimsCount + "");
                claimJson.Add("claim_id", Collectables.HAND_WIN_3_KIND + "");
                resultList.Add(claimJson);
            }

            claimDetails = getClaimableDetails(Collectables.HAND_WIN_4_KIND, collectables.Claim_win_4_kind);
            if (claimDetails.PendingClaimsCount != 0)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "cl7");
                claimJson.Add("reward_amount", claimDetails.RewardAmount + "");
                claimJson.Add("claim_count", claimDetails.PendingClaimsCount + "");
                claimJson.Add("claim_id", Collectables.HAND_WIN_4_KIND + "");
                resultList.Add(claimJson);
            }

            claimDetails = getClaimableDetails(Collectables.HAND_WIN_FULL_HOUSE, collectables.Claim_win_F_house);
            if (claimDetails.PendingClaimsCount != 0)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "cl6");
                claimJson.Add("claim_id", Collectables.HAND_WIN_FULL_HOUSE + "");
                claimJson.Add("reward_amount", claimDetails.RewardAmount + "");
                claimJson.Add("claim_count", claimDetails.PendingClaimsCount + "");
                resultList.Add(claimJson);
            }

            claimDetails = getClaimableDetails(Collectables.HAND_WIN_FLUSH, collectables.Claim_win_Flush);
            if (claimDetails.PendingClaimsCount != 0)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "cl5");
                claimJson.Add("claim_id", Collectables.HAND_WIN_FLUSH + "");
                claimJson.Add("reward_amount", claimDetails.RewardAmount + "");
                claimJson.Add("claim_count", claimDetails.PendingClaimsCount + "");
                resultList.Add(claimJson);
            }

            claimDetails = getClaimableDetails(Collectables.HAND_WIN_HIGH_CARD, collectables.Claim_win_High_card);
            if (claimDetails.PendingClaimsCount != 0)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "cl0");
                claimJson.Add("claim_id", Collectables.HAND_WIN_HIGH_CARD + "");
                claimJson.Add("reward_amount", claimDetails.RewardAmount + "");
                claimJson.Add("claim_count", claimDetails.PendingClaimsCount + "");
                resultList.Add(claimJson);
            }

            claimDetails = getClaimableDetails(Collectables.HAND_WIN_ONE_PAIR, collectables.Claim_win_One_pair);
            if (claimDetails.PendingClaimsCount != 0)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "cl1");
                claimJson.Add("claim_id", Collectables.HAND_WIN_ONE_PAIR + "");
                claimJson.Add("reward_amount", claimDetails.RewardAmount + "");
                claimJson.Add("claim_count", claimDetails.PendingClaimsCount + "");
                resultList.Add(claimJson);
            }

            claimDetails = getClaimableDetails(Collectables.HAND_WIN_STRAIGHT_FLUSH, collectables.Claim_win_S_flush);
            if (claimDetails.PendingClaimsCount != 0)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "cl8");
                claimJson.Add("claim_id", Collectables.HAND_WIN_STRAIGHT_FLUSH + "");
                claimJson.Add("reward_amount", claimDetails.RewardAmount + "");
                claimJson.Add("claim_count", claimDetails.PendingClaimsCount + "");
                resultList.Add(claimJson);
            }

            claimDetails = getClaimableDetails(Collectables.HAND_WIN_STRAIGHT, collectables.Claim_win_Straight);
            if (claimDetails.PendingClaimsCount != 0)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "cl4");
                claimJson.Add("claim_id", Collectables.HAND_WIN_STRAIGHT + "");
                claimJson.Add("reward_amount", claimDetails.RewardAmount + "");
                claimJson.Add("claim_count", claimDetails.PendingClaimsCount + "");
                resultList.Add(claimJson);
            }

            claimDetails = getClaimableDetails(Collectables.HAND_WIN_TWO_PAIR, collectables.Claim_win_Two_pair);
            if (claimDetails.PendingClaimsCount != 0)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "cl2");
                claimJson.Add("claim_id", Collectables.HAND_WIN_TWO_PAIR + "");
                claimJson.Add("reward_amount", claimDetails.RewardAmount + "");
                claimJson.Add("claim_count", claimDetails.PendingClaimsCount + "");
                resultList.Add(claimJson);
            }

            claimDetails = getClaimableDetails(Collectables.WIN_BLUFF, collectables.Claim_winBluff);
            if (claimDetails.PendingClaimsCount != 0)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "cl10");
                claimJson.Add("claim_id", Collectables.WIN_BLUFF + "");
                claimJson.Add("reward_amount", claimDetails.RewardAmount + "");
                claimJson.Add("claim_count", claimDetails.PendingClaimsCount + "");
                resultList.Add(claimJson);
            }
            return resultList;
        }

        /// <summary>
        /// Treats status as bit flags for six reward levels. A level counts when its pending bit is
        /// set and its claimed bit is clear. Each counted level adds one to the count and adds
        /// Collectables.getRewardAmount(code, n), with n = 1, 10, 20, 35, 50 and 100 for levels 1
        /// to 6. Example: levels 1 and 3 pending and unclaimed, and level 2 pending but already
        /// claimed, gives count 2 and amount getRewardAmount(code,1) + getRewardAmount(code,20).
        /// </summary>
        private static ClaimDetails getClaimableDetails(byte code, int status)
        {
            int count = 0;
            double rewardAmount = 0;
            // Level 1 is tested with the Milestone flag pair. Levels 2 to 6 use the Collectables
            // LEVEL_n pairs.
            if (((status & Milestone.PENDING_FLAG) == Milestone.PENDING_FLAG)
             && ((status & Milestone.CLAIMED_FLAG) != Milestone.CLAIMED_FLAG))
            {
                ++count;
                rewardAmount += Collectables.getRewardAmount(code, 1);
            }
            if (((status & Collectables.LEVEL_2_PENDING_FLAG) == Collectables.LEVEL_2_PENDING_FLAG)
             && ((status & Collectables.LEVEL_2_CLAIMED_FLAG) != Collectables.LEVEL_2_CLAIMED_FLAG))
            {
                ++count;
                rewardAmount += Collectables.getRewardAmount(code, 10);
            }
            if (((status & Collectables.LEVEL_3_PENDING_FLAG) == Collectables.LEVEL_3_PENDING_FLAG)
             && ((status & Collectables.LEVEL_3_CLAIMED_FLAG) != Collectables.LEVEL_3_CLAIMED_FLAG))
            {
                ++count;
                rewardAmount += Collectables.getRewardAmount(code, 20);
            }
            if (((status & Collectables.LEVEL_4_PENDING_FLAG) == Collectables.LEVEL_4_PENDING_FLAG)
             && ((status & Collectables.LEVEL_4_CLAIMED_FLAG) != Collectables.LEVEL_4_CLAIMED_FLAG))
            {
                ++count;
                rewardAmount += Collectables.getRewardAmount(code, 35);
            }
            if (((status & Collectables.LEVEL_5_PENDING_FLAG) == Collectables.LEVEL_5_PENDING_FLAG)
             && ((status & Collectables.LEVEL_5_CLAIMED_FLAG) != Collectables.LEVEL_5_CLAIMED_FLAG))
            {
                ++count;
                rewardAmount += Collectables.getRewardAmount(code, 50);
            }
            if (((status & Collectables.LEVEL_6_PENDING_FLAG) == Collectables.LEVEL_6_PENDING_FLAG)
             && ((status & Collectables.LEVEL_6_CLAIMED_FLAG) != Collectables.LEVEL_6_CLAIMED_FLAG))
            {
                ++count;
                rewardAmount += Collectables.getRewardAmount(code, 100);
            }
            // When no level qualifies, this returns count 0 and amount 0, and the caller then
            // leaves the category out of the reply.
            return new ClaimDetails(rewardAmount, count);

        }

        /// <summary>
        /// Adds one entry per milestone field whose value is exactly 7. The fields read are
        /// milestones 1 to 5 and 7 to 12. Each entry gets the matching msN code and id, and the
        /// fixed MILESTONE_REWARD_AMOUNT. There is no claim_count here.
        /// </summary>
        private static List<JSONClass> checkClaimForMileStones(PlayerData playerData)
        {
            MileStones milestones = playerData.MileStones;

            List<JSONClass> resultList = new List<JSONClass>();
            JSONClass claimJson;

            // Only exact equality counts. Any other value, larger ones included, leaves this
            // milestone out.
            if (milestones.Claim_milestone_1 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms1");
                claimJson.Add("claim_id", 1 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }

            if (milestones.Claim_milestone_2 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms2");
                claimJson.Add("claim_id", 2 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }

            if (milestones.Claim_milestone_3 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms3");
                claimJson.Add("claim_id", 3 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }

            if (milestones.Claim_milestone_4 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms4");
                claimJson.Add("claim_id", 4 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }

            if (milestones.Claim_milestone_5 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms5");
                claimJson.Add("claim_id", 5 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }

            if (milestones.Claim_milestone_7 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms7");
                claimJson.Add("claim_id", 7 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }

            if (milestones.Claim_milestone_8 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms8");
                claimJson.Add("claim_id", 8 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }


            if (milestones.Claim_milestone_9 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms9");
                claimJson.Add("claim_id", 9 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }

            if (milestones.Claim_milestone_10 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms10");
                claimJson.Add("claim_id", 10 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }

            if (milestones.Claim_milestone_11 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms11");
                claimJson.Add("claim_id", 11 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }

            if (milestones.Claim_milestone_12 == 7)
            {
                claimJson = new JSONClass();
                claimJson.Add("claim_code", "ms12");
                claimJson.Add("claim_id", 12 + "");
                claimJson.Add("reward_amount", MILESTONE_REWARD_AMOUNT + "");
                resultList.Add(claimJson);
            }




            return resultList;
        }

        /// <summary>
        /// Pays one free-spin reward. It checks first and mutates only after the checks pass. The
        /// claim time is set to now, which restarts the wait that HandleFreeSpinRewardClaimingTime
        /// enforces before it grants another spin.
        /// </summary>
        public static string HandleFreeSpinRewardClaiming(IUser user, HandlingResult result, int rewardID)
        {
            PlayerData playerData = UtilPS.getPlayerData(user);
            if (playerData == null) // invalid user
			{
			    result.code = (int) Code.UserNotFound;
			    return null;
			}
            // A claim needs a spin left and one of the reward ids that spin_rewards offers.
            if (playerData.Free_spin_count <= 0 || rewardID < 1 || rewardID > FreeSpinData.NUM_REWARDS)
            {
                // Returns before anything changes. result.code is not set on this path.
                return RefusedClaim("claim_spin_reward");
            }
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Milliseconds since the Unix epoch in UTC. This is the same scale the timed handler
            // later compares against.
            long milliseconds = (long)((DateTime.UtcNow - epoch).TotalMilliseconds);
            playerData.SpinClaimTime = milliseconds;
            // Pays rewardID × 1000. For example, rewardID 5 adds 5000 and rewardID 13 adds 13000.
            playerData.Bankroll +=  FreeSpinData.getAmountForID(rewardID);
            playerData.Free_spin_count -= 1;
            // Time, bankroll and spin count are saved together in a single call, after all three
            // are changed.
            playerData.SaveData();
            JSONClass sendJSON = new JSONClass();
            sendJSON.Add("response_type", "claim_spin_reward");
            sendJSON.Add("bankroll", playerData.Bankroll + "");
            sendJSON.Add("spin_claim_time", milliseconds + "");
            sendJSON.Add("free_spin_count", playerData.Free_spin_count + "");
            sendJSON.Add("status_code", ((byte)Code.Ok) + "");
            result.code = (int) Code.Ok;
            return sendJSON.ToString();
        }

        /// <summary>
        /// Pays a spin reward without spending a free spin and without touching SpinClaimTime. Only
        /// the rewardID range is checked, so the timed-spin wait is unaffected.
        /// </summary>
        public static string HandleFreeSpinRewardClaimingWithVideo(IUser user, HandlingResult result, int rewardID)
        {
            PlayerData playerData = UtilPS.getPlayerData(user);
            if (playerData == null) // invalid user
			{
			    result.code = (int) Code.UserNotFound;
			    return null;
			}
            // The spin itself was earned with videos counted on the client; the id must be one that
            // spin_rewards offers.
            if (rewardID < 1 || rewardID > FreeSpinData.NUM_REWARDS)
            {
                return RefusedClaim("claim_spin_reward_video");
            }
            // Uses the same rewardID × 1000 rule as the spent-spin claim.
            playerData.Bankroll +=  FreeSpinData.getAmountForID(rewardID);
            playerData.SaveData();
            JSONClass sendJSON = new JSONClass();
            sendJSON.Add("response_type", "claim_spin_reward_video");
            sendJSON.Add("bankroll", playerData.Bankroll + "");
            sendJSON.Add("status_code", ((byte)Code.Ok) + "");
            result.code = (int) Code.Ok;
            return sendJSON.ToString();
        }

        /// <summary>
        /// Grants one free spin once the wait since SpinClaimTime has passed. It then restarts the
        /// wait from now.
        /// </summary>
        public static string HandleFreeSpinRewardClaimingTime(IUser user, HandlingResult result)
        {
            PlayerData playerData = UtilPS.getPlayerData(user);
            if (playerData == null) // invalid user
			{
			    result.code = (int) Code.UserNotFound;
			    return null;
			}
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            long milliseconds = (long)((DateTime.UtcNow - epoch).TotalMilliseconds);
            // Example: with the last claim at time T, a request at T + 86,398,999 ms is refused
            // and one at T + 86,399,000 ms succeeds. A SpinClaimTime moved back by an ad deduction
            // makes the difference larger, so the spin comes sooner.
            if (milliseconds - playerData.SpinClaimTime < SPIN_WAIT_MILLIS)
            {
                return RefusedClaim("claim_spin_reward_by_time");
            }
            playerData.SpinClaimTime = milliseconds;
            // Spins accumulate. Each successful timed claim adds one to whatever count remains.
            playerData.Free_spin_count +=  1;
            playerData.SaveData();
            JSONClass sendJSON = new JSONClass();
            sendJSON.Add("response_type", "claim_spin_reward_by_time");
            sendJSON.Add("bankroll", playerData.Bankroll + "");
            sendJSON.Add("spin_claim_time", milliseconds + "");
            sendJSON.Add("free_spin_count", playerData.Free_spin_count + "");
            sendJSON.Add("status_code", ((byte)Code.Ok) + "");
            result.code = (int) Code.Ok;
            return sendJSON.ToString();
        }

        /// <summary>
        /// Routes an ad reward by its numeric type. Type 1 shortens the free-spin wait, and any
        /// other number credits chips.
        /// </summary>
        public static string HandleADRewardClaiming(IUser user, HandlingResult result, int timeDeduction, string rewardType)
        {
            PlayerData playerData = UtilPS.getPlayerData(user);
            if (playerData == null) // invalid user
			{
			    result.code = (int) Code.UserNotFound;
			    return null;
			}

            // short.Parse throws on null, non-numeric or out-of-range text. Such an exception is
            // not caught here, and no reply is built.
            if (short.Parse(rewardType) == 1)
            {
                return HandleTimeDecuction(playerData, result, timeDeduction, rewardType);
            }
            else
            {
                // Player data is already confirmed non-null above, so this path only adds the
                // fixed amount and saves.
                playerData.Bankroll = playerData.Bankroll + AD_REWARD_AMOUNT;
                playerData.SaveData();
                JSONClass sendJSON = new JSONClass();
                sendJSON.Add("response_type", "ad_reward");
                sendJSON.Add("bankroll", playerData.Bankroll + "");
                sendJSON.Add("status_code", ((byte)Code.Ok) + "");
                sendJSON.Add("reward_type", (byte)RewardType.Chips + "");
                result.code = (int) Code.Ok;
                return sendJSON.ToString();
            }
        }
        /// <summary>
        /// Moves the last spin claim time earlier by timeDeduction hours. This lowers the time
        /// still to wait in HandleFreeSpinRewardClaimingTime by the same amount.
        /// </summary>
        public static string HandleTimeDecuction(PlayerData playerData, HandlingResult result, int timeDeduction, string rewardType)
        {
            // The cast to long comes before the multiplications, so large hour counts do not
            // overflow int. For example, 2 hours becomes 7,200,000 ms.
            long deductionTime = (long)timeDeduction * 1000 * 60 * 60;
            // A negative timeDeduction moves the claim time later instead, which lengthens the
            // wait.
            playerData.SpinClaimTime = playerData.SpinClaimTime-deductionTime ;
            playerData.SaveData();
            JSONClass sendJSON = new JSONClass();
            sendJSON.Add("response_type", "ad_reward");
            sendJSON.Add("status_code", ((byte)Code.Ok) + "");
            sendJSON.Add("reward_type", (byte)RewardType.TimeDecuction + "");
            sendJSON.Add("spin_claim_time", playerData.SpinClaimTime + "");
            result.code = (int) Code.Ok;
            return sendJSON.ToString();

        }

        /// <summary>
        /// A refused claim changes nothing; the reply carries status Fail so that the client reads it.
        /// </summary>
        private static string RefusedClaim(string responseType)
        {
            // Callers return this reply directly, so their HandlingResult keeps whatever code it
            // had before.
            JSONClass sendJSON = new JSONClass();
            sendJSON.Add("response_type", responseType);
            sendJSON.Add("status_code", ((byte)Code.Fail) + "");
            return sendJSON.ToString();
        }

        /// <summary>
        /// Replaces the stored bankroll with the bankRoll value passed in, as given, with no
        /// comparison to the stored amount. Then it saves.
        /// </summary>
        public static string HandleSaveProgress(IUser user, HandlingResult result, double bankRoll)
        {
            PlayerData playerData = UtilPS.getPlayerData(user);
            if (playerData == null) // invalid user
			{
			    result.code = (int) Code.UserNotFound;
			    return null;
            }
            playerData.Bankroll = bankRoll;
            playerData.SaveData();
            JSONClass sendJSON = new JSONClass();
            sendJSON.Add("response_type", "save_progress");
            sendJSON.Add("status_code", ((byte)Code.Ok) + "");
            result.code = (int) Code.Ok;
            return sendJSON.ToString();
        }
    }


    /// <summary>
    /// Holds the pair that getClaimableDetails returns: the summed reward of the pending, unclaimed
    /// levels and how many of those levels there were.
    /// </summary>
    sealed class ClaimDetails
    {
        private double rewardAmount;
        private int pendingClaimsCount;

        public ClaimDetails(double rewardAmount2, int claimCount)
        {
            rewardAmount = rewardAmount2;
            pendingClaimsCount = claimCount;
        }

        public double RewardAmount
        {
            get { return rewardAmount; }
            set { this.rewardAmount = value; }
        }

        public int PendingClaimsCount
        {
            get { return pendingClaimsCount; }
            set { this.pendingClaimsCount = value; }
        }
    }

    /// <summary>
    /// Maps a free-spin reward id to a chip amount. The reward handlers use NUM_REWARDS to bound
    /// the ids they accept.
    /// </summary>
    public class FreeSpinData
    {
        private const int MIN_REWARD_AMOUNT = 1000;
        /// <summary>The reward ids run from 1 to this.</summary>
        public const int NUM_REWARDS = 13;
        public static string REWARD_DESC = "chips";
        /// <summary>
        /// The rule is linear, value × 1000, with no range check of its own. Callers check that the
        /// id lies between 1 and NUM_REWARDS before using it.
        /// </summary>
        public static int getAmountForID(int value)
        {
            return value * MIN_REWARD_AMOUNT;
        }
    }
}

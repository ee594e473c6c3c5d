/*
 * Builds the argument objects that the game's screens, dialogs and HUD elements are shown with,
 * each from a static property or method that reads the current state from shared singletons such
 * as UserInfo, CasinoData, ServerData, RefreshTableInfo, PrivateTableInvitationInfo and FbUtil at
 * the moment it is called. Every getter returns a newly built object, so a caller gets a snapshot
 * and must ask again after that state changes. Most members only wrap a constructor. The real
 * logic is in deriving stakes and buy-ins from server multiples, in turn handling that sends a
 * preselected move to the server instead of offering buttons, and in building a two-player profile
 * comparison from local data and a JSON node. Two members do more than build data: MyActionInfo
 * can send a request and clear the preselection, and GetVideosExhaustedInfo hides the ad dialog
 * before returning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.poker;
using com.zalrenix.dalretro.ui;
using com.zalrenix.dalretro.privateTable;
using com.zalrenix.dalretro.fb;
using com.zalrenix.server.client;
using DalreTro.UI;
using com.zalrenix.dalretro.iap;

namespace com.zalrenix.dalretro.util
{
    /// <summary>
    /// All members are static or constant, so an instance of this struct carries no data; it serves
    /// only as a namespace for the builders below.
    /// </summary>
    public struct ScreenInfo
    {
        /// <summary>
        /// Screen number of the double or nothing bet dialog opened for a first game; a replay
        /// opens it with 2.
        /// </summary>
        public const int DOUBLE_OR_NOTHING_MODE = 1;

        /// <summary>
        /// Values of C.manageFriendScreenMode: from the profile the list removes friends, from the
        /// table it invites them.
        /// </summary>
        public const int MANAGE_FRND_FROM_PROFILE_SCREEN = 0;
        public const int MANAGE_FRND_FROM_TABLE = 1;

        #region Splash Screen
        public static SplashScreenInfo Splash
        {
            // Built with no arguments, so the splash screen takes nothing from the game state.
            get { return new SplashScreenInfo();}
        }
        #endregion

        #region Signup Screen
        public static SignUpInfo SignUp
        {
            get{ return new SignUpInfo();}
        }
        #endregion

        #region Launch Screen
        public static DalreTro.UI.LaunchScreen.LaunchScreenInfo LaunchScreenInfo(bool isFBLoggedin)
        {
            // The Facebook login flag is passed through unchanged; the caller decides it, not the
            // singletons.
            return new DalreTro.UI.LaunchScreen.LaunchScreenInfo(isFBLoggedin);
        }
        #endregion

        #region Main Screen
        public static DalreTro.UI.MainScreen.MainScreenInfo MainScreen
        {
            get
            {
                // Reuses MiniUserProfile for the header. The last argument is false when gameMode
                // is 3 and true for every other mode. PokerHud uses the same test, but the stakes
                // screens pass the opposite sense.
                return new DalreTro.UI.MainScreen.MainScreenInfo(MiniUserProfile, UserInfo.Instance.playerInfo.bankRoll, CasinoData.Instance.gameMode == 3 ? false : true);
            }
        }
        #endregion

        #region Profile Data
        public static UserProfileInfo UserProfile
        {
            get
            {
                
                // Reads the local player's record from UserInfo at call time, so a profile shown
                // before a bankroll change keeps the old numbers until this property is read
                // again.
                PlayerInfo pInfo = UserInfo.Instance.playerInfo;
                // The bankroll is cast to long, which drops any fractional part; a bankroll of
                // 1234.9 is shown as 1234.
                return new UserProfileInfo(pInfo.image, pInfo.playerName, pInfo.levelName, (long)(UserInfo.Instance.playerInfo.bankRoll));
            }
        }
        #endregion

        #region Minimised Profile Data
        public static MiniProfileInfo MiniUserProfile
        {
            get
            {
                PlayerInfo pInfo = UserInfo.Instance.playerInfo;
                // The XP bar ceiling comes from UserInfo.GetMaxXp for the player's current level,
                // so the current XP and its maximum always refer to the same level.
                return new MiniProfileInfo(pInfo.image, pInfo.playerName, pInfo.levelName, pInfo.xps, UserInfo.Instance.GetMaxXp(pInfo.level),pInfo.level);
            }
        }
        #endregion

        #region Store Info
        public static StoreManager.StoreInfo StoreScreen
        {
            get
            {
                PlayerInfo pInfo = UserInfo.Instance.playerInfo;
                CasinoData cData = CasinoData.Instance;
                // Offer availability, offer list and both offer times come from
                // CasinoData.iapOffersInfo. Note the constructor's order: endTime is passed before
                // startTime.
                return new StoreManager.StoreInfo(MiniUserProfile, pInfo.bankRoll,cData.iapOffersInfo.isOfferAvailable,cData.iapOffersInfo.iapOffers,cData.iapOffersInfo.endTime,cData.iapOffersInfo.startTime);
            }
        }

        public static StoreManager.StoreInfoUpdate StoreScreenUpdate()
        {
            // Unlike StoreScreen, this carries only the current bankroll, with no profile or offer
            // data.
            return new StoreManager.StoreInfoUpdate(UserInfo.Instance.playerInfo.bankRoll);
        }
        #endregion

        #region LeaderBoard
        public static LeaderboardInfo LBScreen
        {
            get
            {
                // The leaderboard header is the same UserProfile snapshot, including the
                // long-truncated bankroll.
                return new LeaderboardInfo(UserProfile);
            }
        }
        #endregion

        #region GuestName
        public static GuestNameInfo GuestName
        {
            get
            {
                return new GuestNameInfo();
            }
        }
        #endregion

        #region Poker hud

        public static HudInfo PokerHud
        {
            get
            {
                // The flag is false when gameMode is 3 and true otherwise, matching MainScreen.
                return new HudInfo(CasinoData.Instance.gameMode == 3 ? false : true);
            }
        }
        #endregion

        #region Stakes Screen
        public static StakesScreenInfo PokerStakesInfo
        {
            get{
                // The stake list is rebuilt from ServerData on every read. The third argument is
                // true only in gameMode 3, which is the opposite sense from MainScreen and
                // PokerHud. The last argument is an empty string; BouncePokerStakesInfo is
                // identical except for that tag.
                return new StakesScreenInfo(UserInfo.Instance.playerInfo.bankRoll,
                    getStakesList(),CasinoData.Instance.gameMode == 3 , UserInfo.Instance.playerInfo.level, string.Empty);
            }
        }

        public static StakesScreenInfo BouncePokerStakesInfo
        {
            get{
                // Same data as PokerStakesInfo; only the trailing tag "bounce_poker" differs.
                return new StakesScreenInfo(UserInfo.Instance.playerInfo.bankRoll,
                    getStakesList(),CasinoData.Instance.gameMode == 3 , UserInfo.Instance.playerInfo.level, "bounce_poker");
            }
        }

        /// <summary>
        /// Converts every stake in ServerData.stakes into a ChipsStakes, in server order. An empty
        /// server list gives an empty list, never null.
        /// </summary>
        private static IList<ChipsStakes> getStakesList()
        {
            IList<ChipsStakes> stakesList = new List<ChipsStakes>();
            ServerData sData = ServerData.Instance;
            foreach (Stake stake in sData.stakes)
            {
                // Both blinds are cast to long, dropping any fraction.
                long sb = (long)(stake.sB);
                long bb = (long)(stake.bB);
                // Buy-in limits come from the big blind times the server's multiples. For example,
                // with bB 100, minBBMultiple 20 and maxBBMultiple 100, the limits are 2000 and
                // 10000. The product is computed before the cast, so only the final value is
                // truncated.
                long minBuyIn = (long)(stake.bB * sData.minBBMultiple);
                long maxBuyIn = (long)(stake.bB * sData.maxBBMultiple);
                ChipsStakes chipsStakes = new ChipsStakes(sb, bb, minBuyIn, maxBuyIn);
                stakesList.Add(chipsStakes);
            }
            return stakesList;
        }

        /// <summary>
        /// Same derivation as getStakesList, both the blinds and the bB-based buy-in limits, but it
        /// produces PrivateTableChipsStakes for the private table stakes screen.
        /// </summary>
        private static IList<PrivateTableChipsStakes> getPrivateTableStakesList()
        {
            IList<PrivateTableChipsStakes> stakesList = new List<PrivateTableChipsStakes>();
            ServerData sData = ServerData.Instance;
            foreach (Stake stake in sData.stakes)
            {
                long sb = (long)(stake.sB);
                long bb = (long)(stake.bB);
                long minBuyIn = (long)(stake.bB * sData.minBBMultiple);
                long maxBuyIn = (long)(stake.bB * sData.maxBBMultiple);
                PrivateTableChipsStakes chipsStakes = new PrivateTableChipsStakes(sb, bb, minBuyIn, maxBuyIn);
                stakesList.Add(chipsStakes);
            }
            return stakesList;
        }

        #endregion

        #region Player Action
        /// <summary>
        /// Packs the player's last action name and amount into a PlayerAction for the seat display.
        /// The final argument is always false here.
        /// </summary>
        public static ProfileInfo MyProfileInfo(PlayerInfo pInfo)
        {
            PlayerAction pAction = new PlayerAction(pInfo.action, pInfo.actionMoney);
            return new ProfileInfo(pInfo.image, pInfo.seatIndex, pInfo.playerName, pInfo.playingMoney, pAction, false);
        }

        /// <summary>
        /// Decides what happens when the local player's turn arrives. If a preselected move is set
        /// and the server currently allows it, the move is sent at once and no buttons are built.
        /// Otherwise the full set of allowed actions is turned into buttons. In every other case,
        /// such as another player's seat or no time left, the returned info carries a null action
        /// array.
        /// </summary>
        public static PlayerActionInfo MyActionInfo(PlayerInfo pInfo)
        {
            PlayerAction[] actionArray = null;
            UserInfo uInfo = UserInfo.Instance;
            // pInfo must be the very object held in UserInfo.playerInfo; this is a reference
            // comparison, so an equal copy of the local player does not count. The timeLeft > 0
            // test keeps an expired turn from triggering either branch.
            if ( (pInfo.timeLeft > 0) && (pInfo == uInfo.playerInfo) )
            {
                // The preselection counts as absent when it is empty, or when none of its
                // candidate actions is in the current allowed-actions dictionary. For example, a
                // preselected "check" when only call, raise and fold are allowed falls back to
                // showing buttons.
                bool isNotRequired = string.IsNullOrEmpty(uInfo.preSelectedAction);
                // On an empty or unrecognised preselection this returns null.
                // IsPossibleActionContainspreSelectedAction treats null as "not possible", so the
                // null never reaches the lookup in the else branch.
                string[] preSelectedAction = GetPreSelectedActionForServer;
                isNotRequired = isNotRequired || (!IsPossibleActionContainspreSelectedAction(preSelectedAction));
                if (isNotRequired)
                {
                    actionArray = getActionArray(pInfo);
                }
                else
                {
                    // Picks the first candidate, in the order GetPreSelectedActionForServer lists
                    // them, that the server currently allows. The IsPossible check above
                    // guarantees a non-empty match, so the dictionary lookup below cannot miss.
                    string containsActionString = GetPossibleActionContainspreSelectedAction(preSelectedAction);
                    // The amount the server offered for that action is narrowed from double to
                    // float before it goes into the request.
                    float actionSpecificValue = (float)uInfo.playerInfo.actions[containsActionString];
                    string request = JsonTags.GetActionRequest(containsActionString, actionSpecificValue).ToString();
                    // The request's string form is turned into bytes and sent through GameClient;
                    // only after that is the preselection cleared, so it fires for this turn and
                    // no later one.
                    GameClient.Instance.SendUpdatePeers(C.GetUtf8Bytes(request));
                    uInfo.preSelectedAction = string.Empty;
                }
            }
			// actionArray stays null whenever the automatic move was sent or it is not the local
			// player's live turn; consumers must handle a null array.
			return new PlayerActionInfo(actionArray, pInfo.seatIndex, pInfo.timeLeft , pInfo.isTurnOnceAgain);
        }

        /// <summary>
        /// Returns true as soon as any entry of selectedActions is a key of the local player's
        /// allowed actions. A null array or no match returns false; an empty array also returns
        /// false.
        /// </summary>
        public static bool IsPossibleActionContainspreSelectedAction(string[] selectedActions)
        {
            if (selectedActions != null)
            {
                int count = selectedActions.Length;
                IDictionary<string, double> possibleActions = UserInfo.Instance.playerInfo.actions;
                for (int i = 0; i < count; ++i)
                {
                    if (possibleActions.ContainsKey(selectedActions[i]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Counterpart of the check above that returns the matching entry itself, scanning in array
        /// order. It returns string.Empty when nothing matches. Unlike the check, it reads
        /// selectedActions.Length directly, so it must not be given null.
        /// </summary>
        public static string GetPossibleActionContainspreSelectedAction(string[] selectedActions)
        {
            int count = selectedActions.Length;
            IDictionary<string, double> possibleActions = UserInfo.Instance.playerInfo.actions;
            for (int i = 0; i < count; ++i)
            {
                if (possibleActions.ContainsKey(selectedActions[i]))
                {
                    return selectedActions[i];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Expands UserInfo.preSelectedAction into the list of server action names it may stand
        /// for. The order matters, because GetPossibleActionContainspreSelectedAction takes the
        /// first allowed one.
        /// </summary>
        public static string[] GetPreSelectedActionForServer
        {
            get
            {
                string action = UserInfo.Instance.preSelectedAction;
                string[] actionTemp = null;
                switch (action)
                {
                    case "call":
                    case "check":
                    case "fold":
                    case "all_in":
                    case "raise":
                    case "bet":
                        // A single concrete action maps to itself.
                        actionTemp = new string[]{ action };
                        break;

                    // "checkAndFold" means check when checking is allowed, and fold otherwise.
                    // check is listed first, so with both allowed the player checks.
                    case "checkAndFold":
                        actionTemp = new string[]{"check", "fold"};
                        return actionTemp;

                    // "call_any" accepts whichever continuing action is offered, trying check,
                    // call, bet, raise and all_in in that order. For example, with {call, raise,
                    // fold} allowed it resolves to "call"; with only {all_in, fold} it resolves to
                    // "all_in".
                    case "call_any":
                        actionTemp = new string[]{"check", "call",
                        "bet",    "raise",
                        "all_in"};
                        break;
                }
                // Any other value, including an empty or null preselection, matches no case and
                // leaves the result null.
                return actionTemp;
            }
        }

        public static ShowPreEmptiveMovesInfo GetPreemptiveButtonInfo(PlayerInfo pInfo)
        {
            
            // The pre-emptive buttons list the names of every action the player is allowed,
            // without amounts.
            return new ShowPreEmptiveMovesInfo(getPreemptiveActionArray(pInfo));
        }

        public static HidePreEmptiveMovesInfo GetHidePreemptiveButtonInfo
        {
            get
            {
                // Built with no arguments, pairing with GetPreemptiveButtonInfo to take those
                // buttons down.
                return new HidePreEmptiveMovesInfo();
            }
        }

        /// <summary>
        /// Builds one PlayerAction per allowed action. Each carries the offered amount, the chips
        /// left after taking it, and the table small blind from RefreshTableInfo. The array is
        /// sized from the key count, so it is filled exactly, in the dictionary's enumeration
        /// order.
        /// </summary>
        private static PlayerAction[] getActionArray(PlayerInfo pInfo)
        {
            double sb = RefreshTableInfo.Instance.tableStake.sB;
            
            PlayerAction[] action = new PlayerAction[pInfo.actions.Keys.Count];          
            int index = 0;
            foreach (string actionName in pInfo.actions.Keys)
            {
                CDebug.Sysouts.Log("get action array : "+actionName);
                double actionMoney = pInfo.actions[actionName];
                // The remaining stack is worked out as playingMoney minus the action amount. For
                // example, 5000 chips facing a call of 200 leave 4800; nothing here clamps it at
                // zero.
                double bankRollAfterMove = pInfo.playingMoney - actionMoney;
                action[index++] = new PlayerAction(actionName, actionMoney, bankRollAfterMove, sb);
            }
            return action;
        }

        /// <summary>
        /// Copies the allowed action names into an array in dictionary enumeration order, the same
        /// order getActionArray uses.
        /// </summary>
        private static string[] getPreemptiveActionArray(PlayerInfo pInfo)
        {
            string[] action = new string[pInfo.actions.Keys.Count];
            int index = 0;
            
            foreach (string actionName in pInfo.actions.Keys)
            {
                action[index++] = actionName;
            }
            return action;
        }
        #endregion

        #region Chat
        public static ChatMSGInfo ChatInfo(PlayerInfo pInfo)
        {
            // The sender is labelled "Me" when the message's playerId equals the local player's;
            // every other sender is shown by their playerName.
            ChatMSGInfo info = new ChatMSGInfo(((UserInfo.Instance.playerInfo.playerId == pInfo.playerId) ? "Me" : pInfo.playerName), pInfo.chatMsg, pInfo.seatIndex);
            return info;
        }
        #endregion

        #region Cards
        public static CardInfo ShowCard(int seatIndex, int cardIndex, Sprite cardSprite)
        {
            return new CardInfo(seatIndex, cardIndex, cardSprite);
        }
        #endregion

        #region Dealer
        public static DealerMessageInfo DealerWinMsg
        {
            get
            {
                RefreshTableInfo rInfo = RefreshTableInfo.Instance;
                // Carries RefreshTableInfo.winHandName as read at call time, so it must be read
                // after the table data for the finished hand arrives.
                return new DealerMessageInfo(rInfo.winHandName);
            }
        }
        #endregion

        #region Connection
        public static ConnectionErrorInfo AlertInternet(string buttonType, UnityEngine.Events.UnityAction action = null, bool isOnline = false)
        {
            // Both the callback and isOnline are optional; without them the dialog gets a null
            // action and false.
            return new ConnectionErrorInfo(buttonType, action, isOnline);
        }

        public static ConnectingInternetInfo AlertServerConnection
        {
            get{
                return new ConnectingInternetInfo();
            }
        }

        public static DalreTro.UI.AlertDialogInfo AlertLoadingData(string id)
        {
            string title = "Please Wait";
            string message = "Loading Data";
            // A non-interactable dialog with fixed title and message, using
            // CasinoData.dialogDelayTime. The id is passed through, so the caller can match it
            // later. AlertSyncServer below differs only in its message.
            return new DalreTro.UI.AlertDialogInfo(id, message, title, DialogType.NonInteractable, CasinoData.Instance.dialogDelayTime);
        }

        public static DalreTro.UI.AlertDialogInfo AlertSyncServer(string id)
        {
            string title = "Please Wait";
            string message = "Syncing With Server";
            return new DalreTro.UI.AlertDialogInfo(id, message, title, DialogType.NonInteractable, CasinoData.Instance.dialogDelayTime);
        }
        #endregion

        #region Game Level information
        public static DalreTro.UI.TableInfo PotAmount(double potAmount)
        {
            // Wraps only the pot amount; no other table state is included.
            return new DalreTro.UI.TableInfo(potAmount);
        }

        #endregion

        #region drop_down ui
        public static DalreTro.UI.DropDown.DropDownInfo DropDown(string title, string message)
        {
            // Both strings go to the drop-down unchanged.
            return new DalreTro.UI.DropDown.DropDownInfo(title, message);
        }
        #endregion

        #region Free_Spin
        public static FreeSpinInfo ShowFreeSpin
        {
            get
            {
                // Only the bankroll is taken from the player; the rest comes from the reward spin
                // configuration and game mode.
                PlayerInfo pInfo = UserInfo.Instance.playerInfo;
                // Copies each rewardAmount from RewardSpin.rewardSpinInfos, one slot per entry in
                // the same order, so the wheel's segments follow the configured order.
                int[] rewardArray = new int[RewardSpin.rewardSpinInfos.Length];
                for(int i = 0; i < RewardSpin.rewardSpinInfos.Length; i ++)
                {
                    rewardArray[i] = RewardSpin.rewardSpinInfos[i].rewardAmount;
                }
                // The third argument is 2 minus C.getVideosWatchedForFreeSpin; with 1 video
                // watched it is 1, and with 0 it is 2. The last flag comes from C.TwoDaysPassed
                // only in gameMode 1 and is false in every other mode.
                return new FreeSpinInfo(pInfo.bankRoll, rewardArray,2 - C.getVideosWatchedForFreeSpin,CasinoData.Instance.gameMode == 1 ? C.TwoDaysPassed : false);
            }
        }

        public static FreeSpinInfo HideFreeSpin
        {
            get
            {
                // Built with no arguments, as the counterpart of ShowFreeSpin.
                return new FreeSpinInfo();
            }
        }
        #endregion

        #region LevelUp
        public static LevelUpController.LevelUpUpdateSpinCountInfo UpdateLevelUpScreen(int spinsAvail, long timeAvailable)
        {
            // Both values are passed through as given by the caller.
            return new LevelUpController.LevelUpUpdateSpinCountInfo(spinsAvail,timeAvailable);
        }
        #endregion

        #region profile_comparison
        /// <summary>
        /// Builds a two-entry comparison for the profile dialog. Index 1 always holds the local
        /// player; index 0 holds the player at HudManager.seatIndex, read from jRoot. The local
        /// entry's name is taken from pInfo, and its last two arguments are an empty id and 0.
        /// </summary>
        public static DalreTro.UI.UserProfileComparisonDialogInfo OtherPlayerInfo(com.zalrenix.server.simplejson.JSONNode jRoot)
        {
            PlayerInfo pInfo = UserInfo.Instance.playerInfo;
            // The array has exactly two slots, and both are filled on every path before it is
            // passed on.
            ComparablePlayerProfileInfo[] profile = new ComparablePlayerProfileInfo[2];

            int totalsHandsPlayed = pInfo.total_hands_won + pInfo.total_hands_lost;
            // Average winnings and win ratio fall back to 0 when no hands were played, which
            // avoids a division by zero.
            double avgWinningChips = totalsHandsPlayed == 0 ? 0 : pInfo.totalWinningChips / totalsHandsPlayed;
            // The cast to float before dividing keeps the ratio fractional. For example, 30 wins
            // and 70 losses give 30 / 100 = 0.3, where integer division would give 0.
            float handWinRatio = totalsHandsPlayed == 0 ? 0 : (float)pInfo.total_hands_won / totalsHandsPlayed;

            profile[1] = new ComparablePlayerProfileInfo(pInfo.playerName, pInfo.bestHandWin, pInfo.bankRoll,
            pInfo.max_chips_won, avgWinningChips, pInfo.maxTableSB, pInfo.maxTableBB, pInfo.level, pInfo.total_hands_won,
            totalsHandsPlayed, pInfo.totalSnGWins, pInfo.totalBlackTieWins, pInfo.totalMillionaireWins, pInfo.totalBillionaireWins, handWinRatio, pInfo.image, pInfo.milestonesIDs, string.Empty,0);
            
            // When seatIndex is 0, both slots hold the local player and jRoot is never read.
            if(HudManager.seatIndex == 0)
            {
                profile[0] = profile[1];
                return new UserProfileComparisonDialogInfo(HudManager.seatIndex, profile);
            }
            
            // The other player's totals are recomputed the same way from the JSON fields. The same
            // zero-hands guard yields 0 for a player with no recorded hands.
            totalsHandsPlayed = jRoot["total_hands_won"].AsInt + jRoot["total_hands_lost"].AsInt;
            avgWinningChips = totalsHandsPlayed == 0 ? 0 : jRoot["total_winning_chips"].AsDouble / totalsHandsPlayed;
            handWinRatio = totalsHandsPlayed == 0 ? 0 : (float)jRoot["total_hands_won"].AsInt / totalsHandsPlayed;

            // Only max_table_bb is read. Its small blind is derived below as half of it: 200 gives
            // 100, and 0 stays 0.
            double maxSB = jRoot["max_table_bb"].AsDouble;
            // A blank Sprite is the fallback. It is replaced only when PlayerProfile.profileImgs
            // already has an entry for this seat.
            Sprite image = new Sprite();
            if(PlayerProfile.profileImgs.ContainsKey(HudManager.seatIndex))// downloded image sprite is stored in playerProfile manager..
            {
                image = PlayerProfile.profileImgs[HudManager.seatIndex];
            }
            int isFriend = 0;
            string fbid = (string)jRoot["fb_id"];
            // The friend flag is read only in gameMode 1, and only when the JSON carries a
            // non-empty fb_id; in every other case it stays 0.
            if(CasinoData.Instance.gameMode == 1){
                if(!string.IsNullOrEmpty(fbid))
                {
                    isFriend = jRoot["is_friends"].AsInt;
                }
            }

            profile[0] = new ComparablePlayerProfileInfo((string)jRoot["name"], jRoot["best_hand_win"].AsInt, jRoot["bankroll"].AsDouble,
            jRoot["max_chips_won"].AsDouble, avgWinningChips , maxSB == 0 ? 0 : maxSB/2, maxSB, jRoot["level"].AsInt, jRoot["total_hands_won"].AsInt,
            totalsHandsPlayed, jRoot["sng_wins"].AsInt, jRoot["blacktie_table_win"].AsInt, jRoot["millionaire_table_win"].AsInt, jRoot["billionaire_table_win"].AsInt, handWinRatio, image, C.GetAchievementCompleted (jRoot),fbid,isFriend);
            
            try
            {
            return new UserProfileComparisonDialogInfo(HudManager.seatIndex, profile);
            }
            catch( Exception e){
                CDebug.Error(e.Message);
                return new UserProfileComparisonDialogInfo(HudManager.seatIndex, profile);
            }
        }
        #endregion

        #region Complete_UserProfile

        /// <summary>
        /// Assembles the full profile screen: identity and XP, hand statistics, milestones, the
        /// Facebook login state, and whether a logout option is offered.
        /// </summary>
        public static CompleteUserProfileInfo CompletePlayerProfileInfo()
        {
            PlayerInfo pInfo = UserInfo.Instance.playerInfo;
            PlayerInformation information = new PlayerInformation(pInfo.image, pInfo.playerName, pInfo.levelName, pInfo.level, pInfo.xps, UserInfo.Instance.GetMaxXp(pInfo.level), pInfo.bankRoll);
            
            // Total hands are won plus lost, and are used for both the count and the percentage.
            int totHands = pInfo.total_hands_lost + pInfo.total_hands_won;
            float winPercent = 0;


            // The percentage is computed only when there are wins. For example, 25 won out of 200
            // gives 12.5; no wins leaves 0, which also avoids dividing by zero hands.
            if(pInfo.total_hands_won != 0){
                winPercent = pInfo.total_hands_won * 100f / totHands ;
            }


            PlayerStats pStats = new PlayerStats(totHands , pInfo.total_hands_won , winPercent , pInfo.max_chips_won, pInfo.totalWinningChips , pInfo.totalDoNPlayed, pInfo.totalSnGPlayed, pInfo.totalSnGWins);
            PlayerMileStones mileStones = new PlayerMileStones(pInfo.milestonesIDs);
            // Logout is hidden in exactly one case: gameMode 3 with a registered auth type of
            // "fb". Every other combination shows it.
            bool shouldShowLogout = (CasinoData.Instance.gameMode == 3) ? (UserInfo.Instance.registeredAuthType == "fb" ? false : true) : true;

            return new CompleteUserProfileInfo(information,pStats,mileStones, FbUtil.Instance.IsLoggedIn,shouldShowLogout);
        }
        
        public static CompleteUserProfileInfo CloseCompletePlayerProfileInfo
        {
            get
            {
                // Built with no arguments, pairing with CompletePlayerProfileInfo to close the
                // screen.
                return new CompleteUserProfileInfo();
            }
        }
        #endregion

        #region Avatar_Edit

        public static EditAvatarScreenInformation EditAvatarOutfitInfo(bool isPurchase)
        {
            // avatarInfo.typeIndex is used directly as an index into
            // AvatarArticles.avatarCharacters, so it must lie within that array. The same
            // character's dress, skin, and the two hair-or-accessory lists are passed alongside
            // the player's current outfit info.
            int index = UserInfo.Instance.playerInfo.avatarInfo.typeIndex;
            AvatarCharacter aCharacter = AvatarArticles.Instance.avatarCharacters[index];
            return new EditAvatarScreenInformation(UserInfo.Instance.playerInfo.avatarInfo.info,
                        UserInfo.Instance.playerInfo.bankRoll,
                        UserInfo.Instance.playerInfo.avatarInfo.typeIndex,isPurchase,
                        aCharacter.avatarDress,aCharacter.avatarSkin,aCharacter.avatarCapOrHairLong,aCharacter.avatarGlassOrHairShort);
            
        }
        #endregion

        #region Settings
        public static SettingsInfo SettingsInfoShow
        {
            get
            {
                CDebug.Sysouts.Log("is logged in : "+FbUtil.Instance.IsLoggedIn);
                // Reads the login state and the three toggles from their current values each time
                // it is read; SettingsInfoClose below is the argument-free counterpart.
                return new SettingsInfo(FbUtil.Instance.IsLoggedIn,C.isSound,C.isMusic,C.isViberate);
            }
        }

        public static SettingsInfo SettingsInfoClose
        {
            get
            {
                return new SettingsInfo();
            }
        }
        #endregion

        #region LeaderBoard_New
        public static NewLeaderboardInfo LeaderBoardInfo(string typeOfLeaderBoard)
        {
            // The tab contents come from GetRankTableInfo, so an unknown leaderboard type yields
            // an empty board rather than null.
            return new NewLeaderboardInfo(GetRankTableInfo(typeOfLeaderBoard));
        }
        public static NewLeaderboardInfo CloseGlobalLeaderBoardInfo
        {
            get
            {
                return new NewLeaderboardInfo();
            }
        }
        #endregion

        #region RejoinScreen

        /// <summary>
        /// Selects the leaderboard list by the exact text "on click weekly leader board" or "on
        /// click global leader board". Any other text, or a null list in ServerData, gives an empty
        /// array.
        /// </summary>
        private static TabInfo[] GetRankTableInfo(string typeOfLeaderBoard)
        {
            List<LeaderBoardData> lbList = null;
            ServerData sData = ServerData.Instance;
            switch (typeOfLeaderBoard)
            {
                case "on click weekly leader board":
                    lbList = sData.weeklyLeaderBoardList;
                    break;
                case "on click global leader board":
                    lbList = sData.globalLeaderBoardList;
                    break;
            }

            if (lbList != null)
            {
                int count = lbList.Count;
                TabInfo[] tabInfo = new TabInfo[count];
                // Looked up on every call. A GameObject named "image_fetcher" with a FetchImages
                // component must exist in the scene; otherwise GameObject.Find returns null and
                // the GetComponent call throws.
                FetchImages imageFetcher = GameObject.Find("image_fetcher").GetComponent<FetchImages>();
                for (int i = 0; i < count; ++i)
                {
                    LeaderBoardData lbItem = lbList[i];
                    // Each row's picture is requested through FetchImages by fbId and its image
                    // URL. Name, level name and bankroll are copied as they are, in the list's
                    // order.
                    tabInfo[i] = new TabInfo(imageFetcher.FetchImage(lbItem.fbId, C.GetImageURL(lbItem.fbId)), lbItem.fbId, lbItem.playerName, lbItem.levelName, lbItem.bankRoll);
                }
                return tabInfo;
            }
            else
            {
                return (new TabInfo[] {});
            }
        }

        public static RejoinScreenInfo GetRejoinDialogInfo(int remainingTime)
        {
            PlayerInfo pInfo = UserInfo.Instance.playerInfo;
            // The stake shown is C.selectedMinStake alongside the player's picture and bankroll;
            // the remaining time is passed through from the caller.
            return new RejoinScreenInfo(pInfo.image, C.selectedMinStake , pInfo.bankRoll , remainingTime);
        }

        public static RejoinScreenVisibilityInfo GetRejoinDialogVisibiltyInfo(bool isVisible)
        {
            return new RejoinScreenVisibilityInfo(isVisible);
        }
        #endregion

        #region UserState
            public static PlayerStateInfo GetUserStateInfo
            {
                get
                {
                    // Carries only the player's isActive flag as read at call time.
                    return new PlayerStateInfo(UserInfo.Instance.playerInfo.isActive);
                }
                
            }
        #endregion

        #region ClearProfile

        public static ClearProfileInfo GetClearProfileInfo(int seatIndex)
        {
            return new ClearProfileInfo(seatIndex);
        }
        #endregion

        #region achievement

        public static AchievementInfo GetAllAchievementAndCollectableInfo
        {
            get
            {
                PlayerInfo pInfo = UserInfo.Instance.playerInfo;
                // Passes the milestone IDs, descriptions and names together with collectable IDs;
                // the three milestone arrays are expected to line up by index.
                return new AchievementInfo(pInfo.milestonesIDs, pInfo.milestonesDescription, pInfo.milestonesNames, pInfo.collectablesIDs);
            }
        }
        #endregion

        #region ShowPurchaseSuccessDialog

        public static StoreManager.PurchaseSuccessInfo IABPurchaseSuccessInfo(int value)
        {
            PlayerInfo pInfo = UserInfo.Instance.playerInfo;
            // The purchased value from the caller is paired with the bankroll as it stands now, so
            // this should be read after the bankroll has been credited.
            return new StoreManager.PurchaseSuccessInfo(value, pInfo.bankRoll);
        }

        #endregion
        
        #region watch_add_dialog

        public static WatchVedioDialogInfo ADDialogInfo(bool isUpdate)
        {
            // The offered reward is fixed at 1000 in gameMode 3 and is UserInfo.adRewardAmount in
            // every other mode.
            return new WatchVedioDialogInfo(CasinoData.Instance.gameMode == 3 ? 1000 : UserInfo.Instance.adRewardAmount, UserInfo.Instance.playerInfo.bankRoll, isUpdate);
        }
        #endregion

        #region insufficient_chips_popup

        public static InsufficientChipsInfo GetInsufficientChipsInfo
        {
            get
            {
                return new InsufficientChipsInfo();
            }
        }
        #endregion

        #region FB_login_bonus

        public static FacebookLoginBonusInfo GetFBBonusDialogInfo
        {
            get
            {
                return new FacebookLoginBonusInfo();
            }
        }
        #endregion

        #region get_image

        public static DisplayPicInfo GetDisplayPicInfo(PlayerInfo pInfo)
        {
            // The picture is identified by fbID and seat, with the URL built from the player
            // record.
            return new DisplayPicInfo(pInfo.fbID, pInfo.seatIndex, C.GetImageURL(pInfo));
        }
        #endregion

        #region SoundToggledInfo

        public static SoundToggleInfo GetSoundToggleInfo
        {
            get
            {
                // Mirrors the three toggles that SettingsInfoShow sends, without the login state.
                return new SoundToggleInfo(C.isSound, C.isMusic, C.isViberate);
            }
        }
        #endregion

        #region ConnectWithFBInfo

        public static ConnectWithFacebookInfo GetConnectWithFBInfo(bool temp)
        {
            return new ConnectWithFacebookInfo(temp);
        }
        #endregion
        
        #region SetAvatarScreen
        public static SelectAvatarInfo SelectAvatarScreenInfo
        {
            get
            {
                return new SelectAvatarInfo();
            }
        }
        #endregion

        #region WelcomeBackDialogInfo
        /// <summary>
        /// Both parameters are optional, defaulting to the free wheel spin type and a default
        /// Article. The reward amount is always UserInfo.adRewardAmount regardless of game type.
        /// </summary>
        public static WelcomeBackInfo GetWelcomeBackDialogInfo(GAME_TYPE gameType = GAME_TYPE.Free_Wheel_Spin , Article article = default(Article))
        {
            PlayerInfo pInfo = UserInfo.Instance.playerInfo;
            return new WelcomeBackInfo(pInfo.image , pInfo.playerName , pInfo.level , pInfo.bankRoll , gameType , UserInfo.Instance.adRewardAmount , article);
        }
        #endregion
        
        #region UserKickedInfo

        public static UserKickedInfo GetUserKickedDialogInfo(USER_KICKED_POPUP_TYPE type)
        {
            return new UserKickedInfo(type);
        }
        #endregion
                
        #region InviteFriendsInfo

        public static InviteFriendsInfo GetFBInviteDialoginfo 
        {
            get
            {
                return new InviteFriendsInfo();
            }
        }
        #endregion
        
        #region LoadingScreenInfo
        public static LoadingScreenInfo CircularLoadingScreenInfo
        {
            get
            {
                return new LoadingScreenInfo();
            }
        }
        #endregion

        #region OfflinePlayerInfo
        public static OfflinePlayerInfo BotImageHUDUpdateInfo(PlayerInfo pInfo)
        {
            
            // The flag is true only for avatar type index 0.
            return new OfflinePlayerInfo(pInfo.seatIndex, pInfo.avatarInfo.typeIndex == 0);
        }
        #endregion

        #region tell_us_more_about_your_gaming_exp_dialog

        public static UserExperianceInfo GetReviewUsinfo
        {
            get{
                return new UserExperianceInfo();
            }
        }
        #endregion

        #region rejoin_ui_set
        public static RejoinInsufficientChipsInfo GetRejoinKickedDialogInfo
        {
            get
            {
                return new RejoinInsufficientChipsInfo();
            }
        }
        #endregion

        #region no_videos_pop_up
        public static VideosNotAvailInfo GetVideosExhaustedInfo
        {
            get
            {
                // Reading this property has a side effect: it first hides the watch-ad dialog, by
                // handing UIManager an ADDialogInfo built with false, and only then returns the
                // info for the no-videos popup.
                UIManager.Instance.hideUI(ADDialogInfo(false));
                    return new VideosNotAvailInfo();
            }
        }
        #endregion

        #region DoubleOrNothingInfo
        public static DoubleOrNothingPopupInfo getDoubleOrNothingBetSelectionDialogInfo(int buttonClicked)
        {
            DoubleOrNothingBets doNBets = ServerData.Instance.doubleOrNothingBets;          

            // Offers the server's bet list and the three payout multiples in color, suit,
            // exact-card order. buttonClicked is passed through, and the last argument is a fixed
            // 6.
            return new DoubleOrNothingPopupInfo(UserInfo.Instance.playerInfo.bankRoll, doNBets.bets, doNBets.colorMultiple, doNBets.suitMultiple, doNBets.exactCardMultiple, buttonClicked, 6);
        }
        public static DoubleOrNothingWinningMultiplesInfo getDoubleOrNothingHUDInfo
        {
            get
            {
                DoubleOrNothingBets doNBets = ServerData.Instance.doubleOrNothingBets;
                // The HUD receives the same multiples in reverse order, exact-card, suit, then
                // color, so the two constructors must not be given a shared argument list.
                return new DoubleOrNothingWinningMultiplesInfo(doNBets.exactCardMultiple, doNBets.suitMultiple, doNBets.colorMultiple);
            }
        }

        public static DoubleOrNothingWinningInfo GetDoubleOrNothingWinInfo(double amount, bool isWon, int winningType, float time)
        {
            return new DoubleOrNothingWinningInfo(amount, isWon, winningType, time);
        }

        public static DoubleOrNothingBtnsInfo GetDoNCardSelectionInfo(PlayerInfo pinfo)
        {
            // The remaining turn time is cast to int, so any fractional part is dropped.
            return new DoubleOrNothingBtnsInfo(pinfo.image, (int)pinfo.timeLeft);
        }
        #endregion

        public static DressUPDialogInfo getDressUpDialoginfo
        {
            get{
                return new DressUPDialogInfo();
            }
        }


        #region server_update_ui

        public static UpdateGameInfo GetUpdateDialogInfo(bool isCloseEnable)
        {
            return new UpdateGameInfo(isCloseEnable);
        }
        #endregion

        #region after_game_chat_info.

        public static AfterGameChatInfo GetAfterGameChatInfo(string[] chats){
            return new AfterGameChatInfo(chats);
        }

        #endregion

        #region NewHandStarted

        public static NewHandStartedInfo GetNewHandStartedInfo{
            get{
                return new NewHandStartedInfo();
            }
        }
        
        #endregion

        #region HandHistory_MSG 

        public static HandHistoryInfo GetHandHistoryInfo(string msg){
            return new HandHistoryInfo(msg);
        }

        #endregion
        
        
        #region SNGRankDialog

        public static SitNGoRankInfo GetSnGResultDialogInfo(int rank, double amount)
        {
            
            return new SitNGoRankInfo(rank, amount);
        }

        #endregion
        
        #region WaitingForPlayerDialog

        public static ShowWaitingScreenInfo GetWaitingForPlayersScreenInfo(bool show)
        {
            return new ShowWaitingScreenInfo(show);
        }
        #endregion
        
        #region SNGBuyinSelect

        public static SitNGoBuyInInfo GetSnGBuyinSelectionDialogInfo
        {
            get
            {

                ServerData sData = ServerData.Instance;
                // Passes the bankroll, fixed values 4 and 10, and the server's SnG bet list; the
                // private-table version below uses the same arguments.
                return new SitNGoBuyInInfo(UserInfo.Instance.playerInfo.bankRoll, 4, sData.sngBets, 10);
            }
        }
        #endregion
        
        #region DoubleOrNothingBet

        public static DoubleOrNothingBetAmountInfo getDoNBetInfo
        {
            get
            {
                // Carries UserInfo.doubleOrNothingBet as currently stored.
                return new DoubleOrNothingBetAmountInfo(UserInfo.Instance.doubleOrNothingBet);
            }
        }
        #endregion
        #region SNGNewHandStarted

        public static SitNGoNewHandStartedInfo getSnGStakeChangeInfo
        {
            get
            {
                RefreshTableInfo rInfo = RefreshTableInfo.Instance;
                // The current table blinds are cast to long, dropping any fraction, so the SnG
                // stake-change notice shows whole chips.
                return new SitNGoNewHandStartedInfo((long)(rInfo.tableStake.sB), (long)(rInfo.tableStake.bB));
            }
        }

        #endregion

        #region UpdateServerPopup
        public static updateServerInfo GetUpdateServerDialogInfo(PopupType type = PopupType.loading, bool isOkBtnVisible = false , bool isPopupClosable = false)
        {
            // Every argument is optional; without them the popup uses PopupType.loading with the
            // OK button hidden and the popup not closable.
            return new updateServerInfo(type, isOkBtnVisible, isPopupClosable);
        }
        #endregion

        #region MBBuyInDialog

        public static MBBuyInInfo GetSnGMillionBillionBuyinDialog (MB_POPUP_TYPE dialogType)
        {
            // The popup type comes from the caller; only the bankroll is read from the state.
            return new MBBuyInInfo(dialogType, UserInfo.Instance.playerInfo.bankRoll);
        }

        #endregion

        #region MBBuyInBankrollUpdate

        public static MBBuyInBankrollUpdateInfo GetSnGMillionBillionBuyinBuyinDialogInfo
        {
            get
            {
                return new MBBuyInBankrollUpdateInfo(UserInfo.Instance.playerInfo.bankRoll);
            }
        }
        #endregion
        
        #region blacktie

        public static BlackTieEventPopupInfo GetBlackTieBuyinDialog
        {
            get
            {
                // The second argument is six times SnGData.SnGBlackTieBuyIn, so a buy-in of 1000
                // gives 6000. Alongside it go the plain buy-in, whether the player already has the
                // black dress, the avatar type, the dress articles and the dress discount.
                return new BlackTieEventPopupInfo(UserInfo.Instance.playerInfo.bankRoll, SnGData.SnGBlackTieBuyIn*6, SnGData.SnGBlackTieBuyIn, C.isHavingBlackDress, UserInfo.Instance.playerInfo.avatarInfo.typeIndex,C.getArticlesOfBlackDress, SnGData.SnGBlackTieBlackDressDiscount);
            }
        }
        #endregion
        
        #region HandStrength
        public static HandStrengthInfo GetHandStrengthInfo
        {
            get
            {
                // Carries the player's handStrength value as currently stored.
                return new HandStrengthInfo(UserInfo.Instance.playerInfo.handStrength);
            }
        }
        #endregion

        #region HandStrengthMeterDialogInfo

        public static HandStrengthMeterDialogInfo GetHandStrengthDialogInfo(string requestType, bool isPlayButtonActive)
        {
            return new HandStrengthMeterDialogInfo(requestType, isPlayButtonActive);
        }
        #endregion

        #region HandStrengthMeterPurchaseSuccessFullDialogInfo

        public static HandStrengthMeterPurchaseSuccessfullInfo GetHandStrengthMeterPurchaseSuccessfullInfo
        {
            get
            {
                return new HandStrengthMeterPurchaseSuccessfullInfo();
            }
        }
        #endregion
        
        #region BlackTiePurchaseSuccessFullDialogInfo

        public static BlackTiePurchaseSuccessfullInfo GetBlackTiePurchaseSuccessfullInfo
        {
            get
            {
                return new BlackTiePurchaseSuccessfullInfo();
            }
        }
        #endregion
        

        #region HandStrengthToggle

        public static HandStrengthToggleInfo GetHandStrengthToggleInfo(bool status)
        {
            return new HandStrengthToggleInfo(status);
        }
        #endregion

        #region HandStrengthPurchase

        public static HandStrengthPurchaseInfo GetHSMPurchaseInfo
        {
            get
            {
                // The purchased state is true only when HSMStatus equals 1; any other value reads
                // as not purchased.
                return new HandStrengthPurchaseInfo(UserInfo.Instance.playerInfo.HSMStatus == 1 ? true : false);
            }
        }
        #endregion

        #region LevelUpPopup

        public static LevelUpPopupInfo GetLevelUpDialogInfo(bool show)
        {
            // With show true, the popup gets the new level plus the old and new XP and XP maxima
            // saved in UserInfo.levelupInfo. With show false it gets an argument-free instance,
            // and levelupInfo is not read.
            if (show)
            {
                UserInfo.LevelUpInfo luInfo = UserInfo.Instance.levelupInfo;
                return new LevelUpPopupInfo(UserInfo.Instance.playerInfo.level, luInfo.oldXps, luInfo.oldMaxXp, luInfo.newXP, luInfo.newMaxXP);
            }
            return new LevelUpPopupInfo();
        }
        #endregion

        #region AchievmentDropDown
        public static AchievmentDropDownInfo GetAchievmentDropDownInfo(string key, int count)
        {
            return new AchievmentDropDownInfo(key, count);
        }
        #endregion

        #region InsufficientBankrollPopup

        public static InsufficientBankrollTipDealerInfo GetTipDealerDropDownInfo
        {
            get
            {
                return new InsufficientBankrollTipDealerInfo();
            }
        }
        #endregion

        #region TipDealerSuccessfull

        public static TipDealerSuccessfullInfo GetTipDealerSuccessfulInfo
        {
            get
            {
                return new TipDealerSuccessfullInfo();
            }
        }
        #endregion
        
        #region WatchVideoSuccessfullHSM
        public static HandStrengthMeterWatchVideoSuccessfullInfo GetHandStrengthMeterWatchVideoSuccessfullInfo
        {
            get
            {
                return new HandStrengthMeterWatchVideoSuccessfullInfo();
            }
        }
        #endregion

        #region NewFeaturesDownload
        public static NewFeaturesDownloadInfo GetNewFeaturesDownloadInfo(int count, int assetIndex)
        {
            // Both the count and the asset index come from the caller.
            return new NewFeaturesDownloadInfo(count, assetIndex);
        }

        public static NewFeaturesDownloadProgressInfo GetNewFeaturesDownloadProgressInfo(float progress)
        {
            return new NewFeaturesDownloadProgressInfo(progress);
        }
        
        #endregion
        
        #region TimeOver
        public static TimeOverPopupInfo GetTimeOverPopupInfo
        {
            get
            {
                return new TimeOverPopupInfo();
            }
        }
        #endregion

        #region FB_INVITE

        public static DalreTro.UI.NotificationInfo GetFBInviteShowInfo
        {
            get
            {
                // Walks the Facebook private-table invitations in list order; the array is sized
                // to the list's Count, so each invitation fills exactly one tab.
                List<PrivateTableInvitationInfo.FBPrivateTableInviteInfo>.Enumerator e = PrivateTableInvitationInfo.Instance.fBInvitations.GetEnumerator();
                NotificationTabInfo[] notificationTabs = new NotificationTabInfo[PrivateTableInvitationInfo.Instance.fBInvitations.Count];

                int i = 0;
                while (e.MoveNext())
                {
                    PrivateTableInvitationInfo.FBPrivateTableInviteInfo t = e.Current;
                    // Each tab has the notification id, the invitee's name, an image URL fetched
                    // from FbUtil with fixed size arguments 215 and 222, and the date and time as
                    // text.
                    notificationTabs[i] = new NotificationTabInfo(t.notificationID, t.inviteeName, FbUtil.Instance.GetImageURL(t.inviteeFBID, 215, 222), t.dateTime.ToString());
                    ++i;
                }
                
                return new DalreTro.UI.NotificationInfo(notificationTabs);
            }

        }

        public static DalreTro.UI.NotificationInfo GetFBInviteHideInfo
        {
            get
            {
                // Passing an empty tab array, rather than calling a no-argument constructor, is
                // how the invitation panel is given nothing to show.
                return new DalreTro.UI.NotificationInfo(new NotificationTabInfo[] { });
            }
        }

        #endregion
        
        #region Main_Screen_Notification

        public static DalreTro.UI.MainScreen.MainScreenNotificationInfo GetMainScreenNotificationInfo(int count)
        {
            return new DalreTro.UI.MainScreen.MainScreenNotificationInfo(count);
        }
        #endregion
        
        #region Room_State_Popup_UI

        public static RoomStateDropDownInfo GetRoomStateDropDownInfo(ROOM_STATUS roomStatus){
            return new RoomStateDropDownInfo(roomStatus);
        }

        public static PrivateTablePopupRoomStateDropDownInfo GetRoomStateDropDownInfoForJoiningRoomWithID(ROOM_STATUS roomStatus)
        {
            return new PrivateTablePopupRoomStateDropDownInfo(roomStatus);
        }
        #endregion

        #region ModeSelect_Screen

        public static PrivateTableSelectModeInfo GetPrivateTableSelectModeInfo
        {
            get
            {
                return new PrivateTableSelectModeInfo();
            }
        }
        #endregion

        #region StakesSelection

        public static PrivateTableStakesScreenInfo PrivateTablePokerStakesInfo
        {
            get{
                // Uses the private-table stake list built by getPrivateTableStakesList. As with
                // PokerStakesInfo, the mode flag is true only in gameMode 3, and no tag argument
                // is passed.
                return new PrivateTableStakesScreenInfo(UserInfo.Instance.playerInfo.bankRoll,
                    getPrivateTableStakesList(),CasinoData.Instance.gameMode == 3 , UserInfo.Instance.playerInfo.level);
            }
        }
        #endregion

        #region BuyInselection

        public static PrivateTableBuyInInfo PrivateTableBuyInInfo(NotificationType type)
        {
            PlayerInfo pInfo = UserInfo.Instance.playerInfo;
            long sb = (long)(PrivateTableInvitationInfo.Instance.privateTableProperties.stakes.sB);
            long bb = (long)(PrivateTableInvitationInfo.Instance.privateTableProperties.stakes.bB);
            // Here the minimum buy-in is the small blind times minBBMultiple, while the maximum is
            // the big blind times maxBBMultiple. For example, with sB 50, bB 100 and multiples 20
            // and 100, this gives 1000 and 10000. The blinds come from the invitation's private
            // table properties, not from ServerData.stakes.
            long minBuyIn = sb * ServerData.Instance.minBBMultiple;
            long maxBuyIn = bb * ServerData.Instance.maxBBMultiple;
            ChipsStakes chipsStakes = new ChipsStakes(sb, bb, minBuyIn, maxBuyIn);

            return new PrivateTableBuyInInfo(pInfo.bankRoll, chipsStakes, CasinoData.Instance.gameMode == 3, pInfo.level, type);
        }
        #endregion

        #region MainScreen

        public static PrivateTablePopupInfo GetPrivateTableMainScreenInfo
        {
            get
            {
                return new PrivateTablePopupInfo(UserInfo.Instance.playerInfo.bankRoll);
            }
        }

        #endregion
        #region ShareRoomID

        public static CreatePrivateTablePopupInfo GetPVTTableShareRoomIDDialogInfo(CREATE_PRIVATE_TABLE_POPUP_TYPE type)
        {
            return new CreatePrivateTablePopupInfo(UserInfo.Instance.playerInfo.bankRoll, RefreshTableInfo.Instance.tableId, type);
        }
        #endregion
        
        #region PVTStartTime
        public static PrivateTableShowStartButtonInfo GetPrivateTableShowStartButtonInfo
        {
            get
            {
                // The start button gets 120 when the game type is exactly "pvt_table_holdem" and
                // 300 for any other type, together with the current table id.
                return new PrivateTableShowStartButtonInfo((UserInfo.Instance.gameType == "pvt_table_holdem") ? 120 : 300, RefreshTableInfo.Instance.tableId);
            }
        }
        #endregion
        
        #region PVTRemoveStartTimer

        public static PrivateTableHideStartButtonInfo GetPrivateTableHideStartButtonInfo
        {
            get
            {
                return new PrivateTableHideStartButtonInfo();
            }
        }
        #endregion

        #region PVTSNGBuyInDialog

        public static PrivateTableSitNGoBuyInInfo GetPrivateTableSitNGoBuyInInfo
        {
            get{

                ServerData sData = ServerData.Instance;
                // Same arguments as GetSnGBuyinSelectionDialogInfo: the bankroll, 4, the server
                // SnG bets, and 10.
                return new PrivateTableSitNGoBuyInInfo(UserInfo.Instance.playerInfo.bankRoll, 4, sData.sngBets, 10);
            }
        }
        
        #endregion
        
        #region PVTInsufficientChipsInfo

        public static PrivateTableInsufficientChipsInfo GetPrivateTableInsufficientChipsInfo
        {
            get
            {
                UserInfo uInfo = UserInfo.Instance;
                // Compares nothing itself; it hands the bankroll and the private table's sngAmount
                // to the dialog.
                return new PrivateTableInsufficientChipsInfo(uInfo.playerInfo.bankRoll, PrivateTableInvitationInfo.Instance.privateTableProperties.sngAmount);
            }
        }
        #endregion

        #region PVTSNGRank

        public static PrivateTableSitNGoRankInfo GetPrivateTableSitNGoRankInfo(int rank, bool canShowSpectatorMode, double amount = 0)
        {
            // amount defaults to 0. Note that the constructor takes rank, amount and
            // canShowSpectatorMode in that order, which differs from this method's parameter
            // order.
            return new PrivateTableSitNGoRankInfo( rank, amount, canShowSpectatorMode);
        }
        #endregion

        #region HUDInviteFreindBtn
        public static HUDInviteFrndBtnInfo GetHUDInviteFrndBtnInfo(int seatIndex, bool isPlayerJoin)
        {
            return new HUDInviteFrndBtnInfo(seatIndex, isPlayerJoin);
        }
        #endregion
        
        #region PVTSNGSeatRemovedPopupInfo
        public static SNGConfirmationPopupInfo GetPVTSNGConfirmationPopupInfo
        {
            get
            {
                return new SNGConfirmationPopupInfo();
            }
        }
        #endregion

        #region ManageFriendsScreen

        /// <summary>
        /// The friend list and button choice are passed through unchanged from the caller.
        /// </summary>
        public static PrivateTableInviteFrndsInfo GetManageFriendsDialog(FriendInfo[] friendInfo, BTN_TO_SHOW btnToShow)
        {
            return new PrivateTableInviteFrndsInfo(friendInfo, btnToShow);
        }
        #endregion

        #region AddAsFrenemy

        public static AddFriendBtnStateChangeInfo GetAddFriendBtnStateChangeInfo
        {
            get
            {
                return new AddFriendBtnStateChangeInfo();
            }
        }

        public static AddedAsFrenemyDropDownInfo GetAddedAsFrenemyDropDownInfo(string addedBy)
        {
            return new AddedAsFrenemyDropDownInfo(addedBy);
        }

        public static RemoveSelectedFrndsInfo GetRemoveSelectedFrndsInfo
        {
            get
            {
                return new RemoveSelectedFrndsInfo();
            }
        }

        #endregion
        
        #region CloseManageFriends

        public static PrivateTableInviteFrndsCloseInfo GetManageFriendCloseInfo
        {
            get
            {
                return new PrivateTableInviteFrndsCloseInfo();
            }
        }
        #endregion
        
        #region pvt_ingame_notification

        public static PVTInGameNotificationInfo GetPVTInGameNotificationInfo(InGameNotificationMessageType messageType)
        {
            PrivateTableInvitationInfo pInfo = PrivateTableInvitationInfo.Instance;

            long sb = (long)(pInfo.privateTableProperties.stakes.sB);
            long bb = (long)(pInfo.privateTableProperties.stakes.bB);
            long minBuyIn = sb * ServerData.Instance.minBBMultiple;
            long maxBuyIn = bb * ServerData.Instance.maxBBMultiple;
            ChipsStakes chipsStakes = new ChipsStakes(sb, bb, minBuyIn, maxBuyIn);

            // The stake summary is derived exactly as in PrivateTableBuyInInfo. It is combined
            // with the invitee's picture (the same fixed 215 and 222 size arguments), the
            // invitee's name, the room name, the SnG amount, and the message type.
            return new PVTInGameNotificationInfo(FbUtil.Instance.GetImageURL(pInfo.privateTableProperties.inviteeFbID, 215, 222), pInfo.privateTableProperties.inviteeName, pInfo.privateTableProperties.roomName, chipsStakes, pInfo.privateTableProperties.sngAmount, messageType);
        }
        #endregion
        
        #region free_spin_reward_dialog_update

        public static FreeSpinRewardDialogUpdateInfo UpdateFreeSpinRewardDialog
        {
            get{
                return new FreeSpinRewardDialogUpdateInfo();
            }
        }
        #endregion

        #region IAP_offer_popup

        public static IAPOfferDialogInfo GetIAPOfferDialogInfo
        {
            get
            {
                PlayerInfo pInfo = UserInfo.Instance.playerInfo;
                // Takes the picture, name, level and bankroll from the local player at the moment
                // the offer popup is opened.
                return new IAPOfferDialogInfo(pInfo.image, pInfo.playerName, pInfo.level, pInfo.bankRoll);
            }
        }
        #endregion
    }

}

/*
 * Builds the JSON messages and room dictionaries the client sends to its game server, using the
 * string constants above as keys and type values. Most builders create a fresh SimpleJSON
 * JSONClass, set request_type from a constant and add fields read at call time from the UserInfo,
 * CasinoData, PokerData and PrivateTableInvitationInfo singletons and from C.selectedMinStake. The
 * room helpers return Dictionary<string, object> values instead, split into properties (name,
 * blinds, seat count) and per-player data (id, buy-in, avatar, auto flags). Nothing here sends a
 * message. Because state is read when a builder runs, callers must update player id, buy-in, bets,
 * tip or e-mail first.
 */
namespace com.zalrenix.dalretro.util
{
    using com.zalrenix.dalretro.casino;
    using com.zalrenix.dalretro.data;
    using com.zalrenix.dalretro.privateTable;
    using com.zalrenix.server.simplejson;
    using com.zalrenix.server.util;
    using Facebook.Unity;
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Every member is a const or static, so no instance is needed. Constants are compile-time
    /// values that C# copies into any code compiled against them, so a changed value only takes
    /// effect there once that code is rebuilt.
    /// </summary>
    public class JsonTags
    {
        // Generic tags used to communicate info
        public const string DEFAULT = "default";
        /// <summary>
        /// These strings serve both as JSON keys and as request_type values; GetGameServerRequest,
        /// for example, uses GAME_SERVER as its request_type and HOST and PORT are plain keys.
        /// </summary>
        public const string HOST = "host";
        public const string PORT = "port";
        public const string SERVER_LIST = "server_list";
        public const string MASTER_SERVERS = "master_servers";
        public const string AUTH = "auth";
        public const string AUTH_ID = "auth_id";
        public const string MY_INFO = "my_info";
        public const string OTHER_PLAYER_INFO = "player_info";
        /// <summary>
        /// Holds the same text as PLAYER_ID, so both constants name the same JSON key and cannot
        /// both label cases in one switch, which C# rejects as duplicate case values.
        /// </summary>
        public const string OTHER_PLAYER_ID = "player_id";
        public const string OTHER_PLAYER_DETAILS = "player_details";
        public const string GAME_SERVER = "game_server";
        /// <summary>
        /// Outgoing builders below mark their message kind under this key; GetChatResponse is the
        /// one builder that uses RESPONSE_TYPE instead.
        /// </summary>
        public const string REQUEST_TYPE = "request_type";
        public const string RESPONSE_TYPE = "response_type";
        public const string APP_KEY = "app_key";
        public const string APP_NAME = "app_name";
        public const string PLAYER_ID = "player_id";
        public const string UPDATE_POKER_TYPE = "update_poker_type";
        public const string POKER_TYPE = "poker_type";
        public const string CASH_GAMES = "cash_games";
        public const string CAREER_MODE = "career_mode";
        public const string ALL_CLAIMS = "all_claims";
        public const string CLAIMS = "claims";
        /// <summary>
        /// Shares its text with REWARD_SPIN_AMOUNT, so claim and spin payloads read the same
        /// "reward_amount" key.
        /// </summary>
        public const string CLAIM_REWARD_AMOUNT = "reward_amount";
        public const string CLAIM_ID = "claim_id";
        public const string CLAIM_CODE = "claim_code";
        public const string CLAIM_COUNT = "claim_count";
        public const string CLAIMING = "claiming";
        /// <summary>
        /// GetRewardSpinInfoRequest sends this value unless CasinoData.gameMode is 3, in which case
        /// it sends REWARD_SPIN_INFO.
        /// </summary>
        public const string REWARD_SPIN_INFO_NEW = "spin_rewards_new";
        public const string REWARD_SPIN_INFO = "spin_rewards";
        public const string REWARD_SPIN_CLAIM = "claim_spin_reward";
        /// <summary>
        /// GetRewardSpinClaimRequest always uses this video variant as its request_type, together
        /// with REWARD_SPIN_ID.
        /// </summary>
        public const string REWARD_SPIN_CLAIM_VIDEO = "claim_spin_reward_video";
        public const string REWARD_DETAILS = "reward_details";
        public const string REWARD_SPIN_AMOUNT = "reward_amount";
        public const string REWARD_SPIN_ID = "reward_id";
        /// <summary>
        /// Same text as AVATAR_ARTICLE_DESC, so both read one "desc" key.
        /// </summary>
        public const string REWARD_SPIN_DESC = "desc";
        // Player info
        public const string NAME = "name";
        public const string FB_ID = "fb_id";
        public const string COUNTRY = "country";
        public const string GUEST_ID = "guest_id";
        /// <summary>
        /// Sent in both the auth and game-server requests, filled from UserInfo.selectedAuthType.
        /// </summary>
        public const string AUTH_TYPE = "auth_type";
        public const string PLAYER_NAME = "player_name";
        /// <summary>
        /// GetAuthRequest sets this to a JSON boolean: true when the selected auth type differs
        /// from the registered one.
        /// </summary>
        public const string REGISTRATION = "registration";
        public const string FB_ACCESS_TOKEN = "fb_access_token";
        /// <summary>
        /// Same text as UPDATE_APP_VERSION; GetAuthRequest fills it from CasinoData.version.
        /// </summary>
        public const string APP_VERSION = "app_version";
        public const string CASINO_ZONE = "casino_zone";
        /// <summary>
        /// The success status is the string "0", not a number, so status_code must be compared as
        /// text; GetChatResponse writes this value.
        /// </summary>
        public const string STATUS_SUCCESSFULL = "0";
        public const string STATUS_CODE = "status_code";
        public const string STATUS_MSG = "status_message";
        /// <summary>
        /// GetWhatIsRequest uses this as its request_type and adds a caller-chosen key next to it.
        /// </summary>
        public const string WHAT_IS = "what_is";
        /// <summary>
        /// GetRoomProperties and GetPVTTableProperties write both blinds as strings, with the big
        /// blind at twice the small one.
        /// </summary>
        public const string BIG_BLIND = "big_blind";
        public const string SMALL_BLIND = "small_blind";
        public const string TABLE_STAKES = "table_stakes";
        public const string MIN_BB_MULTIPLE = "min_bb_multiple";
        public const string MAX_BB_MULTIPLE = "max_bb_multiple";
        public const string STAKE_VALUES = "stake_values";

        public const string MILESTONE_CODES = "milestone_codes";
        public const string MILESTONE_NAMES = "milestones_name";
        public const string COLLECTABLE_CODES = "collectable_codes";
        public const string COLLECTABLE_DESCRIPTION = "collectable_description";
        public const string MILESTONES_DESCRIPTION = "milestones_description";
        public const string PLAYING_MONEY = "playing_money";
        public const string XPS = "xps";
        public const string LEVEL = "level";
        public const string LEVEL_NAME = "level_name";
        public const string BADGE = "badge";
        public const string BANKROLL = "bankroll";
        public const string TOTAL_WINNING_CHIPS = "total_winning_chips";
        public const string MILESTONES = "milestones";
        public const string MILESTONES_ACHIEVED = "milestones_achieved";
        public const string COLLECTABLES = "collectables";
        public const string COLLECTABLES_ACHIEVED = "collectables_achieved";
        public const string MAX_CHIPS_WON = "max_chips_won";
        public const string TOTAL_HANDS_WON = "total_hands_won";
        public const string TOTAL_HANDS_LOST = "total_hands_lost";
        public const string FREE_SPIN_AVAIL = "free_spin_count";
        public const string SPIN_CLAIM_TIME = "spin_claim_time";
        public const string FREE_SPIN_TIME_DEDUCTION = "free_spin_time_deduction";
        public const string TOTAL_DoN_PLAYED = "double_or_nothing_played";
        public const string TOTAL_SnG_WINS = "sng_wins";
        public const string TOTAL_SnG_PLAYED = "total_sng_played";
        public const string TOTAL_BILLIONAIRE_TABLE_WINS = "billionaire_table_win";
        public const string TOTAL_BILLIONAIRE_TABLE_PLAYED = "billionaire_table_played";
        public const string TOTAL_MILLIONAIRE_TABLE_WINS = "millionaire_table_win";
        public const string TOTAL_MILLIONAIRE_TABLE_PLAYED = "millionaire_table_played";
        public const string TOTAL_BLACK_TIE_TABLE_WINS = "blacktie_table_win";
        public const string TOTAL_BLACK_TIE_TABLE_PLAYED = "blacktie_table_played";
        public const string MAX_TABLE_BB = "max_table_bb";
        public const string BEST_HAND_WIN = "best_hand_win";
        public const string AMOUNT = "amount";
        // Poker room properties
        public const string MAXUSERS = "maxUsers";
        public const string POKER_ROOM = "poker_room";
        public const string AUTO_BUYIN = "auto_buyin";
        public const string AUTO_TOPIN = "auto_topin";
        public const string CUSTOMREQUEST = "customRequest";
        public const string REFRESH_TABLE = "refresh_table";
        /// <summary>
        /// The chat builder adds the player index wrapped in JSONData, while the tip builder adds
        /// it as text.
        /// </summary>
        public const string PLAYER_INDEX = "player_index";
        public const string SEAT_NAME = "seat_name";
        public const string ROOM_ID = "room_id";
        public const string TABLE_COST = "table_cost";
        public const string TABLE_COLOR = "table_color";
        public const string SEAT_ARRAY = "seat_array";
        public const string TIME_LEFT = "time_left";
        public const string CHIP_ARRAY = "chip_array";
        public const string CARD_ARRAY = "card_array";
        public const string TABLE_POT = "table_pot";
        public const string POT_AMOUNT = "pot_amount";
        public const string GAME_STAGE = "game_stage";
        public const string CURRENT_BET = "current_bet";
        public const string PLAYER_ROLE = "player_role";
        public const string TABLE_STAKE = "table_stake";
        public const string TABLE_DEALER = "table_dealer";
        public const string AVATAR_INDEX = "avatar_index";
        public const string COMMUNITY_CARD_ARRAY = "community_card_array";
        public const string DEALER_INDEX = "dealer_type";
        public const string AGAIN_TURN = "again_turn";
        public const string USER_JOINED = "user_joined";
        public const string ROOM_NAME = "room_name";
        public const string TABLE_NUMBER = "table_number";
        public const string START_GAME = "start_game";
        public const string DEALER_ACTION = "dealer_action";
        /// <summary>
        /// GetActionRequest lowercases the action before storing it here, so "Raise" is sent as
        /// "raise" and matches RAISE.
        /// </summary>
        public const string ACTION = "action";
        public const string HOLE_CARDS = "hole_cards";
        public const string SHOW_COMMUNITY_CARDS = "show_community_cards";
        public const string SHOW_CARDS = "show_cards";
        public const string HAND_RANK = "hand_rank";
        public const string HAND_NAME = "hand_name";
        public const string PLAYER_ACTION = "player_action";
        public const string CALL = "call";
        public const string FOLD = "fold";
        public const string RAISE = "raise";
        public const string BET = "bet";
        public const string ALL_IN = "all_in";
        public const string CHECK = "check";
        /// <summary>
        /// GetActionRequest sends the amount as the text of a double, so 100.0 is sent as "100".
        /// </summary>
        public const string ACTION_MONEY = "action_money";
        /// <summary>
        /// This value is mixed case; passed through GetActionRequest it is sent as "checkandfold",
        /// which no longer equals it.
        /// </summary>
        public const string CHECK_AND_FOLD = "checkAndFold";
        public const string CALL_ANY = "call_any";
        public const string PLAYER_TURN = "player_turn";
        public const string POSSIBLE_ACTION_ARRAY = "possible_action_array";
        public const string BOT_ACTION = "bot_action";
        public const string POSSIBLE_CHAT_ARRAY = "possible_chat_array";
        public const string HAND_STRENGTH = "hand_strength";
        public const string USER_LEFT = "user_left";
        public const string WIN = "win";
        public const string GAME_OVER = "game_over";
        public const string GAME_RESULT = "game_result";
        public const string PAYOUT = "payout";
        public const string KICK_USER = "kick_user";
        public const string MESSAGE = "message";
        public const string TOURNAMENT_OVER = "tournament_over";
        public const string PLAYERS_RANK = "players_rank";
        public const string RANK = "rank";
        // Commonly used
        public const string SET_USER_DATA = "set_user_data";
        /// <summary>
        /// GetRoomData and GetJoiningRoomData nest the avatar object from GetRoomUserData under
        /// this key; SetUserDataRequest uses it for the same avatar fields.
        /// </summary>
        public const string USER_DATA = "user_data";
        public const string AVATAR_INFO = "avatar_info";
        public const string AVATAR_TYPE = "avatar_type";
        public const string GET_USER_DATA = "get_user_data";
        public const string JOIN_ROOM = "join_room";
        public const string READY_TO_PLAY = "ready_to_play";
        public const string HAND_OVER_RESULT = "hand_over_result";
        public const string CHAT_MSG = "chat_msg";
        public const string USER_CHAT = "user_chat";
        public const string LAST_ACTION = "last_action";
        public const string LAST_ACTION_AMOUNT = "last_action_amount";
        public const string LEAVE_ROOM = "leave_room";

        public const string PRODUCTS_CATALOG = "products_catalog";
        public const string PRODUCTS_ID = "products_id";

        public const string AVATAR_AVAIL_ARTICLES = "avatar_available_articles";
        public const string ARTICLE_TYPE_CODE = "article_type_code";
        public const string AVATAR_ARTICLES = "articles";
        public const string AVATAR_ARTICLE_ID = "article_id";
        public const string AVATAR_ARTICLE_MATERIAL = "material";
        public const string AVATAR_ARTICLE_PRICE = "price";
        public const string AVATAR_ARTICLE_ELEMENT = "element";
        public const string AVATAR_ARTICLE_RENDER = "render";
        public const string AVATAR_ARTICLE_DESC = "desc";
        /// <summary>
        /// The owned and purchase request types sit beside the keys their messages carry;
        /// GetAvatarArticlePurchaseRequest puts its id array under AVATAR_ARTICLE_TO_PURCHASE.
        /// </summary>
        public const string AVATAR_ARTICLE_OWNED_REQUEST = "avatar_owned_articles";
        public const string AVATAR_ARTICLE_OWNED = "articles_owned";
        public const string AVATAR_ARTICLE_PURCHASE = "avatar_buy_articles";
        public const string AVATAR_ARTICLE_TO_PURCHASE = "articles_to_buy";
        public const string AVATAR_ARTICLE_ON_DISCOUNT = "article_on_discount";
        /// <summary>
        /// Article type codes are the strings "1" to "6", not ints, so they fit string parameters
        /// such as GetAvatarArticleAvailableRequest's articleNumber without conversion.
        /// </summary>
        public const string AVATAR_ARTICLE_SKIN = "1";
        public const string AVATAR_ARTICLE_DRESS = "2";
        public const string AVATAR_ARTICLE_HAIR_SHORT = "3";
        public const string AVATAR_ARTICLE_HAIR_LONG = "4";
        public const string AVATAR_ARTICLE_CAP = "5";
        public const string AVATAR_ARTICLE_GLASS = "6";

        /// <summary>
        /// GetLeaderBoardRequest takes its request_type from the caller, so either of these two
        /// values can be passed there.
        /// </summary>
        public const string GLOBAL_LEADER_BOARD = "global_ranking";
        public const string WEEKLY_LEADERBOARD = "weekly_winning_chips";

        public const string REJOIN_POP_UP = "rejoin_popup";
        public const string REJOIN_TABLE = "rejoin_table";
        /// <summary>
        /// The constant's name differs from its text; the key on the wire is "wait_time".
        /// </summary>
        public const string REJOIN_REMAINING_TIME = "wait_time";
        public const string REJOIN_IS_KICKED = "is_kicked";

        public const string BOT_IMG_URL = "image_url";

        public const string IS_CREDITED = "is_credited";

        public const string IS_ACTIVE = "is_active";

        //Ad Reward
        public const string AD_REWARD = "ad_reward";
        public const string AD_REWARD_AMOUNT = "ad_reward_amount";
        public const string AD_VENDOR = "ad_vendor";
        public const string REWARD_TYPE = "reward_type";
        public const string AD_VENDOR_PRIORITY = "ad_vendor_priority";
        public const string AD_OFFER = "ad_offer";
        public const string SUIT_OFFER = "suit_offer";
        public const string OFFER_ARTICLE_ID = "offer_article_id";
        public const string ARTICLE_DISCOUNT = "article_discount";

        //IAB
        public const string IAB_VERIFY_TOKEN = "verify_purchase";
        public const string IAB_TOKEN = "purchase_token";
        /// <summary>
        /// Shares "product_id" with IAP_OFFER_PRODUCT_ID, and IAB_OFFER shares "offer" with OFFERS,
        /// so both features read the same keys.
        /// </summary>
        public const string IAB_SKU_ID = "product_id";
        public const string IAB_OFFER = "offer";
        public const string IAB_TOKEN_VALID = "valid";
        

        /// <summary>
        /// GetIABVerifyPurchaseRequest sends the game mode and the local bankroll under these keys,
        /// both as strings.
        /// </summary>
        public const string GAME_MODE = "game_mode";
        public const string OFFLINE_BALANCE = "offline_balance";

        //FB
        public const string FB_REWARD_SIGN_UP = "fb_claim";
        public const string CLAIM_SPIN_REWARD_BY_TIME = "claim_spin_reward_by_time";
        public const string FB_FRIEND_INVITE_REWARDS = "fb_friend_invite_reward";
        public const string FB_FRIEND_INVITE_COUNT = "fb_friend_invite_count";

        //Double or nothing
        public const string DoN_GAME = "double_or_nothing_game";
        public const string DoN_BETS = "double_or_nothing_bets";
        public const string DoN_COLOR_MULTIPLE = "double_or_nothing_color_multiple";
        public const string DoN_SUIT_MULTIPLE = "double_or_nothing_suit_multiple";
        public const string DoN_EXACT_CARD_MULTIPLE = "double_or_nothing_exact_card_multiple";
        public const string DoN_BET = "double_or_nothing_bet";
        public const string DoN_REFRESH_TABLE = "refresh_table_double_or_nothing_game";
        public const string DoN_PLAYER_ACTION = "double_or_nothing_player_action";
        public const string DoN_CARD_GUESSED = "card_guessed";
        public const string DoN_HAND_OVER = "hand_over_result_double_or_nothing";
        public const string IS_GAME_WON = "is_game_won";
        public const string DoN_WIN_BY = "win_by";
        public const string DoN_PLAYER_TURN = "double_or_nothing_player_turn";
        public const string DoN_PLAY_AGAIN = "double_or_nothing_play_again";
        public const string DoN_GUESS_AGAIN = "double_or_nothing_guess_again";

        //Update Inquiries
        public const string UPDATE_ENQUIRY = "update_inquiry";
        public const string UPDATE_IS_AVAILABLE = "is_available";
        public const string UPDATE_BONUS = "update_bonus";
        public const string PLAY_STORE_LINK = "play_store_link";
        /// <summary>
        /// Same text as APP_VERSION, so update inquiries and auth read one "app_version" key.
        /// </summary>
        public const string UPDATE_APP_VERSION = "app_version";
        public const string UPDATE_IS_COMPULSORY = "is_compulsory";

        //Sit and Go
        public const string CLEAR_COMMUNITY_CARDS = "clear_community_cards";
        public const string SnG_GAME = "sit_and_go_game";
        public const string KICK_USER_MSG_SnG = "kick_user_msg_sit_n_go";
        public const string PRIZE_AMOUNT = "prize_amount";
        public const string SnG_PRIZE = "sit_and_go_prize";
        public const string SnG_BETS = "sit_and_go_bets";

        public const string CAN_ENTER = "can_enter";
        public const string CAN_PLAY_POKER = "can_play_poker";
        public const string CAN_PLAY_DoN = "can_play_don";
        public const string CAN_PLAY_SnG = "can_play_sng";
        public const string IS_UNDER_MAINTENANCE = "is_under_maintenance";
        public const string CAN_PLAY_PVT_HOLDEM = "can_play_pvt_holdem";
        public const string CAN_PLAY_PVT_SNG = "can_play_pvt_sng";
        
        public const string SNG_TOURNAMENTS = "sng_tournaments";
        public const string SNG_BLACK_TIE = "sng_black_tie";
        public const string SNG_MILLIONAIRE = "sng_millionaire";
        public const string SNG_BILLIONAIRE = "sng_billionaire";

        public const string HSM_ACTIVATE = "hsm_activate";
        public const string HSM_STATUS = "hsm_status";
        public const string INCREASE_XP_VIA_AD = "increase_xp_via_ad";
        public const string SAVE_PROGRESS = "save_progress";

        public const string TIP_DEALER = "tip_dealer";
        public const string DEALER_TIP = "dealer_tip";
        public const string TIP_ACCEPTED = "tip_accepted";
        /// <summary>
        /// The key strings hold "premptive" exactly as written here, so code matching incoming data
        /// must use these constants, not a respelled literal.
        /// </summary>
        public const string PRE_EMPTIVE_ACTION_ARRAY = "possible_premptive_action_array";
        public const string PRE_EMPTIVE_ACTIONS = "premptive";
        public const string PVT_TABLE_HOLDEM = "pvt_table_holdem";
        public const string PVT_TABLE_SNG = "pvt_table_sng";
        /// <summary>
        /// The private room id uses the bare key "id"; GetJoiningRoomData and both status-check
        /// builders write under it.
        /// </summary>
        public const string PVT_ROOM_ID = "id";
        public const string PVT_ROOM_CHECK_STATUS = "check_pvt_room_status";
        public const string PVT_ROOM_CHECK_STATUS_AGAIN = "again_check_pvt_room_status";
        public const string PVT_ROOM_STATUS = "pvt_room_status";
        public const string PVT_ROOM_START = "pvt_room_start";
        public const string PVT_ROOM_PROPERTIES = "pvt_room_properties";
        public const string PVT_SNG_ASK_SPEC = "pvt_sng_ask_spec";
        public const string ENABLE_SPEC_MODE = "enable_spec_mode";
        public const string PVT_FINAL_RESULT = "pvt_final_result";

        public const string ADD_FRENEMIES = "add_frenemies";
        public const string ADD_FRENEMY_FB_ID = "add_frenemy_fb_id";
        public const string SUCCESSFULLY_ADDED = "successfully_added";
        public const string IS_FRIENDS = "is_friends";
        public const string FRENEMIES_LIST = "frenemies_list";
        public const string REMOVE_FRENEMIES = "remove_frenemies";
        public const string SUCCESSFULLY_REMOVED = "successfully_removed";
        public const string IS_ONLINE = "is_online";
        public const string ADD_FRENEMY_NOTIFICATION = "add_frenemy_notification";
        public const string IS_PLAYING = "is_playing";
        public const string INGAME_PVT_TABLE_REQUEST = "ingame_pvt_table_request";
        /// <summary>
        /// GetInGamePVTTableRequest passes its data argument through under this key unchanged.
        /// </summary>
        public const string DATA = "data";
        /// <summary>
        /// Joins a room id and its game type in an invitation's data; FbUtil splits on it.
        /// </summary>
        public const string TYPE_SPLITTER = ",";
        public const string SENDER_FB_ID = "sender_fb_id";
        public const string LEAVE_ROOM_FOR_PVT = "leave_room_for_pvt";

        public const string REGISTER_FCM_TOKEN = "register_fcm_token";
        public const string FCM_TOKEN = "fcm_token";
        public const string FCM_NOTIFICATION_TYPE = "fcm_notification_type";
        /// <summary>
        /// These two values distinguish notification kinds under FCM_NOTIFICATION_TYPE;
        /// GetRegisterFCMTokenRequest itself sends only the token.
        /// </summary>
        public const string FCM_NOTIFICATION_TYPE_INVITE_PVT = "fcm_notification_type_pvt";
        public const string FCM_NOTIFICATION_TYPE_RE_ENGAGEMENT = "fcm_notification_type_re_engagement";
        public const string FROM = "from";
        public const string FCM_IDS = "fcm_ids";

        public const string REGISTER_EMAIL_ID = "register_email_id";
        public const string USER_EMAIL_ID = "user_email_id";
        public const string CHANGE_TABLE_COLOR = "change_table_color";

        public const string BOUNCE_POKER = "bounce_poker";

        public const string IAP_OFFERS = "iap_offers";
        public const string OFFERS = "offer";
        public const string IAP_OFFER_AVAILABLE = "offer_available";
        public const string IAP_OFFER_END_TIME = "end_time";
        public const string IAP_OFFER_START_TIME = "start_time";
        public const string IAP_OFFER_MULTIPLIER = "multi_x";
        public const string IAP_OFFER_CLAIMED = "claimed";
        public const string IAP_OFFER_PRODUCT_ID = "product_id";

        private static Dictionary<string, int> levels;
        private static Dictionary<string, int> collectablesMap;
        private static Dictionary<string, int> milestonesMap;

        private static Dictionary<string, int> cardMapping;

        /// <summary>
        /// Asks for the current player's info, identified by UserInfo's player id at call time.
        /// </summary>
        public static JSONNode GetMyInfoRequest()
        {
            JSONClass node = new JSONClass();
            node.Add(JsonTags.REQUEST_TYPE, JsonTags.MY_INFO);
            node.Add(JsonTags.PLAYER_ID, UserInfo.Instance.playerInfo.playerId);
            return node;
        }

        /// <summary>
        /// Carries only the new poker type and no player id.
        /// </summary>
        public static JSONNode GetPokerTypeRequest(string pokerType)
        {
            JSONClass node = new JSONClass();
            node.Add(JsonTags.REQUEST_TYPE, JsonTags.UPDATE_POKER_TYPE);
            node.Add(JsonTags.POKER_TYPE, pokerType);
            return node;
        }

        /// <summary>
        /// Builds a betting action for the current player. Lowercasing lets callers pass "Fold" or
        /// "FOLD" and still match FOLD; amount is converted with double.ToString, so 250.0 becomes
        /// "250" and 12.5 becomes "12.5" under a dot-decimal culture.
        /// </summary>
        public static JSONNode GetActionRequest(string action, double amount)
        {
            JSONClass node = new JSONClass();
            node.Add(JsonTags.REQUEST_TYPE, JsonTags.PLAYER_ACTION);
            node.Add(JsonTags.PLAYER_ID, UserInfo.Instance.playerInfo.playerId);
            node.Add(JsonTags.ACTION, action.ToLower());
            node.Add(JsonTags.ACTION_MONEY, amount.ToString());
            return node;
        }

        /// <summary>
        /// A bare message with only its request_type.
        /// </summary>
        public static JSONNode GetReadyToPlayRequest()
        {
            JSONClass node = new JSONClass();
            node.Add(JsonTags.REQUEST_TYPE, JsonTags.READY_TO_PLAY);
            return node;
        }

        /// <summary>
        /// Requests a game server before the room flow: player_id is always an empty string,
        /// app_name takes the CASINO_ZONE constant, and the auth id and type come from UserInfo.
        /// </summary>
        public static JSONNode GetGameServerRequest()
        {
            JSONClass gameServerRequest = new JSONClass();
            gameServerRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.GAME_SERVER);
            gameServerRequest.Add(JsonTags.PLAYER_ID, string.Empty);
            gameServerRequest.Add(JsonTags.APP_NAME, JsonTags.CASINO_ZONE);
            gameServerRequest.Add(JsonTags.AUTH_ID, UserInfo.Instance.authId);
            gameServerRequest.Add(JsonTags.AUTH_TYPE, UserInfo.Instance.selectedAuthType);
            return gameServerRequest;
        }

        /// <summary>
        /// Builds the login message. FB_ID carries UserInfo.authId and GUEST_ID the device id, and
        /// both are always present whatever the auth type.
        /// </summary>
        public static JSONNode GetAuthRequest()
        {
            UserInfo userInfo = UserInfo.Instance;
            JSONClass authRequest = new JSONClass();
            authRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.AUTH);
            authRequest.Add(JsonTags.FB_ID, userInfo.authId);
            authRequest.Add(JsonTags.GUEST_ID, userInfo.deviceUniqueId);
            // Only gameMode 1 reads the Facebook SDK's current access token; any other mode still
            // sends the key, empty, so the server always gets the same key set.
            if (CasinoData.Instance.gameMode == 1)
            {
                authRequest.Add(JsonTags.FB_ACCESS_TOKEN, AccessToken.CurrentAccessToken.TokenString);
            }
            else
            {
                authRequest.Add(JsonTags.FB_ACCESS_TOKEN, string.Empty);
            }
            authRequest.Add(JsonTags.AUTH_TYPE, userInfo.selectedAuthType);
            authRequest.Add(JsonTags.COUNTRY, userInfo.playerInfo.country);
            authRequest.Add(JsonTags.PLAYER_NAME, userInfo.playerInfo.playerName);
            // Registration is flagged when the chosen auth type differs from the stored registered
            // one; with both equal this sends false.
            authRequest.Add(JsonTags.REGISTRATION, new JSONData(userInfo.selectedAuthType != userInfo.registeredAuthType));
            authRequest.Add(JsonTags.APP_VERSION, CasinoData.Instance.version);
            return authRequest;
        }

        /// <summary>
        /// With key BIG_BLIND and the default value, this yields request_type "what_is",
        /// "big_blind": "" and the player id.
        /// </summary>
        public static JSONNode GetWhatIsRequest(string key, string value = "")
        {
            JSONClass whatIsRequest = new JSONClass();
            whatIsRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.WHAT_IS);
            whatIsRequest.Add(key, value);
            // A null or empty player id is sent as an empty string, so the key is always present
            // even before login has set an id.
            whatIsRequest.Add(JsonTags.PLAYER_ID, string.IsNullOrEmpty(UserInfo.Instance.playerInfo.playerId) ? string.Empty : UserInfo.Instance.playerInfo.playerId);
            return whatIsRequest;
        }

        /// <summary>
        /// Sends several keys as a JSON array under one caller-chosen key. An empty collection
        /// gives an empty array, and unlike the single-key overload the player id is passed as
        /// stored without the empty-string check.
        /// </summary>
        public static JSONNode GetWhatIsRequest(string key, ICollection<string> keys)
        {
            JSONArray keyArray = new JSONArray();
            foreach (string k in keys)
            {
                keyArray.Add(k);
            }
            JSONClass whatIsRequest = new JSONClass();
            whatIsRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.WHAT_IS);
            whatIsRequest.Add(key, keyArray.AsArray);
            whatIsRequest.Add(JsonTags.PLAYER_ID, UserInfo.Instance.playerInfo.playerId);
            return whatIsRequest;
        }

        /// <summary>
        /// Properties for a cash-game room. The small blind is the selected minimum stake and the
        /// big blind is that value shifted left by one, so a stake of 50 gives "50" and "100".
        /// </summary>
        public static Dictionary<string, object> GetRoomProperties()
        {
            Dictionary<string, object> roomProperties = new Dictionary<string, object>();
            roomProperties.Add(JsonTags.NAME, JsonTags.CASH_GAMES);
            roomProperties.Add(JsonTags.BIG_BLIND, (C.selectedMinStake << 1).ToString());
            roomProperties.Add(JsonTags.SMALL_BLIND, C.selectedMinStake.ToString());
            // The seat count is added as its own type, not as text, unlike both blinds.
            roomProperties.Add(JsonTags.MAXUSERS, PokerData.Instance.maxPlayerOnTable);
            return roomProperties;
        }

        /// <summary>
        /// Properties for a private table. Hold'em mirrors the cash-game blinds with its own name;
        /// SnG replaces the blinds with the selected buy-in under AMOUNT. Any other gameType, null
        /// included, matches no case and returns an empty dictionary.
        /// </summary>
        public static Dictionary<string, object> GetPVTTableProperties(string gameType)
        {
            Dictionary<string, object> roomProperties = new Dictionary<string, object>();
            switch (gameType)
            {
                case PVT_TABLE_HOLDEM:
                    roomProperties.Add(JsonTags.NAME, PVT_TABLE_HOLDEM);
                    roomProperties.Add(JsonTags.BIG_BLIND, (C.selectedMinStake << 1).ToString());
                    roomProperties.Add(JsonTags.SMALL_BLIND, C.selectedMinStake.ToString());
                    roomProperties.Add(JsonTags.MAXUSERS, PokerData.Instance.maxPlayerOnTable);
                    break;

                case PVT_TABLE_SNG:
                    roomProperties.Add(JsonTags.NAME, PVT_TABLE_SNG);
                    roomProperties.Add(JsonTags.AMOUNT, UserInfo.Instance.selectedBuyIn.ToString());
                    roomProperties.Add(JsonTags.MAXUSERS, PokerData.Instance.maxPlayerOnTable);
                    break;
            }
            return roomProperties;
        }

        /// <summary>
        /// Properties sent when joining, not creating, a private table: just the name for hold'em,
        /// plus the buy-in for SnG, and an empty dictionary for any other type.
        /// </summary>
        public static Dictionary<string, object> GetJoiningPVTTableProperties(string gameType)
        {
            Dictionary<string, object> roomProperties = new Dictionary<string, object>();
            switch (gameType)
            {
                case PVT_TABLE_HOLDEM:
                    roomProperties.Add(JsonTags.NAME, PVT_TABLE_HOLDEM);
                    break;

                case PVT_TABLE_SNG:
                    roomProperties.Add(JsonTags.NAME, PVT_TABLE_SNG);
                    roomProperties.Add(JsonTags.AMOUNT, UserInfo.Instance.selectedBuyIn.ToString());
                    break;
            }
            return roomProperties;
        }

        /// <summary>
        /// The double-or-nothing room is identified by name alone; the bet travels in GetRoomData.
        /// </summary>
        public static Dictionary<string, object> GetDoubleOrNothingRoomProperties()
        {
            Dictionary<string, object> roomProperties = new Dictionary<string, object>();
            roomProperties.Add(JsonTags.NAME, JsonTags.DoN_GAME);
            return roomProperties;
        }

        /// <summary>
        /// GetRoomData groups SnG_GAME and the three SNG_* names in one case, so any of those
        /// passed here has a matching data branch; other names fall to its default branch.
        /// </summary>
        public static Dictionary<string, object> GetSnGRoomProperties(string gameName)
        {
            Dictionary<string, object> roomProperties = new Dictionary<string, object>();
            roomProperties.Add(JsonTags.NAME, gameName);
            roomProperties.Add(JsonTags.MAXUSERS, PokerData.Instance.maxPlayerOnTable);
            return roomProperties;
        }

        /// <summary>
        /// Per-player data for entering a room. player_id is added before the switch, and
        /// Dictionary.Add throws on a repeated key, so no branch may add it again.
        /// </summary>
        public static Dictionary<string, object> GetRoomData(string gameType = null)
        {
            UserInfo ui = UserInfo.Instance;
            Dictionary<string, object> roomData = new Dictionary<string, object>();
            roomData.Add(JsonTags.PLAYER_ID, ui.playerInfo.playerId);
            // A null gameType, the default, matches no case and takes the default branch, so
            // calling with no argument sends the same fields as cash games.
            switch (gameType)
            {
                case JsonTags.CASH_GAMES:
                    roomData.Add(JsonTags.AMOUNT, ui.selectedBuyIn.ToString());
                    roomData.Add(JsonTags.USER_DATA, GetRoomUserData());
                    // Concatenating with string.Empty sends the flag's ToString text rather than a
                    // JSON boolean.
                    roomData.Add(JsonTags.AUTO_BUYIN, ui.isAutoBuyIn + string.Empty);
                    roomData.Add(JsonTags.AUTO_TOPIN, ui.isAutoTopIn + string.Empty);
                    break;

                case JsonTags.DoN_GAME:
                    // The bet is stored as its own type here, whereas the double-or-nothing
                    // request builders send it as text.
                    roomData.Add(JsonTags.DoN_BET, ui.doubleOrNothingBet);
                    break;

                // All four SnG names share one branch: buy-in and avatar data, without the auto
                // buy-in or top-in flags.
                case JsonTags.SnG_GAME:
                case JsonTags.SNG_MILLIONAIRE:
                case JsonTags.SNG_BILLIONAIRE:
                case JsonTags.SNG_BLACK_TIE:
                    roomData.Add(JsonTags.AMOUNT, ui.selectedBuyIn.ToString());
                    roomData.Add(JsonTags.USER_DATA, GetRoomUserData());
                    break;

                // Private hold'em sends the same four fields as the cash-game branch.
                case JsonTags.PVT_TABLE_HOLDEM:
                    roomData.Add(JsonTags.AMOUNT, ui.selectedBuyIn.ToString());
                    roomData.Add(JsonTags.USER_DATA, GetRoomUserData());
                    roomData.Add(JsonTags.AUTO_BUYIN, ui.isAutoBuyIn + string.Empty);
                    roomData.Add(JsonTags.AUTO_TOPIN, ui.isAutoTopIn + string.Empty);
                    break;

                case JsonTags.PVT_TABLE_SNG:
                    roomData.Add(JsonTags.AMOUNT, UserInfo.Instance.selectedBuyIn.ToString());
                    roomData.Add(JsonTags.USER_DATA, GetRoomUserData());
                    break;

                default:
                    roomData.Add(JsonTags.AMOUNT, ui.selectedBuyIn.ToString());
                    roomData.Add(JsonTags.USER_DATA, GetRoomUserData());
                    roomData.Add(JsonTags.AUTO_BUYIN, ui.isAutoBuyIn + string.Empty);
                    roomData.Add(JsonTags.AUTO_TOPIN, ui.isAutoTopIn + string.Empty);
                    break;
            }
            return roomData;
        }

        /// <summary>
        /// Data for joining a private table someone else opened. The room id comes from the stored
        /// invitation, not the player's own roomId. Any other gameType, null included, returns only
        /// player_id.
        /// </summary>
        public static Dictionary<string, object> GetJoiningRoomData(string gameType = null)
        {
            UserInfo ui = UserInfo.Instance;
            Dictionary<string, object> roomData = new Dictionary<string, object>();
            roomData.Add(JsonTags.PLAYER_ID, ui.playerInfo.playerId);
            switch (gameType)
            {
                case JsonTags.PVT_TABLE_HOLDEM:
                    roomData.Add(JsonTags.AMOUNT, ui.selectedBuyIn.ToString());
                    roomData.Add(JsonTags.USER_DATA, GetRoomUserData());
                    roomData.Add(JsonTags.AUTO_BUYIN, ui.isAutoBuyIn + string.Empty);
                    roomData.Add(JsonTags.AUTO_TOPIN, ui.isAutoTopIn + string.Empty);
                    // The invitation must be loaded first, because the room id is read from
                    // PrivateTableInvitationInfo at this point.
                    roomData.Add(JsonTags.PVT_ROOM_ID, PrivateTableInvitationInfo.Instance.privateTableProperties.roomId);
                    break;

                case JsonTags.PVT_TABLE_SNG:
                    roomData.Add(JsonTags.AMOUNT, UserInfo.Instance.selectedBuyIn.ToString());
                    roomData.Add(JsonTags.PVT_ROOM_ID, PrivateTableInvitationInfo.Instance.privateTableProperties.roomId);
                    roomData.Add(JsonTags.USER_DATA, GetRoomUserData());
                    break;
            }
            return roomData;
        }

        /// <summary>
        /// Wraps the same avatar info and type index that GetRoomUserData builds in a set_user_data
        /// request, converted through UtilZalreNix.GetJsonObjectFromDictionary.
        /// </summary>
        public static JSONNode SetUserDataRequest()
        {
            JSONClass userDataRequest = new JSONClass();
            userDataRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.SET_USER_DATA);

            UserInfo userInfo = UserInfo.Instance;

            Dictionary<string, object> userData = new Dictionary<string, object>();
            userData.Add(JsonTags.AVATAR_INFO, userInfo.playerInfo.avatarInfo.info);
            userData.Add(JsonTags.AVATAR_TYPE, userInfo.playerInfo.avatarInfo.typeIndex);
            userDataRequest.Add(JsonTags.USER_DATA, UtilZalreNix.GetJsonObjectFromDictionary(userData));

            return userDataRequest;
        }

        /// <summary>
        /// Returns just the avatar object, with no request_type, for nesting under USER_DATA in the
        /// room data builders.
        /// </summary>
        public static JSONNode GetRoomUserData()
        {
            UserInfo userInfo = UserInfo.Instance;
            Dictionary<string, object> userData = new Dictionary<string, object>();
            userData.Add(JsonTags.AVATAR_INFO, userInfo.playerInfo.avatarInfo.info);
            userData.Add(JsonTags.AVATAR_TYPE, userInfo.playerInfo.avatarInfo.typeIndex);

            return UtilZalreNix.GetJsonObjectFromDictionary(userData);
        }

        /// <summary>
        /// Requests the stored user data for the current player id.
        /// </summary>
        public static JSONNode GetUserData()
        {
            JSONClass getUserDataRequest = new JSONClass();
            getUserDataRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.GET_USER_DATA);
            getUserDataRequest.Add(JsonTags.PLAYER_ID, UserInfo.Instance.playerInfo.playerId);
            return getUserDataRequest;
        }

        /// <summary>
        /// Carries only the request_type; the server side is expected to identify the player.
        /// </summary>
        public static JSONNode GetAllClaimsRequest()
        {
            JSONClass sendClaimsRequest = new JSONClass();
            sendClaimsRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.ALL_CLAIMS);
            return sendClaimsRequest;
        }

        /// <summary>
        /// The only branch chooses between two request_type values: gameMode 3 gets the older
        /// "spin_rewards" value, and every other mode gets the "_new" one.
        /// </summary>
        public static JSONNode GetRewardSpinInfoRequest()
        {
            JSONClass rewardSpinInfoRequest = new JSONClass();
            if (CasinoData.Instance.gameMode == 3)
            {
                rewardSpinInfoRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.REWARD_SPIN_INFO);
            }
            else
            {
                rewardSpinInfoRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.REWARD_SPIN_INFO_NEW);
            }
            return rewardSpinInfoRequest;
        }

        /// <summary>
        /// Always requests the video claim variant; the int id is sent as its decimal text, so 7
        /// becomes "7".
        /// </summary>
        public static JSONNode GetRewardSpinClaimRequest(int rewardID)
        {
            JSONClass rewardSpinClaimRequest = new JSONClass();
            rewardSpinClaimRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.REWARD_SPIN_CLAIM_VIDEO);
            rewardSpinClaimRequest.Add(JsonTags.REWARD_SPIN_ID, rewardID.ToString());
            return rewardSpinClaimRequest;
        }

        /// <summary>
        /// Sends a claim code exactly as given, with no trimming or case change.
        /// </summary>
        public static JSONNode GetClaimingRequest(string code)
        {
            JSONClass claimingRequest = new JSONClass();
            claimingRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.CLAIMING);
            claimingRequest.Add(JsonTags.CLAIM_CODE, code);
            return claimingRequest;
        }

        /// <summary>
        /// Asks for the product catalog for the current player id.
        /// </summary>
        public static JSONNode GetStoreData()
        {
            JSONClass whatIsRequest = new JSONClass();
            whatIsRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.PRODUCTS_CATALOG);
            whatIsRequest.Add(JsonTags.PLAYER_ID, UserInfo.Instance.playerInfo.playerId);
            return whatIsRequest;
        }

        /// <summary>
        /// Shaped like a server response rather than a request: it carries response_type USER_CHAT
        /// and a success status_code. The room name is always cash_games, whatever the actual table
        /// type.
        /// </summary>
        public static JSONNode GetChatResponse(string chatMsg)
        {
            JSONClass chatMsgRequest = new JSONClass();
            chatMsgRequest.Add(JsonTags.CHAT_MSG, chatMsg);
            chatMsgRequest.Add(JsonTags.ROOM_NAME, JsonTags.CASH_GAMES);
            chatMsgRequest.Add(JsonTags.RESPONSE_TYPE, JsonTags.USER_CHAT);
            chatMsgRequest.Add(JsonTags.STATUS_CODE, JsonTags.STATUS_SUCCESSFULL);
            chatMsgRequest.Add(JsonTags.ROOM_ID, UserInfo.Instance.playerInfo.roomId);
            // The index is wrapped in JSONData rather than stringified, unlike the tip request's
            // index.
            chatMsgRequest.Add(JsonTags.PLAYER_INDEX, new JSONData(UserInfo.Instance.playerInfo.playerIndex));
            return chatMsgRequest;
        }

        /// <summary>
        /// The argument is the other player's id; it goes out under the same "player_id" key that
        /// other builders use for the current player.
        /// </summary>
        public static JSONNode GetOtherplayerInfoRequest(string playerInfo)
        {
            JSONClass request = new JSONClass();
            request.Add(JsonTags.REQUEST_TYPE, JsonTags.OTHER_PLAYER_INFO);
            request.Add(JsonTags.PLAYER_ID, playerInfo);
            return request;
        }

        /// <summary>
        /// typeIndex is sent as text, so 2 becomes "2"; articleNumber is passed through, so it can
        /// take the AVATAR_ARTICLE_* codes directly.
        /// </summary>
        public static JSONNode GetAvatarArticleAvailableRequest(string articleNumber, int typeIndex)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.AVATAR_AVAIL_ARTICLES);
            rt.Add(JsonTags.AVATAR_TYPE, typeIndex + string.Empty);
            rt.Add(JsonTags.ARTICLE_TYPE_CODE, articleNumber);
            return rt;
        }

        public static JSONNode GetAvatarArticleOwnedRequest()
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.AVATAR_ARTICLE_OWNED_REQUEST);
            return rt;
        }

        /// <summary>
        /// Builds a purchase of one or more articles: ids go into a JSON array in the order given,
        /// and an empty array yields an empty list. The discount flag is sent as "1" or "0", not as
        /// a boolean.
        /// </summary>
        public static JSONNode GetAvatarArticlePurchaseRequest(string[] articleIDs, bool isArticleOnDiscount)
        {
            JSONArray articleJARR = new JSONArray();
            foreach (string articleID in articleIDs)
            {
                articleJARR.Add(articleID);
            }
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.AVATAR_ARTICLE_PURCHASE);
            rt.Add(JsonTags.AVATAR_ARTICLE_TO_PURCHASE, articleJARR);
            rt.Add(JsonTags.AVATAR_ARTICLE_ON_DISCOUNT, (isArticleOnDiscount ? 1 : 0) + string.Empty);
            return rt;
        }

        /// <summary>
        /// The caller picks the request_type, and nothing else is added.
        /// </summary>
        public static JSONNode GetLeaderBoardRequest(string requestType)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, requestType);
            return rt;
        }

        /// <summary>
        /// Rejoins the room recorded in the player's info; a long amount of 5000 is sent as "5000".
        /// </summary>
        public static JSONNode GetRejoinTableRequest(long amount)
        {
            JSONClass rt = new JSONClass();
            PlayerInfo pi = UserInfo.Instance.playerInfo;
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.REJOIN_TABLE);
            rt.Add(JsonTags.ROOM_ID, pi.roomId);
            rt.Add(JsonTags.AMOUNT, amount + string.Empty);
            rt.Add(JsonTags.PLAYER_ID, pi.playerId);
            return rt;
        }

        /// <summary>
        /// Carries only the request_type, so the server must already know the player's table.
        /// </summary>
        public static JSONNode GetRefreshTableRequest()
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.REFRESH_TABLE);
            return rt;
        }

        /// <summary>
        /// The reward type is sent as the int's text, so 1 becomes "1".
        /// </summary>
        public static JSONNode GetADRewardRequest(int rewardType)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.AD_REWARD);
            rt.Add(JsonTags.REWARD_TYPE, rewardType + string.Empty);
            return rt;
        }

        /// <summary>
        /// Verifies a store purchase token and product id, and also reports the current game mode
        /// and the locally held bankroll as text.
        /// </summary>
        public static JSONNode GetIABVerifyPurchaseRequest(string tokenNo, string skuID)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.IAB_VERIFY_TOKEN);
            rt.Add(JsonTags.IAB_TOKEN, tokenNo);
            rt.Add(JsonTags.IAB_SKU_ID, skuID);
            rt.Add(JsonTags.GAME_MODE, CasinoData.Instance.gameMode + string.Empty);
            rt.Add(JsonTags.OFFLINE_BALANCE, UserInfo.Instance.playerInfo.bankRoll + string.Empty);
            return rt;
        }

        /// <summary>
        /// Asks for the daily spin reward based on time; it has no fields beyond its type.
        /// </summary>
        public static JSONNode GetPingServerToUpdateDailySpin()
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.CLAIM_SPIN_REWARD_BY_TIME);
            return rt;
        }

        /// <summary>
        /// The caller names the key that carries the count; with key "fb_friend_invite_count" and
        /// length 3, the message holds that key with "3".
        /// </summary>
        public static JSONNode GetFBSuccessfulInviteSentRequest(string key, int length)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.FB_FRIEND_INVITE_REWARDS);
            rt.Add(key, length + string.Empty);
            return rt;
        }

        /// <summary>
        /// The guessed card string is passed through unchanged, together with the current player
        /// id.
        /// </summary>
        public static JSONNode GetCardGuessedRequest(string card)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.DoN_PLAYER_ACTION);
            rt.Add(JsonTags.PLAYER_ID, UserInfo.Instance.playerInfo.playerId);
            rt.Add(JsonTags.DoN_CARD_GUESSED, card);
            return rt;
        }

        /// <summary>
        /// Replays double or nothing with UserInfo's current bet, so any new stake must be set
        /// before this call.
        /// </summary>
        public static JSONNode GetDoNplayAgainRequest()
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.DoN_PLAY_AGAIN);
            rt.Add(JsonTags.PLAYER_ID, UserInfo.Instance.playerInfo.playerId);
            rt.Add(JsonTags.DoN_BET, UserInfo.Instance.doubleOrNothingBet + string.Empty);
            return rt;
        }

        /// <summary>
        /// Unlike play-again, this carries the bet but no player id.
        /// </summary>
        public static JSONNode GetDoNGuessAgainRequest()
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.DoN_GUESS_AGAIN);
            rt.Add(JsonTags.DoN_BET, UserInfo.Instance.doubleOrNothingBet + string.Empty);
            return rt;
        }

        /// <summary>
        /// Has no version field; only the request_type goes out.
        /// </summary>
        public static JSONNode GetUpdateInquiryRequest()
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.UPDATE_ENQUIRY);
            return rt;
        }

        /// <summary>
        /// The caller supplies the request_type; no other fields are added.
        /// </summary>
        public static JSONNode GetServerUnderMaintainanceRequest(string requestType)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, requestType);
            return rt;
        }

        /// <summary>
        /// A property rather than a method, but each read builds a new node, so callers never share
        /// or change one instance.
        /// </summary>
        public static JSONNode GetActivateHSMRequest
        {
            get
            {
                JSONClass rt = new JSONClass();
                rt.Add(JsonTags.REQUEST_TYPE, JsonTags.HSM_ACTIVATE);
                return rt;
            }
        }

        /// <summary>
        /// Sends the local bankroll as text, read when the method runs.
        /// </summary>
        public static JSONNode GetSaveDataRequest()
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.SAVE_PROGRESS);
            rt.Add(JsonTags.BANKROLL, UserInfo.Instance.playerInfo.bankRoll + string.Empty);
            return rt;
        }
        /// <summary>
        /// Each read returns a new node with only the request_type.
        /// </summary>
        public static JSONNode GetIncreaseXPRequest
        {
            get
            {
                JSONClass rt = new JSONClass();
                rt.Add(JsonTags.REQUEST_TYPE, JsonTags.INCREASE_XP_VIA_AD);
                return rt;
            }
        }

        /// <summary>
        /// Reads UserInfo.dealerTip at access time, so the tip must be set before this property is
        /// read; the player index is sent as text.
        /// </summary>
        public static JSONNode GetTipDealerRequest
        {
            get
            {
                JSONClass rt = new JSONClass();
                rt.Add(JsonTags.REQUEST_TYPE, JsonTags.TIP_DEALER);
                rt.Add(JsonTags.DEALER_TIP, UserInfo.Instance.dealerTip + string.Empty);
                rt.Add(JsonTags.PLAYER_ID, UserInfo.Instance.playerInfo.playerId);
                rt.Add(JsonTags.PLAYER_INDEX, UserInfo.Instance.playerInfo.playerIndex + string.Empty);
                return rt;
            }
        }

        /// <summary>
        /// Starts the private room; it carries no room id.
        /// </summary>
        public static JSONNode GetStartPVTRequest
        {
            get
            {
                JSONClass rt = new JSONClass();
                rt.Add(JsonTags.REQUEST_TYPE, JsonTags.PVT_ROOM_START);
                return rt;
            }
        }

        /// <summary>
        /// Checks a private room by id under the "id" key; GetAgainVerifyPVTRoomStatusRequest
        /// builds the same shape with a different type.
        /// </summary>
        public static JSONNode GetPVTRoomCheckStatusRequest(string roomID)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.PVT_ROOM_CHECK_STATUS);
            rt.Add(JsonTags.PVT_ROOM_ID, roomID);
            return rt;
        }

        /// <summary>
        /// Switches the current player to spectator mode; a fresh node is built on each read.
        /// </summary>
        public static JSONNode GetEnableSpectatorModeRequest
        {
            get
            {
                JSONClass rt = new JSONClass();
                rt.Add(JsonTags.REQUEST_TYPE, JsonTags.ENABLE_SPEC_MODE);
                rt.Add(JsonTags.PLAYER_ID, UserInfo.Instance.playerInfo.playerId);
                return rt;
            }
        }

        /// <summary>
        /// Here FB_ID carries the sender's own Facebook id, and the friend to add goes under
        /// ADD_FRENEMY_FB_ID.
        /// </summary>
        public static JSONNode GetAddFrenemiesRequest(string id)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.ADD_FRENEMIES);
            rt.Add(JsonTags.FB_ID, UserInfo.Instance.playerInfo.fbID);
            rt.Add(JsonTags.ADD_FRENEMY_FB_ID, id);
            return rt;
        }

        /// <summary>
        /// Each read returns a new list request with no fields beyond its type.
        /// </summary>
        public static JSONNode GetFetchInGameFriendsList
        {
            get
            {
                JSONClass rt = new JSONClass();
                rt.Add(JsonTags.REQUEST_TYPE, JsonTags.FRENEMIES_LIST);
                return rt;
            }
        }

        /// <summary>
        /// The ids to remove are sent as an array under FRENEMIES_LIST, the same key the list
        /// request uses as its type; an empty collection sends an empty array.
        /// </summary>
        public static JSONNode GetRemoveFriendsList(ICollection<string> keys)
        {
            JSONArray keyArray = new JSONArray();
            foreach (string k in keys)
            {
                keyArray.Add(k);
            }
            JSONClass removeFriendsRequest = new JSONClass();
            removeFriendsRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.REMOVE_FRENEMIES);
            removeFriendsRequest.Add(JsonTags.FRENEMIES_LIST, keyArray.AsArray);
            return removeFriendsRequest;
        }

        /// <summary>
        /// A new node is built on each property read.
        /// </summary>
        public static JSONNode GetIsPlayingRequest
        {
            get
            {
                JSONClass rt = new JSONClass();
                rt.Add(JsonTags.REQUEST_TYPE, JsonTags.IS_PLAYING);
                return rt;
            }
        }

        /// <summary>
        /// Sends a private-table invite to several players: unlike GetAddFrenemiesRequest, FB_ID
        /// here holds the array of recipient ids, and SENDER_FB_ID holds the sender's own id. The
        /// invitation string and the player's display name go out unchanged.
        /// </summary>
        public static JSONNode GetInGamePVTTableRequest(ICollection<string> fbIDs, string data)
        {
            JSONArray keyArray = new JSONArray();
            foreach (string id in fbIDs)
            {
                keyArray.Add(id);
            }
            JSONClass removeFriendsRequest = new JSONClass();
            removeFriendsRequest.Add(JsonTags.REQUEST_TYPE, JsonTags.INGAME_PVT_TABLE_REQUEST);
            removeFriendsRequest.Add(JsonTags.FB_ID, keyArray);
            removeFriendsRequest.Add(JsonTags.DATA, data);
            removeFriendsRequest.Add(JsonTags.NAME, UserInfo.Instance.playerInfo.playerName);
            removeFriendsRequest.Add(JsonTags.SENDER_FB_ID, UserInfo.Instance.playerInfo.fbID);
            return removeFriendsRequest;
        }

        /// <summary>
        /// Same fields as GetPVTRoomCheckStatusRequest, but with the "again" request_type so the
        /// two checks can be told apart.
        /// </summary>
        public static JSONNode GetAgainVerifyPVTRoomStatusRequest(string roomID)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.PVT_ROOM_CHECK_STATUS_AGAIN);
            rt.Add(JsonTags.PVT_ROOM_ID, roomID);
            return rt;
        }

        /// <summary>
        /// The token is passed through unchanged; no player id is added.
        /// </summary>
        public static JSONNode GetRegisterFCMTokenRequest(string fcmToken)
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.REGISTER_FCM_TOKEN);
            rt.Add(JsonTags.FCM_TOKEN, fcmToken);
            return rt;
        }

        /// <summary>
        /// Sends UserInfo.eMailId as it stands at call time, so it must be stored before this is
        /// called.
        /// </summary>
        public static JSONNode GetRegisterEmailIDRequest()
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.REGISTER_EMAIL_ID);
            rt.Add(JsonTags.USER_EMAIL_ID, UserInfo.Instance.eMailId);
            return rt;
        }

        /// <summary>
        /// Requests the in-app purchase offers with no further fields.
        /// </summary>
        public static JSONNode GetIAPOffersRequest()
        {
            JSONClass rt = new JSONClass();
            rt.Add(JsonTags.REQUEST_TYPE, JsonTags.IAP_OFFERS);
            return rt;
        }
    }
}

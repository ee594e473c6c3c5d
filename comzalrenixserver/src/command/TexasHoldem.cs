/*
 * Defines the shared vocabulary of a client–server poker game. It holds byte codes for requests,
 * notifications, response results and message kinds. It holds string keys used in message payloads
 * and as database table and column names. It also declares interfaces for listener callbacks,
 * decks, rooms, users and zones. Every member is a constant or an abstract signature, so nothing
 * here keeps state or runs logic; behavior comes from whatever implements or reads these types.
 * Several byte classes cover similar ground with different numbers, for example BAD_REQUEST is 4
 * in ResponseResult but 2 in NetworkConstants, so a code is only meaningful against the class it
 * came from.
 */
using System.Collections.Generic;
using com.zalrenix.server.offline.meerkat;
using System.Security.Cryptography;
using com.zalrenix.server.events;
using com.zalrenix.server.listener;

namespace com.zalrenix.server.command
{
	/// <summary>
	/// Byte codes for notifications about lobby, room, user, chat and game events. The values 1 to
	/// 17 match NotifyTypeCode one for one, both by name and by value.
	/// </summary>
	public static class NotifyType {
		public const byte ROOM_CREATED 						=  1;
		public const byte ROOM_DELETED 						=  2;
		public const byte USER_JOINED_LOBBY 				=  3;
		public const byte USER_LEFT_LOBBY 					=  4;
		public const byte USER_JOINED_ROOM 					=  5;
		public const byte USER_LEFT_ROOM 					=  6;
		public const byte USER_ONLINE 						=  7;
		public const byte USER_OFFLINE 						=  8;
		public const byte CHAT 								=  9;
		/// <summary>
		/// UPDATE_PEERS is 10 here but 13 in RequestType, so the request a client sends and the
		/// notification peers receive carry different codes, and each side must look the code up in
		/// its own class.
		/// </summary>
		public const byte UPDATE_PEERS 						= 10;
		public const byte ROOM_PROPERTY_CHANGE 				= 11;
		public const byte PRIVATE_CHAT 						= 12;
		public const byte MOVE_COMPLETED 					= 13;
		public const byte USER_PAUSED 						= 14;
		public const byte USER_RESUMED 						= 15;
		public const byte GAME_STARTED 						= 16;
		public const byte GAME_STOPPED 						= 17;
		public const byte CLIENT_CUSTOM_MESSAGE				= 10;
	}
	
	/// <summary>
	/// Byte codes naming the request a client sends. Because these are const, their values are
	/// compiled into every assembly that references them, so changing a value means rebuilding all
	/// callers, not just this file.
	/// </summary>
	public static class RequestType {
		/// <summary>
		/// These four codes reuse the values 1 to 4, which AUTH through UNSUBSCRIBE_LOBBY also
		/// take. A single C# switch over this class cannot list both groups as case labels, and the
		/// receiver must know from elsewhere which group a byte belongs to.
		/// </summary>
		public const byte GET_ALL_SERVERS 					=  1;
		public const byte MASTER_AUTH 						=  2;
		public const byte CLIENT_CUSTOM_MESSAGE				=  3;
		public const byte MASTER_SIGNOUT					=  4;
		/// <summary>
		/// AUTH restarts the numbering at 1 and opens a second group that runs upward to 96. The
		/// group has gaps at 26, 32 to 34, 39 to 61 and 72 to 84, so a new constant must pick an
		/// unused value rather than renumber its neighbours.
		/// </summary>
		public const byte AUTH 								=  1;
		public const byte JOIN_LOBBY 						=  2;
		public const byte SUBSCRIBE_LOBBY 					=  3;
		public const byte UNSUBSCRIBE_LOBBY 				=  4;
		public const byte LEAVE_LOBBY 						=  5;
		public const byte CREATE_ROOM 						=  6;
		public const byte JOIN_ROOM 						=  7;
		public const byte SUBSCRIBE_ROOM 					=  8;
		public const byte UNSUBSCRIBE_ROOM 					=  9;
		public const byte LEAVE_ROOM 						= 10;
		public const byte DELETE_ROOM 						= 11;
		public const byte CHAT 								= 12;
		public const byte UPDATE_PEERS 						= 13;
		public const byte SIGNOUT 							= 14;
		public const byte CREATE_ZONE 						= 15;
		public const byte DELETE_ZONE 						= 16;
		public const byte GET_ROOMS 						= 17;
		public const byte GET_USERS 						= 18;
		public const byte GET_USER_INFO 					= 19;
		public const byte GET_ROOM_INFO 					= 20;
		public const byte SET_CUSTOM_ROOM_DATA 				= 21;
		public const byte SET_CUSTOM_USER_DATA 				= 22;
		public const byte GET_LOBBY_INFO 					= 23;
		public const byte JOIN_ROOM_N_USER 					= 24;
		public const byte UPDATE_ROOM_PROPERTY 				= 25;
		public const byte JOIN_ROOM_WITH_PROPERTIES 		= 27;
		public const byte GET_ROOM_WITH_N_USER 				= 28;
		public const byte GET_ROOM_WITH_PROPERTIES 			= 29;
		public const byte PRIVATE_CHAT 						= 30;
		public const byte MOVE 								= 31;
		public const byte LOCK_PROPERTIES 					= 35;
		public const byte UNLOCK_PROPERTIES 				= 36;
		public const byte JOIN_ROOM_IN_RANGE 				= 37;
		public const byte GET_ROOMS_IN_RANGE 				= 38;
		/// <summary>
		/// RPC_REQUEST and KEEP_ALIVE jump to 62 and 63, which shows that these values are fixed
		/// numbers, not positions in the list.
		/// </summary>
		public const byte RPC_REQUEST 						= 62;
		public const byte KEEP_ALIVE 						= 63;
		public const byte ASSOC_PORT_WP7 					= 64;
		public const byte ACK_ASSOC_PORT 					= 65;
		public const byte START_GAME 						= 66;
		public const byte STOP_GAME 						= 67;
		public const byte GET_MOVE_HISTORY 					= 68;
		public const byte ZONE_RPC 							= 69;
		public const byte ROOM_RPC 							= 70;
		public const byte ZONE_REQUEST 						= 71;
		public const byte STOP_THREAD 						= 85;
		/// <summary>
		/// Codes 86 to 96 extend the set with game-mode and private-table requests. Each _WITH_ID
		/// code sits directly after its counterpart without the suffix, for example 91 and 92, then
		/// 93 and 94.
		/// </summary>
		public const byte DOUBLE_OR_NOTHING_GAME			= 86;
		public const byte SIT_N_GO_GAME						= 87;
		public const byte SNG_MILLIONAIRE					= 88;
		public const byte SNG_BILLIONAIRE					= 89;
		public const byte SNG_BLACK_TIE						= 90;
		public const byte PVT_TABLE_HOLDEM					= 91;
		public const byte PVT_TABLE_HOLDEM_WITH_ID			= 92;
		public const byte PVT_TABLE_SNG						= 93;
		public const byte PVT_TABLE_SNG_WITH_ID				= 94;
		public const byte LEAVE_ROOM_FOR_PVT				= 95;
		public const byte JOIN_BOUNCE_ROOM_WITH_PROPERTIES 	= 96;
	}
	
	/// <summary>
	/// Byte tags for transport and master traffic; the value 1 is not assigned in this class.
	/// </summary>
	public static class ReservedType {
		public const byte TCP 						= 0;
		public const byte UDP 						= 2;
		public const byte MASTER					= 3;
	}
	
	/// <summary>
	/// Byte result codes for requests. Declaration order is not numeric order, since RESOURCE_MOVED
	/// (3) precedes RESOURCE_NOT_FOUND (2), so read the values, not the positions. SUCCESS is 0, so
	/// an uninitialised byte, whose default is 0, reads as success.
	/// </summary>
	public static class ResponseResult {
		public const byte SUCCESS 					= 0;
		public const byte AUTH_ERROR 				= 1;
		public const byte RESOURCE_MOVED 			= 3;
		public const byte RESOURCE_NOT_FOUND 		= 2;
		public const byte BAD_REQUEST 				= 4;
		public const byte CONNECTION_ERR 			= 5;
		public const byte UNKNOWN_ERROR 			= 6;
		public const byte RESULT_SIZE_ERROR 		= 7;
		/// <summary>
		/// The two recovery codes continue at 8 and 9. ERROR_JOIN_ROOM_ID then jumps to 30, which
		/// leaves 10 to 29 unassigned in this class.
		/// </summary>
		public const byte SUCCESS_RECOVERED 		= 8;
		public const byte CONNECTION_ERROR_RECOVERABLE = 9;
		public const byte ERROR_JOIN_ROOM_ID = 30;
	}

	

}

namespace com.zalrenix.server.listener
{
	/// <summary>
	/// Callbacks that report only the byte outcome of a public or private chat send; the
	/// implementer receives no message text here.
	/// </summary>
	public interface IChatRequestListener {
		void onSendChatDone (byte result);

		void onSendPrivateChatDone (byte result);
	}

	/// <summary>
	/// Callbacks for the connection lifecycle. onConnectDone receives the event plus an extra
	/// string, while onInitUDPDone receives only a byte result.
	/// </summary>
	public interface IConnectionRequestListener {
		void onConnectDone (ConnectEvent eventObj, string parmString);

		void onDisconnectDone (ConnectEvent eventObj);

		void onInitUDPDone (byte resultCode);
	}

	/// <summary>
	/// One callback per lobby request (live info, join, leave, subscribe and unsubscribe). Each
	/// receives an event object rather than a raw byte.
	/// </summary>
	public interface ILobbyRequestListener {
		void onGetLiveLobbyInfoDone (LiveRoomInfoEvent eventObj);

		void onJoinLobbyDone (LobbyEvent eventObj);

		void onLeaveLobbyDone (LobbyEvent eventObj);

		void onSubscribeLobbyDone (LobbyEvent eventObj);

		void onUnSubscribeLobbyDone (LobbyEvent eventObj);
	}

	/// <summary>
	/// Callbacks for the master connection. onConnectDone and onDisconnectDone share names with
	/// IConnectionRequestListener but take a byte instead of a ConnectEvent, so a class
	/// implementing both interfaces gets overloads rather than a clash.
	/// </summary>
	public interface IMasterRequestListener {
		void onConnectDone (byte result);

		/// <summary>
		/// A custom message arrives as a result byte plus raw bytes, and decoding them is left
		/// entirely to the implementer.
		/// </summary>
		void onCustomMessageReceived (byte result, byte[] message);

		void onDisconnectDone (byte result);

		void onGetAllServerDone (AllServerEvent evnt);
	}

	/// <summary>
	/// Callbacks for notifications such as chat, game start and stop, completed moves, room
	/// creation and destruction, and user presence changes. Most of them pass the affected room or
	/// lobby data together with the username involved.
	/// </summary>
	public interface INotifyListener {
		void onChatReceived (ChatEvent eventObj);

		/// <summary>
		/// Game start supplies the sender, the room id and the name for nextTurn as plain strings,
		/// with no event wrapper.
		/// </summary>
		void onGameStarted (string sender, string roomId, string nextTurn);

		void onGameStopped (string sender, string roomId);

		void onMoveCompleted (MoveEvent moveEvent);

		void onPrivateChatReceived (string sender, string message);

		void onRoomCreated (RoomData eventObj);

		void onRoomDestroyed (RoomData eventObj);

		void onUpdatePeersReceived (UpdateEvent eventObj);

		/// <summary>
		/// Passes the room, the sender, the changed properties and, separately, a table of locked
		/// properties with string keys and string values.
		/// </summary>
		void onUserChangeRoomProperty (RoomData roomData, string sender, Dictionary<string, object> properties, Dictionary<string, string> lockedPropertiesTable);

		void onUserJoinedLobby (LobbyData eventObj, string username);

		void onUserJoinedRoom (RoomData eventObj, string username);

		void onUserLeftLobby (LobbyData eventObj, string username);

		void onUserLeftRoom (RoomData eventObj, string username);

		/// <summary>
		/// For pause and resume, locid names either a lobby or a room, and isLobby tells which of
		/// the two it is.
		/// </summary>
		void onUserPaused (string locid, bool isLobby, string username);

		void onUserResumed (string locid, bool isLobby, string username);
	}

	/// <summary>
	/// Callbacks for room requests. Join, leave, subscribe and unsubscribe report a RoomEvent,
	/// while locking and unlocking properties report only a byte.
	/// </summary>
	public interface IRoomRequestListener {
		void onGetLiveRoomInfoDone (LiveRoomInfoEvent eventObj);

		void onInvokeRoomRPCDone (RPCEvent rpcEvent);

		/// <summary>
		/// Besides the RoomEvent, the join callback also receives a description string.
		/// </summary>
		void onJoinRoomDone (RoomEvent eventObj, string desc);

		void onLeaveRoomDone (RoomEvent eventObj);

		void onLockPropertiesDone (byte result);

		void onSetCustomRoomDataDone (LiveRoomInfoEvent eventObj);

		void onSubscribeRoomDone (RoomEvent eventObj);

		void onUnlockPropertiesDone (byte result);

		void onUnSubscribeRoomDone (RoomEvent eventObj);

		void onUpdatePropertyDone (LiveRoomInfoEvent liveRoomInfoEvent);
		/// <summary>
		/// A second leave callback that takes the same RoomEvent type as onLeaveRoomDone; every
		/// implementer must supply both methods.
		/// </summary>
		void onLeaveRoomDoneForPVT(RoomEvent eventObj);
	}

	/// <summary>
	/// Turn-based callbacks that give byte outcomes for start, stop and send-move, plus the move
	/// history as an array of MoveEvent paired with its own result byte.
	/// </summary>
	public interface ITurnBasedRoomListener {
		void onGetMoveHistoryDone (byte result, MoveEvent[] moves);

		void onSendMoveDone (byte result);

		void onStartGameDone (byte result);

		void onStopGameDone (byte result);
	}

	/// <summary>
	/// A single callback that gives the byte outcome of sending a peer update.
	/// </summary>
	public interface IUpdateRequestListener {
		void onSendUpdateDone (byte result);
	}
}

namespace com.zalrenix.server.listener
{
	/// <summary>
	/// Callbacks for zone-wide requests: generic zone requests, room creation and deletion, listing
	/// rooms, online users and matched rooms, live user info, custom user data, and zone RPCs.
	/// </summary>
	public interface IZoneRequestListener {
		void onZoneRequestDone (ZoneRequestEvent eventObj);

		void onCreateRoomDone (RoomEvent eventObj);

		void onDeleteRoomDone (RoomEvent eventObj);

		void onGetAllRoomsDone (AllRoomsEvent eventObj);

		void onGetLiveUserInfoDone (LiveUserInfoEvent eventObj);

		void onGetMatchedRoomsDone (MatchedRoomsEvent matchedRoomsEvent);

		void onGetOnlineUsersDone (AllUsersEvent eventObj);

		void onInvokeZoneRPCDone (RPCEvent rpcEvent);

		void onSetCustomUserDataDone (LiveUserInfoEvent eventObj);
	}

}

namespace com.zalrenix.server.offline
{

	//Individual client's request identifiers
	public static class ClientCodes {
		/// <summary>
		/// String keys of client request and response payloads. Several have a value that differs
		/// from the name, for example MILESTONES_DESC is "milestones_description", so match the
		/// string value, not the constant name, when building or reading a payload.
		/// </summary>
		public const string 	AUTH							= "auth";
		public const string 	AUTH_TYPE						= "auth_type";
		public const string 	REGISTRATION					= "registration";
		public const string		FB_FRIENDS_ID 					= "fb_friends_id";
		public const string 	MY_INFO							= "my_info";
		public const string		WHAT_IS							= "what_is";
		public const string		FRIENDS_INFO		 			= "friends_info";
		public const string		GLOBAL_RANKING		 			= "global_ranking";
		public const string		NAME		 					= "name";
		public const string		BADGE		 					= "badge";
		public const string		BANKROLL		 				= "bankroll";
		public const string		LEVEL							= "level";
		public const string		LEVEL_NAME						= "level_name";
		public const string		XPS								= "xps";
		public const string		MILESTONE_CODES					= "milestone_codes";
		public const string		COLLECTABLE_CODES				= "collectable_codes";
		public const string		MILESTONES_DESC					= "milestones_description";
		public const string		COLLECTABLE_DESC				= "collectable_description";
		public const string		MILESTONES_NAME					= "milestones_name";
		public const string		COLLECTABLES_NAME				= "collectables_name";
		public const string		COLLECTABLE_AGGREGATE			= "collectable_aggregate";
		public const string		MILESTONES						= "milestones";
		public const string		COLLECTABLES					= "collectables";
		public const string		TOTAL_HANDS_WON					= "total_hands_won";
		public const string		TOTAL_HANDS_LOST				= "total_hands_lost";
		public const string		MAX_CHIPS_WON					= "max_chips_won";
		public const string		ONLINE_FRIENDS					= "online_friends";
		public const string		OFFLINE_FRIEND					= "offline_friend";
		public const string		FRIENDS_DETAILS					= "friends_details";
		public const string		FRIEND_LOCATION_INFO			= "friend_location_info";
		public const string		FRIEND_ROOM_AVAILABLE			= "friend_room_available";
		public const string		RANK							= "rank";
		public const string		PLAYERS_RANK					= "players_rank";
		public const string		SEASON_DESCRIPTION				= "season_description";
		public const string		REWARD_CHIPS					= "reward_chips";
		public const string		REWARD_CONDITIONS				= "reward_conditions";
		public const string		OBJECTIVES   					= "objectives";
		public const string		SEASON							= "season";
		public const string		UPDATE_POKER_TYPE				= "update_poker_type";
		/// <summary>
		/// FB_CLAIM_INFO carries "fb_claim", the same string as DB_Constants.FB_CLAIM.
		/// </summary>
		public const string		FB_CLAIM_INFO					= "fb_claim";
		
		public const string		HAND_OVER_RESULT				= "hand_over_result";
		public const string		PLAYERS_ELIMINATED				= "players_eliminated";
		public const string		AMOUNT							= "amount";
		public const string		IS_CREDITED						= "is_credited";
		public const string		COLLECTABLES_ACHIEVED			= "collectables_achieved";
		public const string		MILESTONES_ACHIEVED				= "milestones_achieved";
		
		public const string		REWARD_AMOUNT					= "reward_amount";
		public const string		TOTAL_REWARD_AMOUNT				= "total_reward_amount";
		public const string		CONDITIONS_MET					= "conditions_met";
		public const string		EXTRA_REWARDS					= "extra_rewards";
		public const string		CLAIMING						= "claiming";
		public const string		CLAIM_CODE						= "claim_code";
		public const string		ALL_CLAIMS						= "all_claims";
		public const string		CLAIMS							= "claims";
		public const string		PRODUCTS_CATALOG				= "products_catalog";
		public const string		PRODUCT_ID						= "product_id";
		
		/// <summary>
		/// Unlike DB_Constants, whose PRODUCT_VALUE and PRODUCT_TYPE are "product_value" and
		/// "product_type", these keys use the plural "products_". A database row therefore cannot
		/// be copied into a payload key by key without renaming. PRODUCT_ID is the same string in
		/// both classes.
		/// </summary>
		public const string		PRODUCT_VALUE					= "products_value";
		public const string		PRODUCTS_ID						= "products_id";
		public const string		ROOM_NAME						= "room_name";
		public const string		PRODUCT_TYPE					= "products_type";
		public const string		SET_USER_DATA					= "set_user_data";
		public const string		GET_USER_DATA					= "get_user_data";
		public const string		USER_DATA 						= "user_data";
		public const string		COUNTRY_RANKING					= "country_ranking";
		public const string		LEAGUE_RANKING					= "league_ranking";
		public const string		WEEKLY_WINNING_CHIPS			= "weekly_winning_chips";
		public const string		IS_ONLINE						= "is_online";
		
		public const string		ONLINE_TOURNAMENTS				= "online_tournaments";
		public const string		TOURNAMENTS						= "tournaments";
		public const string		TYPE							= "type";
		public const string		BUYIN							= "buyin";
		public const string		TABLE_COST						= "table_cost";
		public const string		ACTIVATED						= "activated";
		public const string		WINNINGS						= "winnings";
		public const string		TABLE_STAKE						= "table_stake";
		public const string		SMALL_BLIND						= "small_blind";
		public const string		BIG_BLIND						= "big_blind";
		/// <summary>
		/// TOURNAMENTS_IDS and TOURNAMENTS_ID differ only by a trailing S in the name, but their
		/// values are "tournament_ids" and "tournament_id", both without the plural.
		/// </summary>
		public const string		TOURNAMENTS_IDS					= "tournament_ids";
		public const string		TOURNAMENT_DESC					= "tournament_description";
		public const string		TOURNAMENTS_ID					= "tournament_id";
		public const string		STAKE_VALUES					= "stake_values";
		public const string		MIN_BB_MULTIPLE					= "min_bb_multiple";
		public const string		MAX_BB_MULTIPLE					= "max_bb_multiple";
		
		public const string		PRIZE_AMOUNT					= "prize_amount";
		public const string		PLAYERS_INFO					= "players_info";
		public const string		PLAYERS_ID						= "players_id";
		public const string		PLAYERS_DETAILS					= "players_details";
		public const string		WIN_STREAK						= "win_streak";
		
		public const string		CLAIM_COUNT						= "claim_count";
		public const string		CLAIM_ID						= "claim_id";
		
		public const string		PLAYER_DETAILS					= "player_details";
		
		public const string		PLAYER_INFO						= "player_info";
		public const string		FREE_SPIN_COUNT					= "free_spin_count";
		public const string		SPIN_REWARDS					= "spin_rewards";
		public const string		REWARD_DETAILS					= "reward_details";
		
		public const string		DESC							= "desc";
		public const string		REWARD_ID						= "reward_id";
		
		public const string		CLAIM_SPIN_REWARD				= "claim_spin_reward";
		public const string		CLAIM_SPIN_REWARD_VIDEO			= "claim_spin_reward_video";
		public const string		CLAIM_SPIN_REWARD_BY_TIME		= "claim_spin_reward_by_time";
		public const string		AVATAR_AVAILABLE_ARTICLES		= "avatar_available_articles";
		
		public const string		ARTICLE_TYPE_CODE				= "article_type_code";
		public const string		ARTICLES						= "articles";
		public const string		ARTICLE_ID						= "article_id";
		public const string		ELEMENT							= "element";
		public const string		RENDER							= "render";
		public const string		MATERIAL						= "material";
		public const string		PRICE							= "price";
		
		public const string		AVATAR_OWNED_ARTICLES			= "avatar_owned_articles";
		public const string		ARTICLES_OWNED					= "articles_owned";
		public const string		AVATAR_TYPE						= "avatar_type";
		public const string		AVATAR_BUY_ARTICLES				= "avatar_buy_articles";
		/// <summary>
		/// ARTICLE_TO_BUY has a singular name but maps to the plural string "articles_to_buy".
		/// </summary>
		public const string		ARTICLE_TO_BUY					= "articles_to_buy";
		
		public const string		VERIFY_PURCHASE					= "verify_purchase";
		public const string		PURCHASE_TOKEN					= "purchase_token";
		
		public const string		REJOIN_TABLE					= "rejoin_table";
		
		public const string		IMAGE_URL						= "image_url";
		public const string		AD_REWARD						= "ad_reward";
		
		public const string		OFFER							= "offer";
		public const string		VALID							= "valid";
		public const string		SPIN_CLAIM_TIME					= "spin_claim_time";
		public const string		FREE_SPIN_TIME_DEDUCTION		= "free_spin_time_deduction";
		
		public const string		SAVE_PROGRESS					= "save_progress";
	}
	
	/// <summary>
	/// String tokens for cards, results, blinds, player actions and betting rounds. BIG_BLIND and
	/// SMALL_BLIND hold the same strings as the keys of the same names in ClientCodes and
	/// DB_Constants.
	/// </summary>
	public static class Constants {
		//joker and wild card
		public const string JOKER				= "Xx"; 
		public const string SHOW_CARDS			= "show_cards";          
		public const string SHOW_COMMUNITY_CARDS = "show_community_cards";
		public const string RESULT_OK			= "result_ok";
		public const string WIN					= "win";
		public const string LOSE				= "lose";                 
		public const string HOLE_CARDS			= "hole_cards";
		//blind indications
		public const string BIG_BLIND			= "big_blind";
		public const string SMALL_BLIND			= "small_blind";
		public const string ALL_IN_ACTION       = "all_in";
		//player's possible actions
		public const string FOLD_ACTION			= "fold";
		public const string CHECK_ACTION		= "check";
		public const string BET_ACTION			= "bet";
		public const string RAISE_ACTION		= "raise";
		public const string CALL_ACTION			= "call";
		//poker round names
		public const string PREFLOP				= "preflop";
		public const string RIVER				= "river";
		public const string TURN				= "turn";
		public const string FLOP				= "flop";
	}
	
	//Database table and fields
	public static class DB_Constants {
		/// <summary>
		/// Database table and column names. Constants prefixed TABLE_ name tables, and the rest
		/// name columns. Milestone names are not contiguous, so they cannot be produced from a
		/// counter.
		/// </summary>
		public const string ID								= "id";
		public const string NAME							= "name";
		public const string BANKROLL						= "bankroll";
		public const string TOTAL_HANDS_WIN					= "total_hands_win";
		public const string PLAYERS_ELIMINATED				= "players_eliminated";				
		public const string TOTAL_HANDS_PLAYED				= "total_hands_played";
		public const string WIN_BLUFF						= "win_bluff";
		public const string WIN_FLUSH						= "win_flush";
		public const string WIN_F_HOUSE						= "win_full_house";
		public const string WIN_STRAIGHT					= "win_straight";
		public const string WIN_S_FLUSH						= "win_straight_flush";
		public const string WIN_PAIR						= "win_pair";
		public const string WIN_TWO_PAIR					= "win_two_pair";
		public const string WIN_3_KIND						= "win_three_of_a_kind";
		public const string WIN_4_KIND						= "win_four_of_a_kind";
		public const string WIN_HIGH_CARD					= "win_high_card";
		public const string WIN_CONSECUTIVE_HAND			= "win_consecutive_hand";
		
		/// <summary>
		/// The MILESTONE_ columns present are 3, 4, 5, 7, 8, 9 and 11, so any code that builds
		/// these names from a number must skip the missing ones.
		/// </summary>
		public const string MILESTONE_3						= "milestone_3";
		public const string MILESTONE_4						= "milestone_4";
		public const string MILESTONE_5						= "milestone_5";
		public const string MILESTONE_7						= "milestone_7";
		public const string MILESTONE_8						= "milestone_8";
		public const string MILESTONE_9						= "milestone_9";
		public const string MILESTONE_11					= "milestone_11";
		public const string MAX_CHIPS_WON					= "max_chips_won";
		public const string COUNTRY							= "country";
		public const string FB_ID							= "fb_id";
		public const string GOOD_FOLDS						= "good_folds";
		public const string LAST_LOGIN_TIME					= "last_login_time";
		
		/// <summary>
		/// Each CLAIM_WIN_ value is the matching WIN_ value with "claim_" in front, for example
		/// "win_full_house" becomes "claim_win_full_house". CLAIM_MILESTONE_ runs from 1 to 15 but
		/// skips 6, which is a different set from the MILESTONE_ columns above.
		/// </summary>
		public const string CLAIM_MILESTONE_1				= "claim_milestone_1";				
		public const string CLAIM_MILESTONE_2				= "claim_milestone_2";				
		public const string CLAIM_MILESTONE_3				= "claim_milestone_3";				
		public const string CLAIM_MILESTONE_4				= "claim_milestone_4";				
		public const string CLAIM_MILESTONE_5				= "claim_milestone_5";				
		public const string CLAIM_MILESTONE_7				= "claim_milestone_7";				
		public const string CLAIM_MILESTONE_8				= "claim_milestone_8";				
		public const string CLAIM_MILESTONE_9				= "claim_milestone_9";				
		public const string CLAIM_WIN_BLUFF					= "claim_win_bluff";					
		public const string CLAIM_WIN_FLUSH					= "claim_win_flush";					
		public const string CLAIM_WIN_FULL_HOUSE			= "claim_win_full_house";			
		public const string CLAIM_WIN_STRAIGHT				= "claim_win_straight";				
		public const string CLAIM_WIN_STRAIGHT_FLUSH		= "claim_win_straight_flush";		
		public const string CLAIM_WIN_PAIR					= "claim_win_pair";					
		public const string CLAIM_WIN_TWO_PAIR				= "claim_win_two_pair";				
		public const string CLAIM_WIN_THREE_OF_A_KIND		= "claim_win_three_of_a_kind";		
		public const string CLAIM_WIN_FOUR_OF_A_KIND		= "claim_win_four_of_a_kind";		
		public const string CLAIM_WIN_HIGH_CARD				= "claim_win_high_card";				
		public const string CLAIM_WIN_CONSECTUVE_HAND		= "claim_win_consecutive_hand";	
		public const string CLAIM_MILESTONE_10				= "claim_milestone_10";				
		public const string CLAIM_MILESTONE_11				= "claim_milestone_11";				
		public const string CLAIM_MILESTONE_12				= "claim_milestone_12";				
		public const string CLAIM_MILESTONE_13				= "claim_milestone_13";				
		public const string CLAIM_MILESTONE_14				= "claim_milestone_14";				
		public const string CLAIM_MILESTONE_15				= "claim_milestone_15";				
		/// <summary>
		/// The five LAST_JOINED_ columns hold the host, room id, port, app name and app key of the
		/// last server a user joined.
		/// </summary>
		public const string LAST_JOINED_SERVER_HOST			= "last_joined_server_host";			
		public const string LAST_JOINED_ROOM_ID				= "last_joined_room_id";				
		public const string LAST_JOINED_SERVER_PORT			= "last_joined_server_port";			
		public const string LAST_JOINED_APPNAME				= "last_joined_appname";				
		public const string LAST_JOINED_APPKEY				= "last_joined_appkey";				
		
		public const string GUEST_ID 						= "guest_id";
		
		public const string RANK							= "rank";
		
		public const string TABLE_LEADERBOARD				= "leaderboard";
		public const string TABLE_USER_CREDENTIALS			= "user_credentials";
		public const string TABLE_ANALYSIS					= "analysis";
		public const string TABLE_USER_LAST_LOCATION		= "user_last_location";
		public const string TABLE_USER_STATS 				= "user_stats";
		public const string TABLE_STORE_PRODUCTS			= "store_products";
		public const string TABLE_TMP_LEADERBOARD			= "tmp_leaderboard";
		public const string PRODUCT_ID						= "product_id";
		public const string PRODUCT_VALUE					= "product_value";
		public const string PRODUCT_TYPE					= "product_type";
		/// <summary>
		/// TABLE_USER_DATA is "user_data", the same string as ClientCodes.USER_DATA.
		/// </summary>
		public const string TABLE_USER_DATA 				= "user_data";
		public const string DATA 							= "data";
		
		public const string TABLE_BANK_PLAYERS_LEDGER		= "bank_players_ledger";
		/// <summary>
		/// CREDIT here is the column name "credit", which is a different thing from
		/// MessageTypeCode.CREDIT, the int 1.
		/// </summary>
		public const string CREDIT							= "credit";
		public const string REMARKS							= "remarks";
		public const string FB_REGISTER_NEW					= "fb_register_new";
		public const string GUEST_REGISTER_NEW				= "guest_register_new";
		public const string FB_REGISTER_AFTER_GUEST			= "fb_register_after_guest";
		
		public const string TABLE_BANK_CASINO_LEDGER		= "bank_casino_ledger";
		
		public const string TOTAL_WINNING_CHIPS				= "total_winning_chips";
		public const string WEEKLY_WINNING_CHIPS			= "weekly_winning_chips";
		
		public const string LEVEL							= "level";
		
		public const string TABLE_USER_ONLINE_INFO			= "user_online_info";
		public const string IS_ONLINE						= "is_online";
		public const string CURRENT_SERVER_HOST				= "current_server_host";
		public const string CURRENT_SERVER_PORT				= "current_server_port";
		public const string IS_ON_PVT_TABLE					= "is_on_pvt_table";
		
		public const string GROUP_ID						= "group_id";
		public const string STAGE							= "stage";
		public const string TYPE							= "type";
		public const string BUYIN							= "buyin";
		public const string TABLE_COST						= "table_cost";
		public const string ACTIVATED						= "activated";
		/// <summary>
		/// Tournament winnings are stored in three separate columns, while ClientCodes exposes a
		/// single WINNINGS key.
		/// </summary>
		public const string WINNING1						= "winning1";
		public const string WINNING2						= "winning2";
		public const string WINNING3						= "winning3";
		public const string SMALL_BLIND						= "small_blind";
		public const string BIG_BLIND						= "big_blind";
		public const string TOURNAMENT_ID					= "tournament_id";

		
		public const string FREE_SPIN_COUNT					= "free_spin_count";
		
		public const string DESC							= "desc";
		public const string REWARD_ID						= "reward_id";
		public const string REWARD_AMOUNT					= "reward_amount";
		
		public const string TABLE_AVATAR_AVAILABLE_ARTICLES	= "avatar_available_articles";
		public const string TABLE_AVATAR_OWNED_ARTICLES		= "avatar_owned_articles";
		
		public const string ARTICLE_ID						= "article_id";
		public const string ELEMENT							= "element";
		public const string RENDER							= "render";
		public const string MATERIAL						= "material";
		public const string PRICE							= "price";
		
		public const string FB_CLAIM						= "fb_claim";
		public const string SPIN_CLAIM_TIME					= "spin_claim_time";
		
		public const string AD_REWARD_AMOUNT				= "ad_reward_amount";
		
		
	}
	
	/// <summary>
	/// Callers read community cards by index and hole cards by seat. The interface fixes no index
	/// range and no call order relative to nextGame; both come from the implementing class.
	/// </summary>
	public interface Deck {
		void nextGame ();

		Card getCommunityCard (int communityCardNumber);

		Hand getPlayerCards (int seat);
	}

	public interface DeckFactory {
		/// <summary>
		/// Lets a caller obtain a Deck without naming the class that implements it.
		/// </summary>
		Deck createDeck ();
	}

	//Common to all requests and responses placed in the message envelope
	public static class GeneralCodes {
		/// <summary>
		/// Envelope keys common to every message. RESPONSE_TYPE and REQUEST_TYPE carry the same
		/// strings as the constants of the same names in MessageTypeCode.
		/// </summary>
		public const string RESPONSE_TYPE				= "response_type";
		public const string REQUEST_TYPE				= "request_type";
		public const string MESSAGE_TYPE				= "msg_type";
		/// <summary>
		/// Two short tokens that name the two authentication kinds, Facebook and guest.
		/// </summary>
		public const string AUTH_FB						= "fb";
		public const string AUTH_GUEST					= "guest";
		public const string FB_ACCESS_TOKEN				= "fb_access_token";
		public const string GUEST_ID					= "guest_id";
		public const string PLAYER_NAME					= "player_name";
		public const string STATUS_CODE					= "status_code";
		public const string STATUS_MESSAGE				= "status_message";
		public const string APP_KEY						= "app_key";
		public const string SERVER						= "server";
		public const string FB_ID						= "fb_id";
		public const string ROOM_ID						= "room_id";
		public const string PLAYER_ID					= "player_id";
		public const string INFO						= "info";
		public const string COUNTRY						= "country";
		public const string REWARD_TYPE					= "reward_type";
	}

	public interface IRoom
	{
		/// <summary>
		/// Takes an sbyte array, whereas IUser.SendUpdatePeerNotification takes a byte array, so
		/// data passed from one to the other needs a signed-to-unsigned conversion.
		/// </summary>
		void BroadcastUpdatePeers (sbyte[] paramArrayOfByte, bool paramBoolean);
		
		void BroadcastChat (string paramString1, string paramString2);

		/// <summary>
		/// Joined and subscribed users are kept as separate lists, and the interface does not say
		/// which list UserCount counts.
		/// </summary>
		IList<IUser> JoinedUsers { get; }

		IList<IUser> SubscribedUsers { get; }

		string Name { get; }

		string Id { get; }

		int UserCount { get; }

		Dictionary<string, object> getProperties ();

		int getMaxUsers ();

		/// <summary>
		/// Attaches a BaseRoomAdaptor to the room; IZone exposes its BaseZoneAdaptor as a property
		/// instead.
		/// </summary>
		void setAdaptor (BaseRoomAdaptor adaptor);

	}

	//Standard interface for a server side user. Can do things like get state, get location
	public interface IUser
	{
		/// <summary>
		/// Paused is read-only. Location is typed as the concrete Room class rather than IRoom, and
		/// it is settable.
		/// </summary>
		bool Paused { get ;}

		Room Location { get; set; }

		string Name { get; set; }
		
		/// <summary>
		/// CustomData is exposed only for reading, so adding entries goes through addCustomData.
		/// </summary>
		void addCustomData(string key, object value);
		
		IDictionary<string, object> CustomData { get; }

		NotifyMessage SendUpdatePeerNotification(byte[] update);

		BaseZoneAdaptor GetBaseZoneAdaptor { get; }

	}

	/// <summary>
	/// A zone carries a settable BaseZoneAdaptor and two response helpers. getClientResponse
	/// returns a ResponseMessage, while SendClientResponse returns nothing.
	/// </summary>
	public interface IZone
	{
		BaseZoneAdaptor Adaptor { 
			get;
			set;
		}
		ResponseMessage getClientResponse (IUser user, byte resultCode, string description);

		void SendClientResponse (IUser user, byte resultCode, string description);
	}

	public static class MessageTypeCode
	{
		/// <summary>
		/// REQUEST, RESPONSE and UPDATE take the values 0, 1 and 2.
		/// </summary>
		public const byte REQUEST = 0;
		
		public const byte RESPONSE = 1;
		
		public const byte UPDATE = 2;
		
		public const string RESPONSE_TYPE = "response_type";
		
		public const string REQUEST_TYPE = "request_type";
		
		/// <summary>
		/// CREDIT and DEBIT are int constants rather than byte, unlike the message-kind codes
		/// above.
		/// </summary>
		public const int CREDIT = 1;
		
		public const int DEBIT = 2;
	}

	/// <summary>
	/// Byte status codes in the offline namespace. Their numbers differ from ResponseResult:
	/// AUTH_ERROR is 5 here but 1 there, and BAD_REQUEST is 2 here but 4 there, so never convert
	/// between the two classes by value.
	/// </summary>
	public static class NetworkConstants {
		// General request variables
		public const byte OK 								= 0;
		public const byte NOT_OK 							= 1;
		public const byte BAD_REQUEST 						= 2;
		public const byte RESOURCE_NOT_FOUND 				= 3;
		public const byte UNKNOWN_ERROR	 					= 4;
		public const byte AUTH_ERROR 						= 5;
		/// <summary>
		/// RANKING_NOT_AVAILABLE has no counterpart in ResponseResult.
		/// </summary>
		public const byte RANKING_NOT_AVAILABLE 			= 6;
	}
	
	/// <summary>
	/// Uses the same names and the values 1 to 17 as NotifyType in the command namespace.
	/// </summary>
	public static class NotifyTypeCode
	{
		public const byte ROOM_CREATED = 1;
		
		public const byte ROOM_DELETED = 2;
		
		public const byte USER_JOINED_LOBBY = 3;
		
		public const byte USER_LEFT_LOBBY = 4;
		
		public const byte USER_JOINED_ROOM = 5;
		
		public const byte USER_LEFT_ROOM = 6;
		
		public const byte USER_ONLINE = 7;
		
		public const byte USER_OFFLINE = 8;
		
		public const byte CHAT = 9;
		
		public const byte UPDATE_PEERS = 10;
		
		public const byte ROOM_PROPERTY_CHANGE = 11;
		
		public const byte PRIVATE_CHAT = 12;
		
		public const byte MOVE_COMPLETED = 13;
		
		public const byte USER_PAUSED = 14;
		
		public const byte USER_RESUMED = 15;
		
		public const byte GAME_STARTED = 16;
		
		public const byte GAME_STOPPED = 17;
		
		public const byte SERVER_CUSTOM_MESSAGE = 9;
	}

	/// <summary>
	/// Tags how a payload is encoded: as a plain string, as raw bytes or as JSON.
	/// </summary>
	public static class PayloadTypeCode
	{
		public const byte FLAT_STRING = 0;
		
		public const byte BINARY = 1;
		
		public const byte JSON = 2;
	}
}

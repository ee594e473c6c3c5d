/*
 * Lists the string keys under which response data is stored: status, room and seat identity,
 * cards, blinds and bets, game events and player profile fields. Each constant is only a name.
 * Other code sets and reads the value under it, so a field is found only when sender and receiver
 * use the same string. Being const, the strings are copied into callers when they are compiled.
 */
using System;

namespace com.zalrenix.server.offline
{
	public static class ResponseTypeCode
	{
		/// <summary>
		/// STATUS_CODE and STATUS_MESSAGE describe how a request turned out rather than the state
		/// of the game. The numeric result codes are defined separately, in ResponseResultCode.
		/// </summary>
		public const String        STATUS_CODE        = "status_code";
		public const String        STATUS_MESSAGE        = "status_message";
		public const String        ROOM_ID = "room_id";
		public const String		   PLAYER_INDEX = "player_index";
		public const String		   PLAYER_ID = "player_id";
		/// <summary>
		/// ACTION, ACTION_MONEY and REFRESH_TABLE use the same strings as their namesakes in
		/// RequestTypeCode, so a table entry written under one class's key is found under the
		/// other's.
		/// </summary>
		public const String        ACTION = "action";
		public const String		   ACTION_MONEY = "action_money";
		public const String		   PLAYING_MONEY = "playing_money";
		public const String		   GAME_STAGE = "game_stage";
		public const String	  	   CARD_ARRAY = "card_array";
		public const String        SEAT_ARRAY = "seat_array";
		public const String        HAND_RANK = "hand_rank";
		public const String        SMALL_BLIND = "small_blind";
		public const String        BIG_BLIND = "big_blind";
		public const String        GAME_RESULT = "game_result";
		public const String        HAND_NAME = "hand_name";
		public const String        PAYOUT = "payout";
		public const String        PLAYER_NAME = "player_name";
		public const String        MESSAGE = "message";
		public const String        TIME_LEFT = "time_left";
		public const String        BOT_ACTION = "bot_action";
		public const String        POT_AMOUNT = "pot_amount";
		public const String        CURRENT_BET = "current_bet";
		public const String        COMMUNITY_CARD_ARRAY = "community_card_array";
		public const String        POSSIBLE_ACTION_ARRAY = "possible_action_array";
		/// <summary>
		/// Event keys such as START_GAME, USER_JOINED and GAME_OVER share one set of plain
		/// snake_case strings with the data keys. A new key must therefore not reuse any existing
		/// string, or two fields would overwrite each other in one table.
		/// </summary>
		public const String        START_GAME = "start_game";
		public const String        REFRESH_TABLE = "refresh_table";
		public const String        USER_JOINED = "user_joined";
		public const String        USER_LEFT = "user_left";
		public const String        GAME_OVER = "game_over";
		public const String        DEALER_ACTION = "dealer_action";
		public const String        PLAYER_TURN = "player_turn";
		public const String        TOURNAMENT_OVER = "tournament_over";
		public const String        KICK_USER = "kick_user";
		public const String        ROOM_NAME = "room_name";
		public const String        TABLE_STAKE = "table_stake";
		public const String        AVATAR_INDEX = "avatar_index";
		public const String        TABLE_DEALER = "table_dealer";
		public const String        SEAT_NAME = "seat_name";
		public const String        PLAYER_ROLE = "player_role";
		public const String        USER_DATA = "user_data";
		public const String        LAST_ACTION = "last_action";
		public const String        LAST_ACTION_AMOUNT = "last_action_amount";
		public const String        SIT_AND_GO_PRIZE = "sit_and_go_prize";
		public const String        TABLE_NUMBER = "table_number";
		public const String        REJOIN_POPUP = "rejoin_popup";
		/// <summary>
		/// The key names a profile field but says nothing of its type, so readers must agree on
		/// what kind of value is stored under FB_ID, IMAGE_URL and IS_ACTIVE.
		/// </summary>
		public const String        FB_ID = "fb_id";
		public const String        IMAGE_URL = "image_url";
		public const String        IS_ACTIVE = "is_active";

		public const String 		TABLE_COLOR = "table_color";
		public const String        WAIT_TIME = "wait_time";
		public const String        CHANGE_TABLE_COLOR = "change_table_color";
	}
}

/*
 * Holds the request codes as byte constants, followed by string keys used in request and response
 * tables and a few more byte codes that act as server commands. Nothing here runs. Other code
 * compares incoming numbers and keys against these values, so everything that sends or reads them
 * must agree on each value.
 */
using System;

namespace com.zalrenix.server.offline
{

	/// <summary>
	/// Every member is const, so each value is copied into the calling code when it is compiled,
	/// and a changed number only reaches other assemblies after they are rebuilt.
	/// </summary>
	public static class RequestTypeCode
	{
		/// <summary>
		/// Codes are Byte, so a new one must fit in 0 to 255. The numbering has gaps, such as 26,
		/// 32 to 34 and 39 to 58, so the next free number is not simply the last one plus one.
		/// </summary>
		public const Byte AUTH					= 1;
		public const Byte JOIN_LOBBY 			= 2;
		public const Byte SUBSCRIBE_LOBBY		= 3;
		public const Byte UNSUBSCRIBE_LOBBY		= 4;
		public const Byte LEAVE_LOBBY 			= 5;
		public const Byte CREATE_ROOM			= 6;
		public const Byte JOIN_ROOM				= 7;
		public const Byte SUBSCRIBE_ROOM		= 8;
		public const Byte UNSUBSCRIBE_ROOM		= 9;
		public const Byte LEAVE_ROOM			= 10;
		public const Byte DELETE_ROOM			= 11;
		public const Byte CHAT					= 12;
		public const Byte UPDATE_PEERS			= 13;
		public const Byte SIGNOUT				= 14;
		public const Byte CREATE_ZONE			= 15;
		public const Byte UPDATE_ZONE			= 14;
		public const Byte DELETE_ZONE			= 16;
		public const Byte GET_ROOMS				= 17;
		public const Byte GET_USERS				= 18;
		public const Byte GET_USER_INFO			= 19;
		public const Byte GET_ROOM_INFO			= 20;
		public const Byte SET_CUSTOM_ROOM_DATA	= 21;
		public const Byte SET_CUSTOM_USER_DATA	= 22;
		public const Byte GET_LOBBY_INFO		= 23;
		public const Byte JOIN_ROOM_N_USER		= 24;
		public const Byte UPDATE_ROOM_PROPERTIES	= 25;
		public const Byte JOIN_ROOM_WITH_PROPERTIES	= 27;
		/// <summary>
		/// At 96, this code sits far outside the run of its neighbours.
		/// </summary>
		public const Byte JOIN_BOUNCE_ROOM_WITH_PROPERTIES	= 96;
		public const Byte GET_ROOM_WITH_N_USER	= 28;
		public const Byte GET_ROOM_WITH_PROPERTIES	= 29;
		public const Byte PRIVATE_CHAT			= 30;
		public const Byte MOVE					= 31;
		public const Byte LOCK_PROPERTIES		= 35;
		public const Byte UNLOCK_PROPERTIES		= 36;
		public const Byte JOIN_ROOM_IN_RANGE	= 37;
		public const Byte GET_ROOM_IN_RANGE		= 38;
		public const Byte GET_ZONES				= 59;
		public const Byte VALIDATE_ADMIN_CREDENTIALS = 60;
		public const Byte GET_LIVE_STATS		= 61;
		public const Byte RPC_REQUEST			= 62;
		public const Byte KEEP_ALIVE			= 63;
		public const Byte ASSOC_PORT_WP7		= 64;
		public const Byte ACK_ASSOC_PORT_WP7	= 65;
		public const Byte START_GAME			= 66;
		public const Byte STOP_GAME				= 67;
		public const Byte GET_MOVE_HISTORY		= 68;
		public const Byte INVOKE_ZONE_RPC		= 69;
		public const Byte INVOKE_ROOM_RPC		= 70;
		public const Byte CLIENT_REQUEST_TO_ZONE = 71;
		public const Byte UPDATE_LICENSE		= 80;
		public const Byte QUERY_LICENSE			= 81;
		public const Byte UNLINK_LICENSE		= 82;
		
		// HashtableKey for Requests and Responses
		public const String        TABLE_STAKES        = "table_stakes";
		/// <summary>
		/// ACTION, ACTION_MONEY and REFRESH_TABLE hold the same strings as the like-named keys in
		/// ResponseTypeCode, so either class's constant names the same table entry.
		/// </summary>
		public const String        PLAYER_ACTION        = "player_action";
		public const String        ACTION = "action";
		public const String        ACTION_MONEY = "action_money";
		public const String        REFRESH_TABLE = "refresh_table";
		public const String        MIN_BUY_IN = "min_buy_in";
		public const String        PLAYER_IDLE = "player_idle";
		public const String        READY_TO_PLAY = "ready_to_play";
		public const String        REJOIN_TABLE = "rejoin_table";
		
		/// <summary>
		/// SERVER_SNAPSHOT and SERVER_CUSTOM_MESSAGE hold 1 and 2, the same numbers as AUTH and
		/// JOIN_LOBBY, so the value alone does not say which one is meant unless the reader keeps
		/// the two uses apart.
		/// </summary>
		public const Byte SERVER_SNAPSHOT = 1;
		public const Byte SERVER_CUSTOM_MESSAGE = 2;
		/// <summary>
		/// STOP_SERVER, SAVE_ANAYSIS_DATA and STOP_THREAD continue upward from 82, the last license
		/// code, at 83, 84 and 85.
		/// </summary>
		public const Byte STOP_SERVER = 83;
		public const Byte SAVE_ANAYSIS_DATA = 84;
		public const Byte STOP_THREAD = 85;
	}
}

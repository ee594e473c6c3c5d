using System;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// Result codes are carried as one Byte. SUCCESS is 0, but SUCCESS_RECOVERED (8) also means a
	/// successful result, so a success check must not treat 0 as the only success.
	/// </summary>
	public static class ResponseResultCode
	{
		public const Byte SUCCESS					= 0;
		public const Byte AUTH_ERROR				= 1;
		public const Byte RESOURCE_NOT_FOUND		= 2;
		public const Byte RESOURCE_MOVED			= 3;
		public const Byte BAD_REQUEST				= 4;
		public const Byte CONNECTION_ERR			= 5;
		public const Byte UNKNOWN_ERROR				= 6;
		public const Byte RESULT_SIZE_ERROR			= 7;
		public const Byte SUCCESS_RECOVERED			= 8; /* successful return of result from the server after recovering RequestFuture */
		public const Byte CONNECTION_ERROR_RECOVERABLE = 9; /* communication failure, recovery log can be tried at client */
		public const Byte USER_PAUSED_ERROR  = 10;
		
		public const Byte AUTH_PENDING				= 21; /* connection is not yet authorized, wait for auth result */
		
		public const Byte ERROR_JOIN_ROOM_ID        = 30; /*Error code returned when join room via id has invalide ResitrationId*/
		
		public const Byte ERROR_JOIN_ROOM_CUSTOM_DATA_NOT_FOUND = 31; /*Error code returned when custom data not found*/
	}
}

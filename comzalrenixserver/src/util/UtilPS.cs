using System;
using com.zalrenix.server.offline;
using com.zalrenix.server.simplejson;

namespace com.zalrenix.server.util
{
	/// <summary>
	/// Helpers of the offline tables: rounding of chip amounts, the common reply fields and the
	/// player data of a user.
	/// </summary>
	public static class UtilPS
	{
		public static double roundToCents(double amount)
		{
			return Math.Round(amount * 100) / 100;
		}

		public static double roundToCips(double amount)
		{
			return Util.roundToCips(amount);
		}

		/// <summary>
		/// A reply with its response type, status and the room it is about, which the client
		/// checks against the room it joined.
		/// </summary>
		public static JSONClass getBasicJson(string responseType, int status, string msg, IRoom room)
		{
			JSONClass json = new JSONClass();
			json.Add(MessageTypeCode.RESPONSE_TYPE, responseType);
			json.Add(ResponseTypeCode.STATUS_CODE, "" + status);
			json.Add(ResponseTypeCode.STATUS_MESSAGE, msg);
			json.Add(ResponseTypeCode.ROOM_ID, room.Id);
			json.Add(ResponseTypeCode.ROOM_NAME, room.Name);
			return json;
		}

		/// <summary>
		/// The PlayerData kept in the user's CustomData, or null when it has none.
		/// </summary>
		public static PlayerData getPlayerData(IUser user)
		{
			object playerData;
			return user.CustomData.TryGetValue("player_data", out playerData) ? (PlayerData)playerData : null;
		}
	}
}

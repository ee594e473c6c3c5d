/*
 * Static helpers for the offline server. They include builders that turn JSON into a
 * ResponseMessage whose length field is the byte count of the serialized JSON, a random session id
 * source, chip rounding and error logging to the Unity console.
 */
namespace com.zalrenix.server.offline
{
	using System;
	using simplejson;
	using System.Collections.Generic;

	public class Util
	{

		private const string HEX = "0123456789ABCDEF";		

		internal static string sortAndConvertTableToString<T1>(Dictionary<T1, object> table)
        {
			return "sortAndConvertTableToString";
		}

		private static Random randomGenerator = new Random();

		public static Nullable<int> NewSessionId
		{
			get
			{
				// Takes four cryptographic random bytes and clears the sign bit. value %
				// int.MaxValue falls in 0 to int.MaxValue - 1, so adding 1 gives 1 to int.MaxValue
				// and never 0; for example, value int.MaxValue becomes 1. The nullable result
				// always has a value.
				byte[] bytes = new byte[4];
				using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
				{
					rng.GetBytes(bytes);
				}
				int value = BitConverter.ToInt32(bytes, 0) & int.MaxValue;
				return System.Convert.ToInt32(1 + (value % int.MaxValue));
			}
		}
		public static ResponseMessage buildAuthResponse(byte resultCode, int sessionId, JSONClass desc)
		{

			string json = "";
			JSONClass jsonObj = new JSONClass();
			// Only a successful result (code 0) carries sessionid, while both branches carry desc.
			// If building the JSON throws, json stays empty and a zero-length payload is sent.
			if (resultCode == 0)
			{
				try
				{
					jsonObj.Add("sessionid", sessionId.ToString());
					jsonObj.Add("desc", desc);
					json = jsonObj.ToString();
				}
				catch (Exception ex)
				{
					Util.logError("Error in buildAuthResponse " + ex);
				}
			}
			else
			{
				try
				{
					jsonObj.Add("desc", desc);
					json = jsonObj.ToString();
				}
				catch (Exception ex)
				{
					Util.logError("Error in buildAuthResponse " + ex);
				}
			}

			return (new ResponseMessage(1, resultCode, 1, 0, 1, StringHelperClass.GetBytes(json).Length, StringHelperClass.GetBytes(json)));
		}



		public static JSONClass buildAuthErrorDescription(string reason)
		{
			JSONClass jObj = new JSONClass();
			try
			{
				// A null reason yields an empty object.
				if (!string.ReferenceEquals(reason, null))
				{
					jObj.Add("reason", reason);
				}
			}
			catch (Exception ex)
			{
				logError("Error in buildAuthErrorDescription " + ex);
			}
			return jObj;
		}


		public static void logError(string s)
		{
			UnityEngine.Debug.LogError(s);
		}

		/// <summary>
		/// Rounds the chips count according to the game logic. It basically gives the
		/// amount(chips) in units of 50s.
		/// </summary>
		/// <param name="amount">
		///            the amount to be rounded </param>
		/// <returns> the rounded amount </returns>
		public static double roundToCips(double amount)
		{
			// The int cast truncates toward zero, so 175 gives 150 and -75 gives -50.
			return (int)(amount / 50) * 50;
		}

		/// <summary>
		/// Builds the response describing the given room.
		/// </summary>
		/// <param name="request">
		///            the RequestMessage retrieved </param>
		/// <returns> the response </returns>
		public static ResponseMessage buildResponse(RequestMessage request, Room room, byte code, string description)
		{

			JSONClass jsonObj = new JSONClass();
			// With a null room the body is an empty JSON object. The request's type is echoed back
			// in the response either way.
			if (room != null)
			{
				try
				{
					jsonObj.Add("id", room.Id);
					jsonObj.Add("name", room.Name);
					jsonObj.Add("maxUser", ""+room.maxUsers);
					jsonObj.Add("owner", "");
					jsonObj.Add("desc", description);
				}
				catch (Exception ex)
				{
					UnityEngine.Debug.LogException(ex);
				}
			}
			string json = jsonObj.ToString();
			ResponseMessage rm_1 = new ResponseMessage(1, code, request.RequestType, 0, 2, StringHelperClass.GetBytes(json).Length, StringHelperClass.GetBytes(json));
			return rm_1;

		}

		public static int NextInt(int maxValue)
		{
			
			Random temp = new Random();
			// Returns a multiple of 1000 from 0 up to (maxValue - 1) * 1000; for example, maxValue
			// 5 gives one of 0, 1000, 2000, 3000 or 4000. A maxValue of 0 gives 0, and a negative
			// value makes Random.Next throw.
			return temp.Next(maxValue) * 1000;
		}
	}

}

/*
 * Converts the UTC clock to Unix-epoch milliseconds by subtracting a fixed 1970 UTC epoch.
 */
using System;

namespace com.zalrenix.server.offline
{
	public static class DateTimeHelperClass
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// Milliseconds since 1970-01-01 UTC.
		/// </summary>
		public static long CurrentUnixTimeMillis()
		{
			// The cast truncates, dropping any fractional millisecond.
			return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
		}
	}
}

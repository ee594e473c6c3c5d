// Stand-in for Unity's UnityEngine.Debug: prints to the console, safe from any thread.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static readonly object consoleLock = new object ();

		public static bool isDebugBuild { get { return true; } }

		static void Write (string level, object message)
		{
			lock (consoleLock) {
				try {
					Console.Error.WriteLine (level + message);
				} catch (System.IO.IOException) {
				} catch (NotSupportedException) {
					// A finalizer that logs after the program has closed its console: as in Unity, a log never throws.
				}
			}
		}

		public static void Log (object message) { Write ("", message); }

		public static void LogWarning (object message) { Write ("Warning: ", message); }

		public static void LogError (object message) { Write ("Error: ", message); }

		public static void LogException (Exception exception) { Write ("Exception: ", exception); }

		public static void LogException (Exception exception, Object context) { Write ("Exception: ", exception); }

	}
}

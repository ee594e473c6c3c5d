// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): once initialized an ad is always ready, and showing it finishes at once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool IsReady()
		{
			return isInitialized;
		}

		public static void Show(ShowOptions options)
		{
			options.resultCallback?.Invoke(IsReady() ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}

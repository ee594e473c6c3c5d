// Stand-in for the Facebook SDK (Facebook.Unity): it initializes, nobody is ever logged in, and every request answers with an error.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET, DELETE }

	public interface IResult
	{
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
		bool Cancelled { get; }
	}

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}

	public interface ILoginResult : IResult { }
	public interface IAppRequestResult : IResult { }
	public interface IShareResult : IResult { }

	class UnavailableResult : IGraphResult, ILoginResult, IAppRequestResult, IShareResult
	{
		public string Error { get { return "Facebook is not available here"; } }
		public IDictionary<string, object> ResultDictionary { get { return new Dictionary<string, object>(); } }
		public bool Cancelled { get { return false; } }
		public Texture2D Texture { get { return null; } }
	}

	public class AccessToken
	{
		/// Null: nobody is logged in.
		public static AccessToken CurrentAccessToken { get; }
		public string TokenString { get; }
		public string UserId { get; }
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return false; } }

		public static void Init(InitDelegate onInitComplete)
		{
			IsInitialized = true;
			// The callback runs at once, inside Init, whereas the Facebook SDK calls it later,
			// when its initialization finishes.
			onInitComplete();
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			callback?.Invoke(new UnavailableResult());
		}

		/// <summary>
		/// The SDK's LogOut clears the current access token; this one does nothing, since no token
		/// ever exists here.
		/// </summary>
		public static void LogOut()
		{
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, IDictionary<string, string> formData = null)
		{
			callback?.Invoke(new UnavailableResult());
		}

		public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
		{
			callback?.Invoke(new UnavailableResult());
		}

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
		{
			callback?.Invoke(new UnavailableResult());
		}
	}
}

// Stand-in for Firebase Cloud Messaging (Firebase.Messaging): no token and no message ever arrives.
using System;
using System.Collections.Generic;

namespace Firebase.Messaging
{
	public class FirebaseMessage
	{
		public IDictionary<string, string> Data { get; }
	}

	public class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; }
	}

	public class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; }
	}

	public static class FirebaseMessaging
	{
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
	}
}

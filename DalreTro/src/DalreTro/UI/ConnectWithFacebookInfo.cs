/*
 * Info and event structs for a Facebook connect prompt: the info has a fixed Id, and the event
 * returns whatever Id it was given, such as FB_LOGIN.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public struct ConnectWithFacebookInfo : UIInfo
	{
		public bool isDon;

		public ConnectWithFacebookInfo(bool isDon)
		{
			this.isDon = isDon;
		}

		public string Id { get { return "connect with facebook"; } }
	}

	public struct ConnectWithFacebookEvent : UIEvent
	{
		public const string FB_LOGIN = "fb login";

		private string mID;
		public ConnectWithFacebookEvent(string mID)
		{
			this.mID = mID;
		}

		public string Id { get { return mID; } }
	}
}

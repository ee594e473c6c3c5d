/*
 * Info and event structs for a connection error prompt, each able to carry an optional UnityAction
 * callback alongside a type or id string.
 */
using UnityEngine;
using UnityEngine.Events;

namespace DalreTro.UI
{
	public struct ConnectionErrorInfo : UIInfo
	{
		public const string NONE			= "none";
		public const string CLOSE			= "CLOSE";
		public const string PLAY_OFFLINE	= "PLAY OFFLINE";
		public const string TRY_AGAIN		= "CONNECTING ERROR TRY AGAIN";

		public string type;
		public bool isOnline;
		public UnityAction action;

		/// <summary>
		/// Only type is required; when the other arguments are omitted, action stays null and
		/// isOnline is false.
		/// </summary>
		public ConnectionErrorInfo(string type, UnityAction action = null, bool isOnline = false)
		{
			this.type = type;
            this.action = action;
            this.isOnline = isOnline;
        }
		
		public string Id { get { return "connection error"; } }
	}

	public struct ConnectionErrorEvent : UIEvent
	{
		private string id;
		public UnityAction action;

        /// <summary>
        /// Only id is required; action defaults to null.
        /// </summary>
        public ConnectionErrorEvent(string id, UnityAction action = null)
        {
            this.id = id;
            this.action = action;
        }

        public string Id { get { return id; } }
	}
}

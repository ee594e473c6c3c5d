using System.Collections.Generic;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// The player signed in to the offline zone. CustomData holds the player's PlayerData
	/// ("player_data") and the data of the last room join (amount, user_data, ...).
	/// </summary>
	public class User : IUser
	{
		private Zone zone;
		private Dictionary<string, object> customData = new Dictionary<string, object>();

		public User(Zone zone, string name)
		{
			this.zone = zone;
			Name = name;
		}

		public bool Paused
		{
			get
			{
				return false;
			}
		}

		public Room Location { get; set; }

		public string Name { get; set; }

		public IDictionary<string, object> CustomData
		{
			get
			{
				return customData;
			}
		}

		public BaseZoneAdaptor GetBaseZoneAdaptor
		{
			get
			{
				return zone.Adaptor;
			}
		}

		public void addCustomData(string key, object value)
		{
			customData[key] = value;
		}

		/// <summary>
		/// The update as a notification for this user's client.
		/// </summary>
		public NotifyMessage SendUpdatePeerNotification(byte[] update)
		{
			return new NotifyMessage(NotifyTypeCode.UPDATE_PEERS, MessageTypeCode.UPDATE, 0, PayloadTypeCode.JSON, update.Length, update);
		}
	}
}

using System;
using System.Collections.Generic;
using com.zalrenix.server.simplejson;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// A game room made from the client's join properties. A text property is kept as JSONData, so
	/// that the zone adaptor can read the blinds with AsDouble; maxUsers is the number of seats.
	/// The room adaptor (set by the zone adaptor) runs the game.
	/// </summary>
	public class Room : IRoom
	{
		private const string MAX_USERS = "maxUsers";

		private string id;
		private string name;
		private int seats;
		private Dictionary<string, object> properties = new Dictionary<string, object>();
		private List<IUser> joinedUsers = new List<IUser>();
		private List<IUser> subscribedUsers = new List<IUser>();
		private BaseRoomAdaptor adaptor;

		public Room(string id, Dictionary<string, object> props)
		{
			this.id = id;
			foreach (KeyValuePair<string, object> prop in props)
			{
				properties.Add(prop.Key, prop.Value is string ? new JSONData((string)prop.Value) : prop.Value);
			}
			name = (string)props["name"];
			seats = Convert.ToInt32(props[MAX_USERS]);
		}

		public string Id
		{
			get
			{
				return id;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public int maxUsers
		{
			get
			{
				return seats;
			}
		}

		public IList<IUser> JoinedUsers
		{
			get
			{
				return joinedUsers;
			}
		}

		public IList<IUser> SubscribedUsers
		{
			get
			{
				return subscribedUsers;
			}
		}

		public int UserCount
		{
			get
			{
				return joinedUsers.Count;
			}
		}

		public BaseRoomAdaptor Adaptor
		{
			get
			{
				return adaptor;
			}
		}

		public Dictionary<string, object> getProperties()
		{
			return properties;
		}

		public int getMaxUsers()
		{
			return seats;
		}

		public void setAdaptor(BaseRoomAdaptor adaptor)
		{
			this.adaptor = adaptor;
		}

		/// <summary>
		/// A subscribed user (the human) also gets the room's notifications; seated bots do not.
		/// </summary>
		public void addUser(IUser user, bool isSubscribed)
		{
			joinedUsers.Add(user);
			if (isSubscribed)
			{
				subscribedUsers.Add(user);
			}
		}

		public void removeUser(IUser user)
		{
			joinedUsers.Remove(user);
			subscribedUsers.Remove(user);
		}

		/// <summary>
		/// The offline tables notify each player themselves; nothing broadcasts to a room.
		/// </summary>
		public void BroadcastUpdatePeers(sbyte[] paramArrayOfByte, bool paramBoolean)
		{
			throw new NotSupportedException();
		}

		public void BroadcastChat(string paramString1, string paramString2)
		{
			throw new NotSupportedException();
		}
	}
}

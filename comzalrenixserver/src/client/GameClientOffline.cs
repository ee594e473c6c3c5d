using System;
using System.Collections.Generic;
using System.Threading;
using com.zalrenix.server.enums;
using com.zalrenix.server.events;
using com.zalrenix.server.listener;
using com.zalrenix.server.offline;
using com.zalrenix.server.simplejson;

namespace com.zalrenix.server.client
{
	/// <summary>
	/// The in-process client of the offline server: the client part calls it as it calls the
	/// online GameClient, and it answers through the same listeners. Each answer reaches the
	/// listeners through the SynchronizationContext of the thread that called initialize (the
	/// frame thread, where the listeners live), also when a game thread raises it; without a
	/// context the listeners are called at once.
	/// </summary>
	public class GameClientOffline
	{
		/// <summary>
		/// What the game threads call with each notification for the player.
		/// </summary>
		public delegate void RecieveServerResponse(NotifyMessage msg);

		private static GameClientOffline instance;
		private static int roomCount;

		private SynchronizationContext context;
		private Zone zone;
		private User user;
		private List<IZoneRequestListener> zoneListeners = new List<IZoneRequestListener>();
		private List<IRoomRequestListener> roomListeners = new List<IRoomRequestListener>();
		private List<INotifyListener> notifyListeners = new List<INotifyListener>();
		private List<IConnectionRequestListener> connectionListeners = new List<IConnectionRequestListener>();

		private GameClientOffline()
		{
			context = SynchronizationContext.Current;
			zone = new Zone(onZoneResponse);
			zone.Adaptor = new CasinoZoneAdapterOffline(zone);
		}

		public static GameClientOffline Instance
		{
			get
			{
				return instance;
			}
		}

		public static void initialize()
		{
			instance = new GameClientOffline();
		}

		public void AddZoneRequestListener(IZoneRequestListener listener)
		{
			zoneListeners.Add(listener);
		}

		public void AddRoomRequestListener(IRoomRequestListener listener)
		{
			roomListeners.Add(listener);
		}

		public void AddNotificationListener(INotifyListener listener)
		{
			notifyListeners.Add(listener);
		}

		public void AddConnectionRequestListener(IConnectionRequestListener listener)
		{
			connectionListeners.Add(listener);
		}

		/// <summary>
		/// Gives the zone adaptor the handler of the game threads' notifications; the tables it
		/// makes keep it.
		/// </summary>
		public void RegisterClientListner()
		{
			((CasinoZoneAdapterOffline)zone.Adaptor).ResgisterCleintListner(onServerResponse);
		}

		/// <summary>
		/// Signs the player in with the saved PlayerData. The player id is the device's guest id
		/// of the auth request; the reply gives it under "reason", where the client reads it.
		/// </summary>
		public byte sendAuth(string authData)
		{
			JSONNode request = JSON.Parse(authData);
			user = new User(zone, request["guest_id"]);
			PlayerData.Instance.Name = request["player_name"];
			user.addCustomData("player_data", PlayerData.Instance);
			string reply = Util.buildAuthErrorDescription(user.Name).ToString();
			post(() => connectionListeners.ForEach(l => l.onConnectDone(new ConnectEvent(ResultCodes.SUCCESS), reply)));
			return ResultCodes.SUCCESS;
		}

		public byte sendRequestToZone(string request)
		{
			onZoneResponse(zone.Adaptor.onOfflineClientRequest(user, request));
			return ResultCodes.SUCCESS;
		}

		/// <summary>
		/// Joins again the room the player is in; there is no other room to join by id.
		/// </summary>
		public byte JoinRoom(string roomId)
		{
			Room room = user.Location;
			if (room == null || room.Id != roomId)
			{
				post(() => roomListeners.ForEach(l => l.onJoinRoomDone(new RoomEvent(ResponseResultCode.ERROR_JOIN_ROOM_ID, new RoomData(roomId)), null)));
				return ResultCodes.SUCCESS;
			}
			return joinRoom(room);
		}

		public byte JoinRoomWithProperties(Dictionary<string, object> props, Dictionary<string, object> roomData)
		{
			return createRoom(props, roomData, false);
		}

		public byte JoinBounceRoomWithProperties(Dictionary<string, object> props, Dictionary<string, object> roomData)
		{
			return createRoom(props, roomData, true);
		}

		public byte LeaveRoom(string roomId)
		{
			Room room = user.Location;
			if (room != null)
			{
				room.Adaptor.onUserLeaveRequest(user);
			}
			post(() => roomListeners.ForEach(l => l.onLeaveRoomDone(new RoomEvent(ResultCodes.SUCCESS, new RoomData(roomId)))));
			return ResultCodes.SUCCESS;
		}

		/// <summary>
		/// Gives a request (JSON text) to the game of the player's room; its replies come as
		/// notifications.
		/// </summary>
		public byte SendUpdatePeers(byte[] update)
		{
			Room room = user.Location;
			if (room == null)
			{
				return ResultCodes.BAD_REQUEST;
			}
			HandlingResult result = new HandlingResult();
			room.Adaptor.handleUpdatePeersRequest(user, update, result);
			return result.code;
		}

		/// <summary>
		/// A new room from the join properties, set up by the zone adaptor (a cash or a bounce
		/// table); the room data (buy-in amount, avatar, ...) goes to the player's CustomData.
		/// </summary>
		private byte createRoom(Dictionary<string, object> props, Dictionary<string, object> roomData, bool bounce)
		{
			Room room = new Room("" + Interlocked.Increment(ref roomCount), props);
			foreach (KeyValuePair<string, object> data in roomData)
			{
				user.addCustomData(data.Key, data.Value);
			}
			HandlingResult result = new HandlingResult();
			if (bounce)
			{
				zone.Adaptor.handleCreateBounceRoomRequest(user, room, result);
			}
			else
			{
				zone.Adaptor.handleCreateRoomRequest(user, room, result);
			}
			return joinRoom(room);
		}

		/// <summary>
		/// Seats the player; on success the description is the table (refresh_table).
		/// </summary>
		private byte joinRoom(Room room)
		{
			HandlingResult result = new HandlingResult();
			room.Adaptor.handleUserJoinRequest(user, ref result);
			if (result.code == ResultCodes.SUCCESS)
			{
				room.addUser(user, true);
				user.Location = room;
			}
			RoomEvent roomEvent = new RoomEvent(result.code, new RoomData(room.Id));
			post(() => roomListeners.ForEach(l => l.onJoinRoomDone(roomEvent, result.description)));
			return ResultCodes.SUCCESS;
		}

		private void onZoneResponse(ResponseMessage response)
		{
			ZoneRequestEvent zoneEvent = new ZoneRequestEvent(response.ResultCode, StringHelperClass.NewString(response.PayLoad));
			post(() => zoneListeners.ForEach(l => l.onZoneRequestDone(zoneEvent)));
		}

		private void onServerResponse(NotifyMessage msg)
		{
			UpdateEvent updateEvent = new UpdateEvent(msg.PayLoad);
			post(() => notifyListeners.ForEach(l => l.onUpdatePeersReceived(updateEvent)));
		}

		private void post(Action callback)
		{
			if (context == null)
			{
				callback();
			}
			else
			{
				context.Post(state => callback(), null);
			}
		}
	}
}

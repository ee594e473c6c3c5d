// Stand-in for the online game-server client. No game server exists here: the client keeps what
// the code sets, never connects, and reports every connect and every zone or room request to its
// listeners as a connection error; peer updates and chat just fail.
using System.Collections.Generic;
using com.zalrenix.server.command;
using com.zalrenix.server.events;
using com.zalrenix.server.listener;

namespace com.zalrenix.server.client
{
	public class GameClient
	{
		const byte NO_SERVER = ResponseResult.CONNECTION_ERR;

		public static GameClient Instance { get; private set; }

		public static int recoveryAllowanceTime;

		public static void initialize()
		{
			Instance = new GameClient();
		}

		public static void setRecoveryAllownceTime(int seconds)
		{
			recoveryAllowanceTime = seconds;
		}

		public string host, apiKey, authId, authData;
		public int port;
		public int sessionId;
		public byte connectionState = ConnectionState.DISCONNECTED;

		public bool isConnected { get { return false; } }
		public bool IsNotConnected { get { return !isConnected; } }

		readonly List<IZoneRequestListener> zoneListeners = new List<IZoneRequestListener>();
		readonly List<IRoomRequestListener> roomListeners = new List<IRoomRequestListener>();
		readonly List<INotifyListener> notifyListeners = new List<INotifyListener>();
		readonly List<IConnectionRequestListener> connectionListeners = new List<IConnectionRequestListener>();

		public void AddZoneRequestListener(IZoneRequestListener listener) { zoneListeners.Add(listener); }
		public void AddRoomRequestListener(IRoomRequestListener listener) { roomListeners.Add(listener); }
		public void AddNotificationListener(INotifyListener listener) { notifyListeners.Add(listener); }
		public void AddConnectionRequestListener(IConnectionRequestListener listener) { connectionListeners.Add(listener); }

		/// <summary>
		/// The attempt is made (SUCCESS); its outcome, no server, goes to the listeners.
		/// </summary>
		public byte Connect()
		{
			foreach (IConnectionRequestListener listener in connectionListeners)
				listener.onConnectDone(new ConnectEvent(NO_SERVER), null);
			return ResponseResult.SUCCESS;
		}

		public byte RecoverConnection() { return Connect(); }

		/// <summary>
		/// Nothing is connected, so there is nothing to end.
		/// </summary>
		public byte Disconnect() { return ResponseResult.SUCCESS; }

		public byte sendRequestToZone(string request)
		{
			foreach (IZoneRequestListener listener in zoneListeners)
				listener.onZoneRequestDone(new ZoneRequestEvent(NO_SERVER, request));
			return NO_SERVER;
		}

		public byte JoinRoom(string roomId) { return JoinFailed(); }
		public byte JoinRoomWithProperties(Dictionary<string, object> props, Dictionary<string, object> roomData) { return JoinFailed(); }
		public byte JoinDoubleOrNothingGame(Dictionary<string, object> props, Dictionary<string, object> roomData) { return JoinFailed(); }
		public byte JoinSitAndGoGame(Dictionary<string, object> props, Dictionary<string, object> roomData) { return JoinFailed(); }
		public byte JoinSNGTournaments(int gameType, Dictionary<string, object> props, Dictionary<string, object> roomData) { return JoinFailed(); }
		public byte JoinPVTTableHoldemWithProperties(Dictionary<string, object> props, Dictionary<string, object> roomData) { return JoinFailed(); }
		public byte JoinPVTTableHoldemWithID(Dictionary<string, object> props, Dictionary<string, object> roomData) { return JoinFailed(); }
		public byte JoinPVTTableSngWithProperties(Dictionary<string, object> props, Dictionary<string, object> roomData) { return JoinFailed(); }
		public byte JoinPVTTableSngWithID(Dictionary<string, object> props, Dictionary<string, object> roomData) { return JoinFailed(); }

		byte JoinFailed()
		{
			foreach (IRoomRequestListener listener in roomListeners)
				listener.onJoinRoomDone(new RoomEvent(NO_SERVER, null), null);
			return NO_SERVER;
		}

		public byte LeaveRoom(string roomId)
		{
			foreach (IRoomRequestListener listener in roomListeners)
				listener.onLeaveRoomDone(new RoomEvent(NO_SERVER, null));
			return NO_SERVER;
		}

		public byte LeaveRoomForPVT(string roomId)
		{
			foreach (IRoomRequestListener listener in roomListeners)
				listener.onLeaveRoomDoneForPVT(new RoomEvent(NO_SERVER, null));
			return NO_SERVER;
		}

		public byte SendUpdatePeers(byte[] update) { return NO_SERVER; }

		public byte SendChat(string message) { return NO_SERVER; }
	}
}

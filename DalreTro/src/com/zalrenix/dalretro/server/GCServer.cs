using System.Collections;
using System;
using System.Collections.Generic;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.network;
using com.zalrenix.dalretro.util;
using com.zalrenix.server.client;
using com.zalrenix.server.events;
using com.zalrenix.server.listener;
using DalreTro.UI;
using UnityEngine;
using UnityEngine.Events;
using com.zalrenix.server.simplejson;
using com.zalrenix.dalretro.data;
using com.zalrenix.server.enums;
using com.zalrenix.dalretro.support;
using com.zalrenix.dalretro.privateTable;

namespace com.zalrenix.dalretro.server {
	/// <summary>
	/// Receives every callback from the game client, online or offline, and forwards the ones the
	/// game cares about to GCHandler. Callbacks with empty bodies are ones the game does not use.
	/// </summary>
	public class GCServer : MonoBehaviour, IServer, IZoneRequestListener, IRoomRequestListener, INotifyListener, IConnectionRequestListener {

		/// <summary>
		/// Becomes true on the first call to connect, so every later call shows the
		/// server-connection alert while it retries.
		/// </summary>
		public bool isOnceConnected=false;

		#region ConnectionRequestListener
		/// <summary>
		/// On connect done.
		/// </summary>
		/// <param name="connectEvent">Connect event.</param>
		/// <param name="respMsg">Resp message.</param>
		public void onConnectDone(ConnectEvent connectEvent, string respMsg) {
			// Only SUCCESS sends the response on to the game. A recovered connection keeps its
			// existing session, so the game is not told again.
			byte resultCode = connectEvent.getResult();	
			switch(resultCode) {

			case ResultCodes.SUCCESS:

				CDebug.GServer.Log ("Successfully Connected to Game Server " + respMsg);
				// The server's reply text is passed on as is, and the connection handler parses
				// it.
				GCHandler.HandleResponse ( GCListener.CONNECTION, respMsg);
						
				break;
				
			case ResultCodes.CONNECTION_RECOVERED :
				CDebug.GServer.Log (" Connection Successfully Recovered. ");
				break; 
		
			// A recoverable drop is only logged here. The retry happens in connect, which calls
			// RecoverConnection while sessionId is nonzero.
			case ResultCodes.CONNECTION_RECOVERABLE  :
				CDebug.GServer.Alert ("Connection Error Recoverable" );
				break;
				
			default:
				CDebug.Error (" Game Client Connection Error  : " + resultCode);
				break;
			}
		}

		/// <summary>
		/// On disconnect done.
		/// </summary>
		/// <param name="connectEvent">Connect event.</param>
		public void onDisconnectDone(ConnectEvent connectEvent) {
			byte resultCode = connectEvent.getResult();
			switch(resultCode) {
				
			case ResultCodes.SUCCESS:
				CDebug.GServer.Log (" Successfully Disconnected .");
				break;

			default:
				CDebug.Error (" Game Client Unexpected error on Disconnect done. ");
				break;
			}
		}

		/// <summary>
		/// Ons the init UDP done.
		/// </summary>
		/// <param name="resultCode">Result code.</param>
		public void onInitUDPDone(byte resultCode) {
			CDebug.GServer.Alert(" No implementation of UDP In Init  " + resultCode);
		}
		#endregion //ConnectionRequestListener

		#region NotifyListener
		public void onUpdatePeersReceived(UpdateEvent updateEvent) {
			// Update payloads arrive as bytes and are decoded as UTF-8 before they are routed as
			// NOTIFY.
			string resp = C.GetUtf8String(updateEvent.getUpdate());
			CDebug.GServer.Log( " Update Peers Received  " + resp);
			GCHandler.HandleResponse ( GCListener.NOTIFY, resp);
		}

		/// <summary>
		/// On the chat received.
		/// </summary>
		/// <param name="chatEvent">Chat event.</param>
		public void onChatReceived(ChatEvent chatEvent) {
			// Chat messages go through the same NOTIFY route as peer updates, so the handler has
			// to tell the two apart by their content.
			GCHandler.HandleResponse ( GCListener.NOTIFY, chatEvent.getMessage());
		}

		/// <summary>
		/// On the user joined room.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		/// <param name="username">Username.</param>
		public void onUserJoinedRoom(RoomData eventObj, string username) {
			CDebug.GServer.Msg( username + " on User Joined Room " + eventObj.getId());
		}

		/// <summary>
		/// On the user left room.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		/// <param name="username">Username.</param>
		public void onUserLeftRoom(RoomData eventObj, string username) {
			CDebug.GServer.Log("User Left Room ");
		}

		/// <summary>
		/// Ons the user paused.
		/// </summary>
		/// <param name="locid">Locid.</param>
		/// <param name="isLobby">If set to <c>true</c> is lobby.</param>
		/// <param name="username">Username.</param>
		public void onUserPaused(string locid, bool isLobby, string username) {
			CDebug.GServer.Log ("onUserPaused " + username);
		}

		/// <summary>
		/// Ons the user resumed.
		/// </summary>
		/// <param name="locid">Locid.</param>
		/// <param name="isLobby">If set to <c>true</c> is lobby.</param>
		/// <param name="username">Username.</param>
		public void onUserResumed(string locid, bool isLobby, string username) {
			CDebug.GServer.Log ("On User Resumed " + username) ;
		}

		/// <summary>
		/// Ons the game started.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="roomId">Room identifier.</param>
		/// <param name="nextTurn">Next turn.</param>
		public void onGameStarted(string sender, string roomId, string nextTurn) {
		}

		/// <summary>
		/// Ons the game stopped.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="roomId">Room identifier.</param>
		public void onGameStopped(string sender, string roomId) {
		}

		/// <summary>
		/// Ons the move completed.
		/// </summary>
		/// <param name="moveEvent">Move event.</param>
		public void onMoveCompleted(MoveEvent moveEvent) {
		}

		/// <summary>
		/// Ons the private chat received.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="message">Message.</param>
		public void onPrivateChatReceived(string sender, string message) {
		}

		/// <summary>
		/// Ons the room created.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onRoomCreated(RoomData eventObj) {
		}

		/// <summary>
		/// Ons the room destroyed.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onRoomDestroyed(RoomData eventObj) {
		}

		/// <summary>
		/// Ons the user change room property.
		/// </summary>
		/// <param name="roomData">Room data.</param>
		/// <param name="sender">Sender.</param>
		/// <param name="properties">Properties.</param>
		/// <param name="lockedPropertiesTable">Locked properties table.</param>
		public void onUserChangeRoomProperty(RoomData roomData, string sender, System.Collections.Generic.Dictionary<string, object> properties, System.Collections.Generic.Dictionary<string, string> lockedPropertiesTable) {
		}

		/// <summary>
		/// Ons the user joined lobby.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		/// <param name="username">Username.</param>
		public void onUserJoinedLobby(LobbyData eventObj, string username) {
		}

		/// <summary>
		/// Ons the user left lobby.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		/// <param name="username">Username.</param>
		public void onUserLeftLobby(LobbyData eventObj, string username) {
		}
		#endregion   //NotifyListener

		#region RoomRequestListener
		/// <summary>
		/// Ons the join room done.
		/// </summary>
		/// <param name="roomEvent">Room event.</param>
		/// <param name="respJson">Resp json.</param>
		public void onJoinRoomDone(RoomEvent roomEvent, string respJson) {
			switch(roomEvent.getResult()) {
				
			case ResultCodes.SUCCESS:
				// The room id is saved before the response is handled. LEAVE_ROOM and
				// LEAVE_ROOM_FOR_PVT later read it back from playerInfo.roomId.
				string id = roomEvent.getData().getId();
				UserInfo.Instance.playerInfo.roomId = id;
				UserInfo.Instance.isJoinRoomDone = true;
				CDebug.GServer.Log (" Join room done successfully " + respJson);
				GCHandler.HandleResponse (GCListener.JOIN_ROOM, respJson); 
				break;
				
			default:
				// On failure the "join_room" event is still raised, so any queued join request
				// gets answered and removed instead of being resent forever.
				UserInfo.Instance.isJoinRoomDone = false;
				GCHandler.InvokeResponse ("join_room");

				CDebug.GServer.Log (roomEvent.getResult() + " Join room done Fails " + respJson);
				break;
			}
		}

		/// <summary>
		/// Ons the leave room done.
		/// </summary>
		/// <param name="roomEvent">Room event.</param>
		public void onLeaveRoomDone(RoomEvent roomEvent) {
			byte resultCode = roomEvent.getResult();
			switch(resultCode) {
				
			case ResultCodes.SUCCESS:
				CDebug.GServer.Log (" Leave room done successfully ");
				// Raising "leave_room" ends the dispatcher request whose queryType is
				// "leave_room". A failed leave raises nothing, so that request stays queued and is
				// resent.
				GCHandler.InvokeResponse ("leave_room"); 
				break;
				
			default:
				CDebug.GServer.Log (" Leave room done Fails " + resultCode);
				break;
			}
		}

		public void onLeaveRoomDoneForPVT(RoomEvent roomEvent) {
			byte resultCode = roomEvent.getResult();
			switch(resultCode) {
				
			case ResultCodes.SUCCESS:
				CDebug.GServer.Log (" Leave room done successfully for pvt");
				// Does the same as onLeaveRoomDone for the private-table leave request, but uses
				// its own response key.
				GCHandler.InvokeResponse ("leave_room_for_pvt"); 
				break;
				
			default:
				CDebug.GServer.Log (" Leave room done Fails for pvt " + resultCode);
				break;
			}
		}

		/// <summary>
		/// Ons the get live room info done.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onGetLiveRoomInfoDone(LiveRoomInfoEvent eventObj) {
		} 

		/// <summary>
		/// Ons the invoke room RPC done.
		/// </summary>
		/// <param name="rpcEvent">Rpc event.</param>
		public void onInvokeRoomRPCDone(RPCEvent rpcEvent) {
		}

		/// <summary>
		/// Ons the lock properties done.
		/// </summary>
		/// <param name="result">Result.</param>
		public void onLockPropertiesDone(byte result) {
		}

		/// <summary>
		/// Ons the set custom room data done.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onSetCustomRoomDataDone(LiveRoomInfoEvent eventObj) {
		}

		/// <summary>
		/// Ons the subscribe room done.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onSubscribeRoomDone(RoomEvent eventObj) {
		}

		/// <summary>
		/// Ons the unlock properties done.
		/// </summary>
		/// <param name="result">Result.</param>
		public void onUnlockPropertiesDone(byte result) {
		}

		/// <summary>
		/// Ons the un subscribe room done.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onUnSubscribeRoomDone(RoomEvent eventObj) {
		}
		
		/// <summary>
		/// Ons the update property done.
		/// </summary>
		/// <param name="liveRoomInfoEvent">Live room info event.</param>
		public void onUpdatePropertyDone(LiveRoomInfoEvent liveRoomInfoEvent) {
		}
		#endregion	//RoomRequestListener

		#region SERVER

		/// <summary>
		/// Must run before connect or the dispatcher. It creates the client singleton and attaches
		/// this object to all four listener kinds.
		/// </summary>
		public void RegisterGameClientListnerOnline() {
			GameClient.initialize ();
			GameClient gClient = GameClient.Instance;
			gClient.AddZoneRequestListener(this);
			gClient.AddRoomRequestListener(this);
			gClient.AddNotificationListener(this);
			gClient.AddConnectionRequestListener(this);

			//set data  
			GameClient.setRecoveryAllownceTime (NetworkData.Instance.recoveryAllowanceTime);
			CDebug.GServer.Log (" Game Object is Created and Listener is Attached. ");
		}

		public void disconnectOnline() {
			GameClient  gClient = GameClient.Instance;
			if (gClient != null && gClient.isConnected) {
				CDebug.GServer.Log (" Call for disconnect .");
				gClient.Disconnect ();
			}
		}

		/// <summary>
		/// Loops until the client reports it is connected. Each pass first waits for the internet
		/// check, then waits out any connection attempt already running.
		/// </summary>
		public IEnumerator connect(UnityAction onCompleted = null) {
			InitGameClient ();

			UserInfo uInfo = UserInfo.Instance;
			GameClient gClient = GameClient.Instance;

			// Skipped on the first call, so the alert appears only on reconnects. The alert is
			// hidden once the connection succeeds.
			if(isOnceConnected){
				UIManager.Instance.showUI (ScreenInfo.AlertServerConnection);
			}
			isOnceConnected = true;
			while (true) {
				yield return StartCoroutine(GetComponent<NetworkManager>().isInternetConnected(null));
				// Starting a new Connect or Recover while one is still in progress would overlap
				// two attempts, so this waits for the current one to finish.
				while (gClient.connectionState == ConnectionState.CONNECTING) {						
					yield return null;
				}
				if (gClient.isConnected) {
					if (onCompleted != null) {
						onCompleted ();
					}			
					UIManager.Instance.hideUI (ScreenInfo.AlertServerConnection);
					yield break;
				} else {
					byte resultCode;
					// A zero sessionId means there has never been a session, so the client does a
					// full connect with the auth id. Otherwise it recovers the session using the
					// player id.
					if(gClient.sessionId == 0){
						gClient.authId = uInfo.authId;

						resultCode = gClient.Connect ();
					}else{
						gClient.authId = uInfo.playerInfo.playerId;
						resultCode = gClient.RecoverConnection();
					}
				// A failure is only logged. The loop waits one frame and tries again, with no
				// limit on attempts.
				if(resultCode != ResultCodes.SUCCESS) {
					CDebug.Error (" Game Client Server Connection Failed : - ", resultCode);
					}
				}
				yield return null;
			}
		}

		/// <summary>
		/// True once a host has been set for the game server. The dispatcher will not start
		/// connecting until this is true.
		/// </summary>
		public bool isAddressLoaded {
			get {
				ServerAddress address = NetworkInfo.Instance.gCAddress;
				return !string.IsNullOrEmpty (address.host);
			}
		}

		/// <summary>
		/// Copies the address, API key and auth payload onto the client. This runs at the start of
		/// every connect, so changed settings take effect on the next retry.
		/// </summary>
		void InitGameClient () {
			GameClient gClient = GameClient.Instance;
			ServerAddress address = NetworkInfo.Instance.gCAddress;
			CDebug.GServer.Log ("Game Client intialize " + address);
			JSONNode authRequest = JsonTags.GetAuthRequest();	
			string jStr = authRequest.ToString();
			gClient.host = address.host;
			gClient.port = address.port;
			gClient.apiKey = address.apiKey;
			gClient.authId = UserInfo.Instance.authId;
			gClient.authData = jStr;
		}

		#endregion

		/// <summary>
		/// In bounce_poker mode only the offline client is in use, so the online client is not
		/// disconnected there.
		/// </summary>
		void OnApplicationQuit(){
			if(CasinoData.Instance.gameMode == GameType.bounce_poker){
				DisconnectOffline();
			}else{

				disconnectOnline();
			}

		}

		#region SERVER OFFLINE
		public void RegisterGameClientListnerOffline() {
			GameClientOffline.initialize ();
			GameClientOffline gClient = GameClientOffline.Instance;
			gClient.AddZoneRequestListener(this);
			gClient.AddRoomRequestListener(this);
			gClient.AddNotificationListener(this);
			gClient.AddConnectionRequestListener(this);
			// The offline client has no transport, so this call sets up its request handling.
			gClient.RegisterClientListner();//to set the request

			CDebug.GServer.Log ("offline Game Object is Created and Listener is Attached. ");
		}

		public void DisconnectOffline(){
		}
		#endregion
		
		#region ZONE REQUEST LISTENER
		/// <summary>
		/// Ons the zone request done.
		/// </summary>
		/// <param name="zoneEvent">Zone event.</param>
		public void onZoneRequestDone( ZoneRequestEvent zoneEvent) {
			// Only SUCCESS reaches the game. BAD_REQUEST and other results are logged and leave
			// the request queued, so it is resent.
			byte resultCode = zoneEvent.getResult ();
			string message = zoneEvent.getData ();
			switch(resultCode) {
				
			case ResultCodes.SUCCESS:
				CDebug.GServer.Log (" ZoneRequest Done  Successfully " + message);
				GCHandler.HandleResponse (GCListener.ZONE, message);
				break;
				
			case ResultCodes.BAD_REQUEST:
				CDebug.Error (" BAD_REQUEST on ZoneRequestDone " + message.ToString());
				break;
				
			default:
				CDebug.Error (" Default on ZoneRequestDone. Message :  " + message.ToString() + " Result : " + resultCode);
				break;
			}
		}

		/// <summary>
		/// Ons the invoke zone RPC done.
		/// </summary>
		/// <param name="rpcEvent">Rpc event.</param>
		public void onInvokeZoneRPCDone(RPCEvent rpcEvent) {
		}
		
		/// <summary>
		/// Ons the create room done.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onCreateRoomDone(RoomEvent eventObj) {
		}

		/// <summary>
		/// Ons the delete room done.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onDeleteRoomDone(RoomEvent eventObj) {
		}

		/// <summary>
		/// Ons the get all rooms done.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onGetAllRoomsDone(AllRoomsEvent eventObj) {
		}

		/// <summary>
		/// Ons the get live user info done.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onGetLiveUserInfoDone(LiveUserInfoEvent eventObj) {
		}
		
		/// <summary>
		/// Ons the get matched rooms done.
		/// </summary>
		/// <param name="matchedRoomsEvent">Matched rooms event.</param>
		public void onGetMatchedRoomsDone(MatchedRoomsEvent matchedRoomsEvent) {
		}

		/// <summary>
		/// Ons the get online users done.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onGetOnlineUsersDone(AllUsersEvent eventObj) {
		}

		/// <summary>
		/// Ons the set custom user data done.
		/// </summary>
		/// <param name="eventObj">Event object.</param>
		public void onSetCustomUserDataDone(LiveUserInfoEvent eventObj) {
		}
		#endregion  //ZONE REQUEST LISTENER
	}//end
}//ns

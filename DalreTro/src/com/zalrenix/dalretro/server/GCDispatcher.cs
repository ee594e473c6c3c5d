/*
 * Queues outgoing game-server requests and resends each one on a fixed interval until a response
 * event of the same type arrives. SendRequest hooks a listener on GCHandler.gCServerEvent for each
 * request; when it fires with the request's queryType, the listener drops the request and itself
 * and runs the completion callback. One of two per-frame coroutines, chosen by game mode, walks
 * the online or offline queue and turns each request's sendType into a GameClient or
 * GameClientOffline call. The online loop also reconnects through GCServer when needed.
 * ResponseHandler adds static helpers that parse a JSON response and check its status_code.
 */
using System.Collections;
using System.Collections.Generic;
using DalreTro.UI;
using UnityEngine;
using UnityEngine.Events;
using com.zalrenix.server.client;
using com.zalrenix.server.enums;
using com.zalrenix.server.simplejson;
using com.zalrenix.dalretro.network;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.support;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.privateTable;

namespace com.zalrenix.dalretro.server {
	/// <summary>
	/// GetComponent&lt;GCServer&gt;() in the online loop depends on this attribute keeping GCServer
	/// on the same object.
	/// </summary>
	[RequireComponent(typeof(GCServer), typeof(MCServer))]
	public class GCDispatcher : MonoBehaviour {		
		/// <summary>
		/// These are the sendType codes. sendRequestOnline handles every code except AUTH and
		/// STOP_THREAD. sendRequestOffline handles only codes 1 to 9. Any other code hits the
		/// default branch and is logged as a failure.
		/// </summary>
		public const byte SEND_REQUEST_ZONE = 1;
		public const byte JOIN_ROOM_ID = 2;
		public const byte JOIN_ROOM_PROPERTIES = 3;
		public const byte LEAVE_ROOM = 4;
		public const byte READY_TO_PLAY = 5;
		public const byte SEND_OTHER_PLAYER_PROFILE_INFO_REQUEST = 6;
		public const byte REJOIN_TABLE = 7;
		public const byte AUTH = 8;
		public const byte STOP_THREAD = 9;
		public const byte DOUBLE_OR_NOTHING = 10;
		public const byte SIT_N_GO = 11;
		public const byte SNG_BLACK_TIE = 12;
		public const byte SNG_MILLIONAIRE = 13;
		public const byte SNG_BILLIONAIRE = 14;
		public const byte CREATE_PVT_TABLE_HOLDEM = 15;
		public const byte JOIN_PVT_TABLE_HOLDEM = 16;
		public const byte CREATE_PVT_TABLE_SNG = 17;
		public const byte JOIN_PVT_TABLE_SNG = 18;
		public const byte LEAVE_ROOM_FOR_PVT = 19;

		/// <summary>
		/// StartCoroutine and StopCoroutine use these names as strings, so they must match the
		/// coroutine method names exactly.
		/// </summary>
		private const string DISPATCHER_ONLINE = "AwakeServerDispatcherOnline";
		private const string DISPATCHER_OFFLINE = "AwakeServerDispatcherOffline";
		//singleton
		private static GCDispatcher _Instance;
		private static Dictionary<string,int> ep;
		public static GCDispatcher Instance {
			get{
				return _Instance;
			}
		}
		
		/// <summary>
		/// requestListOnline and onlineListeners are always changed together, so
		/// DisconnectGameClient can unhook every online listener. Offline listeners are not tracked
		/// in a list.
		/// </summary>
		private List<DispatcherRequest> requestListOnline = new List<DispatcherRequest>();
		private List<DispatcherRequest> requestListOffline = new List<DispatcherRequest>();
		private List<UnityAction<string>> onlineListeners = new List<UnityAction<string>>();

		void Awake() {
			_Instance = this;
		}

		/// <summary>
		/// The mode is read at each call, so AwakeDispatcher starts whichever loop matches the mode
		/// at that moment.
		/// </summary>
		string dispatcherName{
			get{
				return CasinoData.Instance.gameMode == GameType.bounce_poker ? DISPATCHER_OFFLINE : DISPATCHER_ONLINE;
			}
		}

		#region AWAKE_DISPATCHER
		/// <summary>
		/// Requests passed to SendRequest are only queued; nothing is sent until a loop coroutine
		/// is running.
		/// </summary>
		public void AwakeDispatcher() {
			StartCoroutine (dispatcherName);
		}

		/// <summary>
		/// The request stays queued and is resent every sendRefreshRate seconds until a matching
		/// response arrives. onCompleted then runs once, because the listener removes itself when
		/// it fires.
		/// </summary>
		public void SendRequest(DispatcherRequest dRequest, UnityAction onCompleted = null) {
			// The variable is declared before the lambda is assigned so the lambda can pass itself
			// to RemoveListener.
			UnityAction<string> serverEvent = null;
			serverEvent = delegate(string respType) {
				// Matching is by string equality alone, so any response of that type completes the
				// request.
				if(respType == dRequest.queryType) {
					if(CasinoData.Instance.gameMode == GameType.bounce_poker){
						// In bounce_poker mode, verify_purchase is the only request queued online,
						// so it is removed from the online queue.
						if(dRequest.queryType == "verify_purchase"){
							RemoveOnlineRequestInQueue(dRequest, serverEvent);
						}else{
						requestListOffline.Remove(dRequest);
						GCHandler.gCServerEvent.RemoveListener(serverEvent);
						}						
					}else{
					RemoveOnlineRequestInQueue(dRequest, serverEvent);
					}
					if(onCompleted != null) {
						onCompleted();
					} 
				}
				else if(CasinoData.Instance.gameMode == GameType.bounce_poker && respType == "join_room" && dRequest.queryType == "bounce_poker") { //Bounce poker
					requestListOffline.Remove(dRequest);
					GCHandler.gCServerEvent.RemoveListener(serverEvent);
					if(onCompleted !=null){
						onCompleted();
					}
				}
			};
			if(CasinoData.Instance.gameMode == GameType.bounce_poker) {
				if(dRequest.queryType == "verify_purchase"){
					// Starts the online loop so verify_purchase is sent over the online client
					// while bounce_poker mode is active.
					StartCoroutine (DISPATCHER_ONLINE);
					AddOnlineRequestInQueue(dRequest, serverEvent);
				}
				else{
				GCHandler.gCServerEvent.AddListener(serverEvent);
				requestListOffline.Add(dRequest);
				}//offline request
			} else {
				AddOnlineRequestInQueue(dRequest, serverEvent);
			}
		}


		void AddOnlineRequestInQueue(DispatcherRequest dRequest, UnityAction<string> serverEvent) {
			GCHandler.gCServerEvent.AddListener(serverEvent);
			requestListOnline.Add(dRequest);
			onlineListeners.Add(serverEvent);
		}

		void RemoveOnlineRequestInQueue(DispatcherRequest dRequest, UnityAction<string> serverEvent) {
			requestListOnline.Remove (dRequest);
			onlineListeners.Remove (serverEvent);
			GCHandler.gCServerEvent.RemoveListener (serverEvent);
		}
		#region ONLINE
		IEnumerator AwakeServerDispatcherOnline() {

			GameClient gClient = GameClient.Instance;
			NetworkData nData = NetworkData.Instance;

			GCServer gServer = GetComponent<GCServer>();
			
			int requestCount = 0;
			
			while(true) {					
				// Sending waits while GCServer.connect runs, and that coroutine only finishes once
				// the client is connected. Nothing is attempted until a host address is known.
				if(gClient.IsNotConnected && gServer.isAddressLoaded) {
					yield return StartCoroutine( gServer.connect(null)); 
				}
				// The count is read once per frame, so requests added during the pass wait for the
				// next frame.
				requestCount = requestListOnline.Count;	
				if(requestCount == 0) {
					yield return null;
				}
				for(int i = 0; i < requestCount; i++) {
					
					DispatcherRequest dRequest = requestListOnline[i];
					// A time of -1 sends on the first pass. Example: with sendRefreshRate 2 and
					// deltaTime 0.5, time is 0.5 after the send frame, then 1.0, 1.5 and 2.0. The
					// fifth frame sends again, so the resend interval is 2 seconds.
					if(dRequest.time == -1f || dRequest.time >= nData.sendRefreshRate) {						
						sendRequestOnline(dRequest);
						dRequest.time = 0f;
					}
					// deltaTime is added even on the frame that sends, so the interval counts from
					// that frame.
					dRequest.time += Time.deltaTime;
				}				
				yield return null;				
			}
		}

		/// <summary>
		/// resultCode starts as BAD_REQUEST, so an unknown sendType is also reported as a failure.
		/// A failed send leaves the request queued for the next interval.
		/// </summary>
		void sendRequestOnline(DispatcherRequest dRequest) {
			
			GameClient gClient = GameClient.Instance;
			byte resultCode = ResultCodes.BAD_REQUEST;
			switch(dRequest.sendType) {

			case SEND_REQUEST_ZONE:
				resultCode = gClient.sendRequestToZone (dRequest.request);
				break;
	
			case JOIN_ROOM_ID:
				resultCode = gClient.JoinRoom(PrivateTableInvitationInfo.Instance.privateTableProperties.roomId);
				break; 
				
			case JOIN_ROOM_PROPERTIES:
				// Properties and room data are read from JsonTags at each send, so a resend
				// carries the current values.
				resultCode = gClient.JoinRoomWithProperties(JsonTags.GetRoomProperties(), JsonTags.GetRoomData ("cash_games"));
				break;

			case LEAVE_ROOM: 
				resultCode = gClient.LeaveRoom(UserInfo.Instance.playerInfo.roomId);
				break; 
					
			case READY_TO_PLAY: 
				// READY_TO_PLAY, SEND_OTHER_PLAYER_PROFILE_INFO_REQUEST and REJOIN_TABLE all send
				// dRequest.request as a UTF-8 peer update.
				resultCode = gClient.SendUpdatePeers(C.GetUtf8Bytes(dRequest.request));
				break;

			case SEND_OTHER_PLAYER_PROFILE_INFO_REQUEST:
				resultCode = gClient.SendUpdatePeers(C.GetUtf8Bytes(dRequest.request));
				break; 
					
			case REJOIN_TABLE:
				resultCode = gClient.SendUpdatePeers(C.GetUtf8Bytes(dRequest.request));
				break; 
				
			case DOUBLE_OR_NOTHING:
				resultCode = gClient.JoinDoubleOrNothingGame(JsonTags.GetDoubleOrNothingRoomProperties(),JsonTags.GetRoomData ("double_or_nothing_game"));
				break;

			case SIT_N_GO:
				resultCode = gClient.JoinSitAndGoGame(JsonTags.GetSnGRoomProperties("sit_and_go_game"), JsonTags.GetRoomData ("sit_and_go_game"));
				break;

			case SNG_MILLIONAIRE:
				resultCode = gClient.JoinSNGTournaments(GameType.sng_millionaire,JsonTags.GetSnGRoomProperties("sng_millionaire"),JsonTags.GetRoomData ("sng_millionaire"));
				break;
				
			case SNG_BILLIONAIRE:
				resultCode = gClient.JoinSNGTournaments(GameType.sng_billionaire,JsonTags.GetSnGRoomProperties("sng_billionaire"),JsonTags.GetRoomData ("sng_billionaire"));
				break;

			case SNG_BLACK_TIE:
				resultCode = gClient.JoinSNGTournaments(GameType.sng_black_tie,JsonTags.GetSnGRoomProperties("sng_black_tie"),JsonTags.GetRoomData ("sng_black_tie"));
				break;

			case CREATE_PVT_TABLE_HOLDEM:
				resultCode = gClient.JoinPVTTableHoldemWithProperties(JsonTags.GetPVTTableProperties("pvt_table_holdem"),JsonTags.GetRoomData ("pvt_table_holdem"));
				break;
				
			case JOIN_PVT_TABLE_HOLDEM:
				resultCode = gClient.JoinPVTTableHoldemWithID(JsonTags.GetJoiningPVTTableProperties("pvt_table_holdem"),JsonTags.GetJoiningRoomData ("pvt_table_holdem"));
				break;

			case CREATE_PVT_TABLE_SNG:
				resultCode = gClient.JoinPVTTableSngWithProperties(JsonTags.GetPVTTableProperties("pvt_table_sng"),JsonTags.GetRoomData ("pvt_table_sng"));
				break;
				
			case JOIN_PVT_TABLE_SNG:
				resultCode = gClient.JoinPVTTableSngWithID(JsonTags.GetJoiningPVTTableProperties("pvt_table_sng"),JsonTags.GetJoiningRoomData ("pvt_table_sng"));
				break;

			case LEAVE_ROOM_FOR_PVT: 
				resultCode = gClient.LeaveRoomForPVT(UserInfo.Instance.playerInfo.roomId);
				break; 

			default:
				CDebug.MServer.Alert (" Request Type Not Defined ");
				break;	
			}
			// A failure is only logged here; retrying is left to the loop's timer.
			if(resultCode != ResultCodes.SUCCESS) {
				CDebug.MServer.Alert ("Send Custom Message Failed " + resultCode);
			}
		}

		/// <summary>
		/// Stops the send loop before disconnecting, so the loop does not reconnect right away. A
		/// failed disconnect retries on the next frame with no limit.
		/// </summary>
		public void DisconnectGameClient(UnityAction onComplete = null) {
			StopCoroutine (DISPATCHER_ONLINE);
			byte resultCode = GameClient.Instance.Disconnect ();
			if (resultCode == ResultCodes.SUCCESS) {
				// Clears pending requests only after a successful disconnect. Their listeners are
				// removed as well.
				requestListOnline.Clear ();
				// Unhooks only the listeners that SendRequest registered for the online queue.
				foreach (UnityAction<string> listener in onlineListeners) {
					GCHandler.gCServerEvent.RemoveListener (listener);
				}
				onlineListeners.Clear ();
				if (onComplete != null) {
					onComplete ();
				}
			} else {
				CDebug.MServer.Alert ("Game Client not disconnected. Trying again..!");
				StartCoroutine (RetryDisconnectNextFrame (onComplete));
			}
		}

		/// <summary>
		/// Waiting one frame means the retry calls StopCoroutine again and then attempts the
		/// disconnect again.
		/// </summary>
		private IEnumerator RetryDisconnectNextFrame(UnityAction onComplete) {
			yield return null;
			DisconnectGameClient(onComplete);
		}
		#endregion

		#region OFFLINE
		/// <summary>
		/// Works like the online loop but has no connect step.
		/// </summary>
		IEnumerator AwakeServerDispatcherOffline() {
			
			NetworkData nData = NetworkData.Instance;
			
			CDebug.MServer.Log (DISPATCHER_OFFLINE);
			int requestCount = 0;
			while (true) {
				requestCount = requestListOffline.Count;	
				if(requestCount == 0) {
					yield return null;
				}
				for(int i = 0; i < requestCount; i++) {
					
					DispatcherRequest dRequest = requestListOffline[i];
					if(dRequest.time == -1f || dRequest.time >= nData.sendRefreshRate) {						
						sendRequestOffline(dRequest);
						dRequest.time = 0f;
					}
					dRequest.time += Time.deltaTime;
				}				
				yield return null;				
			}
		}
		
		void sendRequestOffline(DispatcherRequest dRequest) {
			
			GameClientOffline gClient = GameClientOffline.Instance;
			byte resultCode = ResultCodes.BAD_REQUEST;
			CDebug.MServer.Log ("sendRequestOffline : " + dRequest.sendType);
			switch(dRequest.sendType) {
				
			case SEND_REQUEST_ZONE:
				resultCode = gClient.sendRequestToZone (dRequest.request);
				break;
				
			case JOIN_ROOM_ID:
				// Unlike the online path, the room id comes from the game-server address data.
				resultCode = gClient.JoinRoom(NetworkInfo.Instance.gCAddress.roomId);
				break; 
				
			case JOIN_ROOM_PROPERTIES:
				// Only the queryTypes "join_room" and "bounce_poker" are handled. Any other
				// queryType leaves resultCode as BAD_REQUEST.
				switch(dRequest.queryType) {
				case "join_room":{
				resultCode = gClient.JoinRoomWithProperties(JsonTags.GetRoomProperties(), JsonTags.GetRoomData ("cash_games"));
					break;
				}
				case "bounce_poker":
					{
						resultCode = gClient.JoinBounceRoomWithProperties(JsonTags.GetRoomProperties(),JsonTags.GetRoomData("cash_games"));
						break;
					}
					
				}
				break;
				
			case LEAVE_ROOM:
				resultCode = gClient.LeaveRoom(UserInfo.Instance.playerInfo.roomId);
				break; 
				
			case READY_TO_PLAY:
				resultCode = gClient.SendUpdatePeers(C.GetUtf8Bytes(dRequest.request));
				break;
				
			case SEND_OTHER_PLAYER_PROFILE_INFO_REQUEST:
				resultCode = gClient.SendUpdatePeers(C.GetUtf8Bytes(dRequest.request));
				break; 
				
			case REJOIN_TABLE:
				resultCode = gClient.SendUpdatePeers(C.GetUtf8Bytes(dRequest.request));
				break; 
				
			case AUTH:
				resultCode = gClient.sendAuth(dRequest.request);
				break;

			// Nothing is sent here, and resultCode stays BAD_REQUEST, so the failure alert below
			// is still logged.
			case STOP_THREAD:
				break;
				
			default:
				CDebug.MServer.Alert (" Request Type Not Defined ");
				break;	
			}
			if(resultCode != ResultCodes.SUCCESS) {
				CDebug.MServer.Alert ("Send Custom Message Failed " + resultCode);
			}
		}
		#endregion
		#endregion //AWAKE_DISPATCHER
	}//END
	
	public abstract class ResponseHandler : IHandler {
		
		protected ResponseHandler(){}
		
		
		/// <summary>
		/// Returns true when the text parses and, outside bounce_poker mode, status_code is "0".
		/// jRoot is still set when the status check fails.
		/// </summary>
		public static bool IsServerResponse(string response, out JSONNode jRoot) {
			
			if(!TryParse(response, out jRoot)) {
				return false;
			}
			if(CasinoData.Instance.gameMode== GameType.bounce_poker)//IgnoreStatusCode
				return true;	
			string statusCode = (string)jRoot["status_code"];
			if(statusCode != "0") {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Any exception from JSON.Parse is logged with the raw response and turned into a false
		/// result, with jRoot left null.
		/// </summary>
		public static bool TryParse(string response, out JSONNode jRoot) {
			
			jRoot = null;
			
			try {
				jRoot = JSON.Parse(response);	
			}catch(System.Exception e) {
				CDebug.Exception(e, " Json Parse Exception  " + response);
				return false;
			}			
			return true;
		}
	}//END
} //END

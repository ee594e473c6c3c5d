/*
 * Handles Firebase Cloud Messaging in a Unity component. Once Firebase dependencies are available,
 * it subscribes to token and message events, sends each received token to the game server, and
 * stores the details of the latest private-table invitation push. The stored invitation waits
 * until ShowAppropriateMessage is called; in game mode 1 this asks the server for the room's
 * status and, in the reply callback, shows the matching notification screen and clears the stored
 * room id. OnDestroy removes both event handlers.
 */
using UnityEngine;
using Firebase;
using Firebase.Messaging;
using com.zalrenix.server.simplejson;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.server;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.privateTable;

namespace com.zalrenix.dalretro.casino
{
	public class FirebaseNotificationManager : MonoBehaviour
	{
		/// <summary>
		/// Holds the invitation fields taken from one private-table push message.
		/// </summary>
		public struct FCMPVTInfo
		{
			public string roomName;
			public string roomId;
			public string inviteeFbID;
			public string inviteeName;
			
			public FCMPVTInfo(string roomName, string roomId, string inviteeFbID, string inviteeName)
			{
				this.roomName = roomName;
				this.roomId = roomId;
				this.inviteeFbID = inviteeFbID;
				this.inviteeName = inviteeName;
			}
		}
		
		/// <summary>
		/// An empty or null roomId means no invitation is pending; the default struct has null
		/// fields, which string.IsNullOrEmpty also treats as none.
		/// </summary>
		private FCMPVTInfo fcmPVTInfo;
		
		private DependencyStatus dependencyStatus = DependencyStatus.UnavailableOther;
		
		public void CheckFirebaseDependenciesAndInit()
		{
			// When the first check is not Available, FixDependenciesAsync runs and the check is
			// repeated in its continuation; handlers are attached only once the status is
			// Available, otherwise an error is logged and messages are never received.
			dependencyStatus = FirebaseApp.CheckDependencies();
			
			if (dependencyStatus != DependencyStatus.Available)
			{
				FirebaseApp.FixDependenciesAsync().ContinueWith(task => {
					dependencyStatus = FirebaseApp.CheckDependencies();
					if (dependencyStatus == DependencyStatus.Available)
					{
						InitializeFirebase();
					}
					else
					{
						Debug.LogError("Could not resolve all Firebase dependencies: " + dependencyStatus);
					}
				});
			}
			else
			{
				InitializeFirebase();
			}
		}
		
		private void InitializeFirebase()
		{
			FirebaseMessaging.TokenReceived += OnTokenReceived;
			FirebaseMessaging.MessageReceived += OnMessageReceived;
		}
		
		/// <summary>
		/// Only messages with a non-empty data dictionary are handled; the JSON string under the
		/// "data" key carries fcm_notification_type, which picks the handler, and unknown types are
		/// ignored.
		/// </summary>
		public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
		{
			if (e.Message.Data.Count > 0)
			{
				string RawJson = e.Message.Data["data"];
				JSONNode jRoot = JSONNode.Parse(RawJson);
				switch((string)jRoot["fcm_notification_type"])
				{
					case "fcm_notification_type_pvt":
						HandleFCMPVTNotification(jRoot);
						break;
						
					case "fcm_notification_type_re_engagement":
						HandleFCMReengagementNotification(jRoot);
						break;
				}
			}
		}
		
		private void HandleFCMReengagementNotification(JSONNode jRoot)
		{
			CDebug.Sysouts.Log("FCM Reengagement : " + jRoot.ToString());
		}
		
		private void HandleFCMPVTNotification(JSONNode jRoot)
		{
			// The inner "data" field is comma-separated with room id first, then room name:
			// "abc,pvt_table_sng" gives roomId "abc" and roomName "pvt_table_sng". A new push
			// overwrites any invitation not yet shown.
			string[] splitedString = ((string)jRoot["data"]).Split(new char[]{','});
			fcmPVTInfo = new FCMPVTInfo(splitedString[1], splitedString[0], (string)jRoot["fb_id"], (string)jRoot["from"]);
		}
		
        public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
        {
			RegisterTokenOnServer(token.Token);
        }
		
		void RegisterTokenOnServer(string token)
		{
            CDebug.Casino.Msg("Register FCM Toekn on server");
			string strRequest = JsonTags.GetRegisterFCMTokenRequest(token).ToString();
			DispatcherRequest request = new DispatcherRequest("register_fcm_token", strRequest, 1);
			GCDispatcher.Instance.SendRequest(request);
		}
		
        public void OnDestroy()
        {
			// Unsubscribing from the static events stops them calling into a destroyed component.
			FirebaseMessaging.MessageReceived -= OnMessageReceived;
			FirebaseMessaging.TokenReceived -= OnTokenReceived;
        }
		
		public void ShowAppropriateMessage()
		{
			// Nothing happens unless an invitation is pending and gameMode is 1.
			if(CasinoData.Instance.gameMode == 1 && !string.IsNullOrEmpty(fcmPVTInfo.roomId))
			{
				ShowPVTInvitation();
			}
		}
		
		void ShowPVTInvitation()
		{
			string strRequest = JsonTags.GetPVTRoomCheckStatusRequest(fcmPVTInfo.roomId).ToString();
			DispatcherRequest request = new DispatcherRequest("check_pvt_room_status", strRequest, 1);
			GCDispatcher.Instance.SendRequest(request, delegate() {
				PrivateTableInvitationInfo.Instance.privateTableProperties.inviteeFbID = fcmPVTInfo.inviteeFbID;
				PrivateTableInvitationInfo.Instance.privateTableProperties.inviteeName = fcmPVTInfo.inviteeName;
				// The callback switches on tempPVTroomStatus instead of reading the reply itself:
				// 0 is joinable, 1 full, 3 started, and 2 or any other value shows nothing.
				switch(PrivateTableInvitationInfo.Instance.tempPVTroomStatus)
				{
					case 0:
						UserInfo.Instance.isPVTHost = false;
						DalreTro.UI.UIManager.Instance.hideUI(ScreenInfo.GetPrivateTableMainScreenInfo);
                                
						if(string.Compare(PrivateTableInvitationInfo.Instance.privateTableProperties.roomName, "pvt_table_sng") == 0)
						{
							// The notice is chosen by comparing the stored table's sngAmount
							// against the player's bankroll, and equality counts as affordable: an
							// amount of 500 with a bankroll of 500 shows the normal SnG notice.
							if(PrivateTableInvitationInfo.Instance.privateTableProperties.sngAmount <= UserInfo.Instance.playerInfo.bankRoll)
							{
								DalreTro.UI.UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(DalreTro.UI.InGameNotificationMessageType.SnG));
							}
							else
							{
								DalreTro.UI.UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(DalreTro.UI.InGameNotificationMessageType.SnGLessBuyIn));
							}
						}
						else
						{
							DalreTro.UI.UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(DalreTro.UI.InGameNotificationMessageType.Holdem));
						}
						break;
						
					case 1:
						DalreTro.UI.UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(DalreTro.UI.InGameNotificationMessageType.SnGFull));
						break;
						
					case 2:
						break;
						
					case 3:
						DalreTro.UI.UIManager.Instance.showUI(ScreenInfo.GetPVTInGameNotificationInfo(DalreTro.UI.InGameNotificationMessageType.SnGStarted));
						break;
				}
				// The room id is cleared whatever the status, so the invitation is shown at most
				// once and later calls do nothing until another push arrives.
				fcmPVTInfo.roomId = string.Empty;
			});
		}
		
	}
}

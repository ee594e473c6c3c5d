/*
 * Tests drive GameClientOffline's zone requests end to end through a ClientListener that registers
 * like the client, authenticates as a guest and records each zone reply and the thread it arrived
 * on. Each test points PlayerData at its own temporary folder and loads it. Start either clears
 * the synchronization context, so replies are delivered within the sending call, or installs the
 * frame loop's context, so they wait for FrameLoop.Step. Send checks that the request was accepted
 * and takes the latest reply; Ask also requires a SUCCESS result and parses its JSON data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using com.zalrenix.server.client;
using com.zalrenix.server.enums;
using com.zalrenix.server.events;
using com.zalrenix.server.listener;
using com.zalrenix.server.offline;
using com.zalrenix.server.simplejson;
using UnityEngine;
using Xunit;

namespace DalreTro.Tests.Server
{
	// Registered like the client's GCServer; keeps what reaches it and on which thread.
	class ClientListener : IZoneRequestListener, IRoomRequestListener, INotifyListener, IConnectionRequestListener
	{
		/// <summary>
		/// Replies in arrival order; Send reads the last one, so it relies on the reply having
		/// arrived before the send returns.
		/// </summary>
		public readonly List<ZoneRequestEvent> zoneReplies = new List<ZoneRequestEvent> ();
		/// <summary>
		/// Stays null until the auth reply is delivered, and is set back to null if the connect
		/// result is not SUCCESS.
		/// </summary>
		public string authReply;
		/// <summary>
		/// Managed thread id of the latest zone reply, compared with the test's own thread.
		/// </summary>
		public int thread;

		// As GCServer.RegisterGameClientListnerOffline and the offline auth step do.
		public GameClientOffline Connect ()
		{
			GameClientOffline.initialize ();
			GameClientOffline client = GameClientOffline.Instance;
			client.AddZoneRequestListener (this);
			client.AddRoomRequestListener (this);
			client.AddNotificationListener (this);
			client.AddConnectionRequestListener (this);
			// Every listener is added before the auth is sent, so an auth reply delivered at once
			// still reaches onConnectDone.
			client.RegisterClientListner ();
			// The guest id comes back as the player id (under "reason" and in get_user_data), and
			// the player name as "name" in my_info.
			client.sendAuth ("{\"request_type\":\"auth\",\"guest_id\":\"device-7\",\"player_name\":\"Guest_7\"}");
			return client;
		}

		public void onZoneRequestDone (ZoneRequestEvent e) { zoneReplies.Add (e); thread = Thread.CurrentThread.ManagedThreadId; }
		public void onConnectDone (ConnectEvent e, string reply) { authReply = e.getResult () == ResultCodes.SUCCESS ? reply : null; }
		public void onCreateRoomDone (RoomEvent e) {}
		public void onDeleteRoomDone (RoomEvent e) {}
		public void onGetAllRoomsDone (AllRoomsEvent e) {}
		public void onGetLiveUserInfoDone (LiveUserInfoEvent e) {}
		public void onGetMatchedRoomsDone (MatchedRoomsEvent e) {}
		public void onGetOnlineUsersDone (AllUsersEvent e) {}
		public void onInvokeZoneRPCDone (RPCEvent e) {}
		public void onSetCustomUserDataDone (LiveUserInfoEvent e) {}
		public void onGetLiveRoomInfoDone (LiveRoomInfoEvent e) {}
		public void onInvokeRoomRPCDone (RPCEvent e) {}
		public void onJoinRoomDone (RoomEvent e, string desc) {}
		public void onLeaveRoomDone (RoomEvent e) {}
		public void onLockPropertiesDone (byte result) {}
		public void onSetCustomRoomDataDone (LiveRoomInfoEvent e) {}
		public void onSubscribeRoomDone (RoomEvent e) {}
		public void onUnlockPropertiesDone (byte result) {}
		public void onUnSubscribeRoomDone (RoomEvent e) {}
		public void onUpdatePropertyDone (LiveRoomInfoEvent e) {}
		public void onLeaveRoomDoneForPVT (RoomEvent e) {}
		public void onChatReceived (ChatEvent e) {}
		public void onGameStarted (string sender, string roomId, string nextTurn) {}
		public void onGameStopped (string sender, string roomId) {}
		public void onMoveCompleted (MoveEvent e) {}
		public void onPrivateChatReceived (string sender, string message) {}
		public void onRoomCreated (RoomData e) {}
		public void onRoomDestroyed (RoomData e) {}
		public void onUpdatePeersReceived (UpdateEvent e) {}
		public void onUserChangeRoomProperty (RoomData r, string s, Dictionary<string, object> p, Dictionary<string, string> l) {}
		public void onUserJoinedLobby (LobbyData e, string username) {}
		public void onUserJoinedRoom (RoomData e, string username) {}
		public void onUserLeftLobby (LobbyData e, string username) {}
		public void onUserLeftRoom (RoomData e, string username) {}
		public void onUserPaused (string locid, bool isLobby, string username) {}
		public void onUserResumed (string locid, bool isLobby, string username) {}
		public void onDisconnectDone (ConnectEvent e) {}
		public void onInitUDPDone (byte resultCode) {}
	}

	public class ZoneRequestTests : IDisposable
	{
		/// <summary>
		/// A fresh folder per test instance, so saved player data never carries over between tests.
		/// </summary>
		readonly string dataPath = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
		ClientListener listener = new ClientListener ();
		GameClientOffline client;

		public ZoneRequestTests ()
		{
			// Set before Load so PlayerData reads and saves in this folder.
			Application.persistentDataPath = dataPath;
			PlayerData.Load ();
		}

		public void Dispose ()
		{
			FrameLoop.Reset ();
			// Clears any context left by Start(true), so a later test does not inherit the frame
			// loop's one.
			SynchronizationContext.SetSynchronizationContext (null);
			Directory.Delete (dataPath, true);
		}

		// Without the frame loop's context the answers come at once.
		void Start (bool frameLoop = false)
		{
			if (frameLoop)
				FrameLoop.Install ();
			else
				SynchronizationContext.SetSynchronizationContext (null);
			client = listener.Connect ();
		}

		ZoneRequestEvent Send (string request)
		{
			// Single quotes become double quotes so requests can be written inside C# strings;
			// this asserts that the send was accepted, not what the reply says.
			Assert.Equal (ResultCodes.SUCCESS, client.sendRequestToZone (request.Replace ('\'', '"')));
			return listener.zoneReplies [listener.zoneReplies.Count - 1];
		}

		JSONNode Ask (string request)
		{
			ZoneRequestEvent reply = Send (request);
			Assert.Equal (ResultCodes.SUCCESS, reply.getResult ());
			return JSON.Parse (reply.getData ());
		}

		[Fact]
		public void Auth_GivesThePlayerIdUnderReason ()
		{
			Start ();
			// With no frame loop installed the auth reply is already recorded here.
			Assert.Equal ("device-7", (string)JSON.Parse (listener.authReply) ["reason"]);
		}

		[Fact]
		public void InfoRequests_DescribeTheSavedPlayer ()
		{
			// Changed before Start, so the connect and every request see these saved values.
			PlayerData player = PlayerData.Instance;
			player.Bankroll = 2500;
			player.TotalHandsPlayed = 7;
			player.TotalHandsWon = 3;
			player.AvatarArticlesOwned.Add (27);
			player.Collectables.Claim_win_Flush = Milestone.PENDING_FLAG;
			Start ();

			JSONNode info = Ask ("{'request_type':'my_info','player_id':'device-7'}");
			Assert.Equal ("Guest_7", (string)info ["name"]);
			Assert.Equal (2500, info ["bankroll"].AsDouble);
			// Hands lost are derived: 7 played minus 3 won gives 4.
			Assert.Equal (4, info ["total_hands_lost"].AsInt);
			Assert.False (info ["is_returning"].AsBool);

			JSONNode stakes = Ask ("{'request_type':'what_is','table_stakes':'','player_id':''}") ["table_stakes"];
			// Every stake's big blind is twice its small blind.
			Assert.Equal (10, stakes ["min_bb_multiple"].AsInt);
			foreach (JSONNode stake in stakes ["stake_values"].AsArray)
				Assert.Equal (2 * stake ["small_blind"].AsLong, stake ["big_blind"].AsLong);
			Assert.Equal ("Dark Knight", (string)Ask ("{'request_type':'what_is','milestone_codes':['7']}") ["milestones_name"] ["7"]);
			Assert.Equal ("Win a hand with a Flush", (string)Ask ("{'request_type':'what_is','collectable_codes':['5']}") ["collectable_description"] ["5"]);

			// The one claim follows from the flush collectable marked pending above; code 5 is the
			// flush collectable, as the description request shows.
			JSONNode claim = Ask ("{'request_type':'all_claims'}") ["claims"] [0];
			Assert.Equal ("cl5", (string)claim ["claim_code"]);
			Assert.Equal (1000, claim ["reward_amount"].AsInt);
			Assert.Equal (1, claim ["claim_count"].AsInt);
			Assert.Equal (13, Ask ("{'request_type':'spin_rewards'}") ["reward_details"].Count);
			// Article 27 was added to the saved player before connecting.
			Assert.Equal (27, Ask ("{'request_type':'avatar_owned_articles'}") ["articles_owned"] [0].AsInt);
			Assert.Equal (12, Ask ("{'request_type':'avatar_available_articles','avatar_type':'0','article_type_code':'2'}") ["articles"].Count);
		}

		[Fact]
		public void ChangeRequests_UpdateThePlayerAndSurviveALoad ()
		{
			Start ();
			// The video claim of reward 3 gives 103000; the ad reward below adds 3000 to reach
			// 106000.
			Assert.Equal (103000, Ask ("{'request_type':'claim_spin_reward_video','reward_id':'3'}") ["bankroll"].AsDouble);
			// Claiming a spin reward uses up the free spin, leaving 0.
			Assert.Equal (0, Ask ("{'request_type':'claim_spin_reward','reward_id':'2'}") ["free_spin_count"].AsInt);
			// Moving the last claim back by the whole wait makes the timed spin due, which gives
			// back one free spin.
			PlayerData.Instance.SpinClaimTime -= MessageFeed.SPIN_WAIT_MILLIS;
			JSONNode byTime = Ask ("{'request_type':'claim_spin_reward_by_time'}");
			Assert.Equal (1, byTime ["free_spin_count"].AsInt);
			Assert.Equal (106000, Ask ("{'request_type':'ad_reward','reward_type':'0'}") ["bankroll"].AsDouble);
			// Ad reward type 1 moves the spin claim time back 6 hours, 21,600,000 ms.
			Assert.Equal (byTime ["spin_claim_time"].AsLong - 6 * 3600 * 1000, Ask ("{'request_type':'ad_reward','reward_type':'1'}") ["spin_claim_time"].AsLong);
			JSONNode bought = Ask ("{'request_type':'avatar_buy_articles','articles_to_buy':['26'],'article_on_discount':'0'}");
			// Article 26 costs 25000, taking the bankroll from 106000 to 81000.
			Assert.Equal (106000 - 25000, bought ["bankroll"].AsDouble);
			Assert.Equal (26, bought ["articles_owned"] [0].AsInt);
			Ask ("{'request_type':'set_user_data','user_data':{'avatar_info':'0#1#0#1#,1#','avatar_type':'1'}}");
			// save_progress stores the bankroll it is sent, 80000, over the 81000 held.
			Assert.Equal (0, Ask ("{'request_type':'save_progress','bankroll':'80000'}") ["status_code"].AsInt);

			// Reloading from the folder shows that the bankroll and the bought article were saved
			// to disk.
			PlayerData.Load ();
			Assert.Equal (80000, PlayerData.Instance.Bankroll);
			Assert.Contains (26, PlayerData.Instance.AvatarArticlesOwned);
			// Connects again with the same listener; the player now counts as returning.
			Start ();
			JSONNode userData = Ask ("{'request_type':'get_user_data','player_id':'device-7'}");
			Assert.Equal ("device-7", (string)userData ["player_id"]);
			Assert.Equal ("0#1#0#1#,1#", (string)userData ["user_data"] ["avatar_info"]);
			Assert.Equal (1, userData ["user_data"] ["avatar_type"].AsInt);
			Assert.True (Ask ("{'request_type':'my_info'}") ["is_returning"].AsBool);
		}

		[Fact]
		public void UnknownRequestAndClaimsOrPurchaseBeyondWhatThePlayerHas_AreRefused ()
		{
			Start ();
			// An unknown request is still accepted by sendRequestToZone; the refusal is the
			// reply's BAD_REQUEST result.
			ZoneRequestEvent unknown = Send ("{'request_type':'no_such_request'}");
			Assert.Equal (ResultCodes.BAD_REQUEST, unknown.getResult ());

			PlayerData.Instance.Bankroll = 1000;
			// Refusals of known requests come back as SUCCESS replies carrying a nonzero
			// status_code.
			JSONNode refused = Ask ("{'request_type':'avatar_buy_articles','articles_to_buy':['4'],'article_on_discount':'0'}");
			Assert.NotEqual (0, refused ["status_code"].AsInt);
			Assert.Equal (1000, PlayerData.Instance.Bankroll);
			Assert.Empty (PlayerData.Instance.AvatarArticlesOwned);

			// No spin left; a reward id the wheel does not hold (the client sends -1 for an unknown
			// amount); a timed spin before the day is up.
			PlayerData.Instance.Free_spin_count = 0;
			Assert.NotEqual (0, Ask ("{'request_type':'claim_spin_reward','reward_id':'2'}") ["status_code"].AsInt);
			Assert.NotEqual (0, Ask ("{'request_type':'claim_spin_reward_video','reward_id':'-1'}") ["status_code"].AsInt);
			// Milliseconds since the Unix epoch: the last timed claim is now, so no wait has
			// passed.
			PlayerData.Instance.SpinClaimTime = (long)(DateTime.UtcNow - new DateTime (1970, 1, 1)).TotalMilliseconds;
			Assert.NotEqual (0, Ask ("{'request_type':'claim_spin_reward_by_time'}") ["status_code"].AsInt);
			// None of the three refused spin claims changed the bankroll or the spin count.
			Assert.Equal (1000, PlayerData.Instance.Bankroll);
			Assert.Equal (0, PlayerData.Instance.Free_spin_count);
		}

		[Fact]
		public void Answers_ReachTheListenersAtTheNextFrameOnTheFrameThread ()
		{
			Start (true);
			// Sent from another thread while the frame loop's context is installed on the test
			// thread.
			var gameThread = new Thread (() => client.sendRequestToZone ("{\"request_type\":\"spin_rewards\"}"));
			gameThread.Start ();
			gameThread.Join ();
			// Nothing is delivered before the next frame, not even the auth reply sent at Start.
			Assert.Null (listener.authReply);
			Assert.Empty (listener.zoneReplies);

			// One step delivers both queued replies on the thread that runs the frame loop.
			FrameLoop.Step ();
			Assert.NotNull (listener.authReply);
			Assert.Single (listener.zoneReplies);
			Assert.Equal (Thread.CurrentThread.ManagedThreadId, listener.thread);
		}
	}
}

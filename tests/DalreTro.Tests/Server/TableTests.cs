/*
 * Runs the offline server's tables end to end against one scripted player. TableListener records
 * every table message and the join reply, and answers each player_turn by sending a player_action
 * back through the same client, so hands go on without a person. Each test installs the frame loop
 * and connects in Start, joins a cash or bounce table at stake 50/100, then runs
 * FrameLoop.RunUntil until the wanted messages arrive or time runs out. PlayerData is loaded from
 * a new temporary directory for each test, and Dispose leaves any joined room before resetting the
 * frame loop and deleting that directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using com.zalrenix.server.client;
using com.zalrenix.server.enums;
using com.zalrenix.server.events;
using com.zalrenix.server.listener;
using com.zalrenix.server.offline;
using com.zalrenix.server.simplejson;
using com.zalrenix.server.util;
using UnityEngine;
using Xunit;

namespace DalreTro.Tests.Server
{
	// Also keeps the joins and the table's messages, and answers the player's turns as the HUD
	// does: check, else call the blind, else fold (or always fold).
	class TableListener : ClientListener, IRoomRequestListener, INotifyListener
	{
		/// <summary>
		/// Replies go out through this client, so it must be set before the first player_turn
		/// arrives; Start sets it right after connecting.
		/// </summary>
		public GameClientOffline client;
		public bool alwaysFold;
		public RoomEvent joined;
		public string joinReply;
		public readonly List<JSONNode> messages = new List<JSONNode> ();

		/// <summary>
		/// Tests poll joined != null to know the join was answered, whether it succeeded or not.
		/// </summary>
		void IRoomRequestListener.onJoinRoomDone (RoomEvent e, string desc) { joined = e; joinReply = desc; }

		void INotifyListener.onUpdatePeersReceived (UpdateEvent e)
		{
			JSONNode message = JSON.Parse (StringHelperClass.NewString (e.getUpdate ()));
			// Every message is kept before its type is checked, so the tests can also look at
			// turns and results.
			messages.Add (message);
			JSONNode[] actions = message ["possible_action_array"].AsArray.Childs.ToArray ();
			if ((string)message ["response_type"] != "player_turn" || actions.Length == 0)
				return;
			// With alwaysFold both earlier options are skipped. Otherwise check wins, then a call
			// whose action_money is at most 100, so a call of 100 is taken and one of 200 falls
			// through to fold.
			JSONNode answer = actions.FirstOrDefault (a => !alwaysFold && (string)a ["action"] == "check")
				?? actions.FirstOrDefault (a => !alwaysFold && (string)a ["action"] == "call" && a ["action_money"].AsDouble <= 100)
				?? actions.First (a => (string)a ["action"] == "fold");
			var request = new JSONClass ();
			request.Add ("request_type", "player_action");
			// Matches the player_id in RoomData, so the action is for the seat the test joined
			// with.
			request.Add ("player_id", "device-7");
			request.Add ("action", answer ["action"]);
			request.Add ("action_money", answer ["action_money"]);
			client.SendUpdatePeers (StringHelperClass.GetBytes (request.ToString ()));
		}

		/// <summary>
		/// Keeps arrival order, so index 0 is the first message of that type.
		/// </summary>
		public List<JSONNode> Of (string responseType)
		{
			return messages.Where (m => (string)m ["response_type"] == responseType).ToList ();
		}
	}

	// The tables play in real time (the dealer's pauses), on the frame loop as in the game.
	public class TableTests : IDisposable
	{
		/// <summary>
		/// A random name for each test instance keeps the saved player data of different tests
		/// apart.
		/// </summary>
		readonly string dataPath = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
		TableListener listener = new TableListener ();
		GameClientOffline client;

		public TableTests ()
		{
			// Set before PlayerData.Load so the data is loaded from the new, empty directory.
			Application.persistentDataPath = dataPath;
			PlayerData.Load ();
		}

		public void Dispose ()
		{
			if (listener.joined != null)
				client.LeaveRoom (listener.joined.getData ().getId ());
			Thread.Sleep (200);
			FrameLoop.Reset ();
			SynchronizationContext.SetSynchronizationContext (null);
			Directory.Delete (dataPath, true);
		}

		void Start ()
		{
			FrameLoop.Install ();
			client = listener.client = listener.Connect ();
		}

		// As JsonTags.GetRoomProperties and GetRoomData("cash_games") build them, at stake 50/100.
		static Dictionary<string, object> Properties ()
		{
			return new Dictionary<string, object> { { "name", "cash_games" }, { "big_blind", "100" }, { "small_blind", "50" }, { "maxUsers", 2 } };
		}

		static Dictionary<string, object> RoomData ()
		{
			JSONNode userData = UtilZalreNix.GetJsonObjectFromDictionary (new Dictionary<string, object> { { "avatar_info", "0#1#0#1#,1#" }, { "avatar_type", 0 } });
			return new Dictionary<string, object> { { "player_id", "device-7" }, { "amount", "2000" }, { "user_data", userData }, { "auto_buyin", "False" }, { "auto_topin", "False" } };
		}

		static double Chips (JSONNode message)
		{
			return message ["seat_array"].AsArray.Childs.Sum (seat => seat ["playing_money"].AsDouble);
		}

		[Fact]
		public void CashTable_PlaysHandsWithABotAndKeepsChipsAndBankrollInStep ()
		{
			// Read before joining so each hand's result can be added onto it.
			double bankroll = PlayerData.Instance.Bankroll;
			Start ();
			client.JoinRoomWithProperties (Properties (), RoomData ());
			// Two finished hands at real-time dealer pace can take long, hence the 240-second
			// limit.
			Assert.True (FrameLoop.RunUntil (() => listener.Of ("hand_over_result").Count >= 2 && listener.zoneReplies.Count >= 2, 240));

			Assert.Equal (ResultCodes.SUCCESS, listener.joined.getResult ());
			Assert.Equal ("refresh_table", (string)JSON.Parse (listener.joinReply) ["response_type"]);
			// The first seat of the first user_joined must belong to someone other than the
			// tester.
			Assert.NotEqual ("device-7", (string)listener.Of ("user_joined") [0] ["seat_array"] [0] ["player_id"]);
			List<JSONNode> starts = listener.Of ("start_game"), ends = listener.Of ("game_over");
			for (int hand = 0; hand < 2; hand++) {
				// No chips enter or leave within a hand: the seats' total at start_game equals the
				// total at game_over.
				Assert.Equal (Chips (starts [hand]), Chips (ends [hand]));
				Assert.Contains (ends [hand] ["seat_array"].AsArray.Childs, seat => (string)seat ["game_result"] == "win");
				JSONNode result = listener.Of ("hand_over_result") [hand];
				// A credited result adds its amount and an uncredited one subtracts it; from
				// 10000, losing 100 gives 9900, which must equal that hand's my_info bankroll.
				bankroll += (result ["is_credited"].AsBool ? 1 : -1) * result ["amount"].AsDouble;
				JSONNode myInfo = JSON.Parse (listener.zoneReplies [hand].getData ());
				Assert.Equal ("my_info", (string)myInfo ["response_type"]);
				Assert.Equal (bankroll, myInfo ["bankroll"].AsDouble);
			}
		}

		[Fact]
		public void JoinBelowTheTableLimit_IsRefused ()
		{
			// The bankroll is lowered before connecting, so the join with amount 2000 must be
			// refused.
			PlayerData.Instance.Bankroll = 900;
			Start ();
			client.JoinRoomWithProperties (Properties (), RoomData ());
			Assert.True (FrameLoop.RunUntil (() => listener.joined != null, 5));

			Assert.Equal (ResultCodes.BAD_REQUEST, listener.joined.getResult ());
			// Cleared so Dispose does not try to leave a room that was never joined.
			listener.joined = null;
		}

		[Fact]
		public void BounceTable_FoldKicksTheBotsAndDealsWithFreshOnes ()
		{
			listener.alwaysFold = true;
			Start ();
			client.JoinBounceRoomWithProperties (Properties (), RoomData ());
			// Finds the first message of a type after index from; from = -1 searches from the
			// start, and -1 comes back when none exists yet.
			Func<string, int, int> after = (type, from) => listener.messages.FindIndex (from + 1, m => (string)m ["response_type"] == type);
			Func<int> dealtAgain = () => {
				// Each step searches only after the previous one, so the chain finds kick_user,
				// then change_table_color, user_joined and start_game in that order.
				int kick = after ("kick_user", -1), color = kick < 0 ? -1 : after ("change_table_color", kick);
				int joined = color < 0 ? -1 : after ("user_joined", color);
				return joined < 0 ? -1 : after ("start_game", joined);
			};
			Assert.True (FrameLoop.RunUntil (() => dealtAgain () >= 0, 90));

			string firstBot = listener.Of ("user_joined") [0] ["seat_array"] [0] ["player_id"];
			// The bot kicked first must be the one that joined first.
			Assert.Equal (firstBot, (string)listener.Of ("kick_user") [0] ["seat_array"] [0] ["player_id"]);
			Assert.Contains (listener.Of ("player_action"), a => (string)a ["player_id"] == "device-7" && (string)a ["action"] == "fold");
		}
	}
}

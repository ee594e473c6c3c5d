/*
 * Runs the game's two start chains, offline and online guest, plus the handling of a game-server
 * reply, with the frame loop stepping the components as Unity would. The constructor builds the
 * shared UI root, with screens for the main and launch screens, on a fresh persistent data folder.
 * Each start-chain test then adds its managers to a "casino_managers" object, calls StartGame and
 * steps the loop until a condition holds or its time runs out. The tests share singletons
 * (CasinoData, NetworkData, NetworkInfo, UserInfo), and Dispose puts back the one a test writes:
 * the game-server address.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.network;
using com.zalrenix.dalretro.server;
using com.zalrenix.server.command;
using com.zalrenix.server.client;
using com.zalrenix.server.events;
using com.zalrenix.server.listener;
using com.zalrenix.server.offline;
using com.zalrenix.server.util;
using DalreTro.UI;
using UnityEngine;
using Xunit;

namespace DalreTro.Tests.Client
{
	// The two start chains of the game (JOBS.md), driven by the frame loop as Unity would drive them.
	public class StartChainTests : IDisposable
	{
		readonly string dataDir = Path.Combine (Path.GetTempPath (), "dalretro-start-" + Guid.NewGuid ().ToString ("N"));
		/// <summary>
		/// Kept so the offline test can wait for showUI to reach the main screen.
		/// </summary>
		readonly ShownScreen mainScreen;

		public StartChainTests ()
		{
			FrameLoop.Reset ();
			// Each instance gets a new GUID folder, so PlayerData.Load never reads a save left by
			// another test; Dispose deletes the folder and everything in it.
			Application.persistentDataPath = dataDir;
			PlayerData.Load ();
			// A UI root as the scene has it, with the first screen and the lobby.
			GameObject ui = new GameObject ("ui");
			mainScreen = AddScreen (ui, MainScreen.ID);
			AddScreen (ui, LaunchScreen.ID);
			ui.AddComponent<UIZone> ();
			ui.AddComponent<UIManager> ();
		}

		static ShownScreen AddScreen (GameObject ui, string id)
		{
			// The GameObject's name and the id field are both the screen id, and Id returns that
			// field.
			ShownScreen screen = new GameObject (id).AddComponent<ShownScreen> ();
			screen.id = id;
			screen.transform.SetParent (ui.transform);
			return screen;
		}

		public void Dispose ()
		{
			FrameLoop.Reset ();
			// GameServerReplyCompletesTheRequestOnlyWhenItSucceeds writes
			// NetworkInfo.Instance.gCAddress, and that singleton outlives the test, so it is
			// cleared to an empty host and port 0 here.
			NetworkInfo.Instance.gCAddress = new ServerAddress (string.Empty, 0);
			Directory.Delete (dataDir, true);
		}

		[Fact]
		public void OfflineStartLoadsTheSavedPlayerFromTheOfflineServerAndOpensTheLobby ()
		{
			// gameMode lives on the CasinoData singleton, so it is set before any manager is added
			// or started.
			CasinoData.Instance.gameMode = CasinoData.GAME_MODE_OFFLINE;
			// A player who has chosen an avatar: a new one gets AvatarData's default dress, which
			// lives in the game's art (not in the repo).
			PlayerData.Instance.AvatarInfo = AvatarUtils.getRandomUserData (1) ["avatar_info"];
			GameObject managers = new GameObject ("casino_managers");
			managers.AddComponent<AuthManager> ();
			managers.AddComponent<GCServer> ();
			managers.AddComponent<MCServer> ();
			managers.AddComponent<GCDispatcher> ();

			managers.AddComponent<GameInitManagerOffline> ().StartGame ();

			// The limit is 30 seconds of frame-loop time, and the wait ends once showUI has
			// reached the main screen; the player then shown must carry the saved bankroll, level
			// and avatar.
			Assert.True (FrameLoop.RunUntil (() => mainScreen.shown, 30));
			PlayerInfo player = UserInfo.Instance.playerInfo;
			PlayerData saved = PlayerData.Instance;
			Assert.False (string.IsNullOrEmpty (player.playerId));
			Assert.Equal (saved.Bankroll, player.bankRoll);
			Assert.Equal (saved.Level, player.level);
			Assert.NotEmpty (ServerData.Instance.stakes);
			Assert.NotNull (AvatarArticles.Instance.avatarCharacters [0].avatarDress);
			Assert.NotNull (AvatarArticles.Instance.avatarCharacters [1].avatarSkin);
			Assert.Equal (saved.AvatarInfo, player.avatarInfo.info);
		}

		[Fact]
		public void GuestStartReadsTheMasterServerListAndFindsNoMasterServer ()
		{
			// The using block disposes the listener at the end of the test, and the serving
			// thread's loop stops once the listener is no longer listening or GetContext throws
			// HttpListenerException.
			using (HttpListener web = new HttpListener ()) {
				int port = ServeMasterServerList (web);
				CasinoData.Instance.gameMode = CasinoData.GAME_MODE_ONLINE_GUEST;
				NetworkData network = NetworkData.Instance;
				network.useLocalServerIp = true;
				// The local server address and the internet check both point at this listener: the
				// check gets "online", and the master-server list is read from the same port.
				network.localServerIp = "127.0.0.1:" + port;
				network.internetCheckingUrl = "http://127.0.0.1:" + port + "/";
				GameObject managers = new GameObject ("casino_managers");
				managers.AddComponent<NetworkManager> ();
				managers.AddComponent<AuthManager> ();
				managers.AddComponent<GCServer> ();
				managers.AddComponent<MCServer> ();
				managers.AddComponent<MCDispatcher> ();

				managers.AddComponent<BasicConnectionEstablisher> ().StartGame ();

				Assert.True (FrameLoop.RunUntil (() => MasterClient.Instance != null, 10));
				ConnectResults results = new ConnectResults ();
				MasterClient.Instance.AddRequestListener (results);
				Assert.True (FrameLoop.RunUntil (() => results.result != ResponseResult.SUCCESS, 10));
				Assert.Equal (ResponseResult.CONNECTION_ERR, results.result);
				Assert.Equal (2, NetworkInfo.Instance.listMasterServer.Count);
				Assert.Equal ("127.0.0.1", MasterClient.Instance.host);
				Assert.Equal (9933, MasterClient.Instance.port);
			}
		}

		[Fact]
		public void GameServerReplyCompletesTheRequestOnlyWhenItSucceeds ()
		{
			MCDispatcher dispatcher = new GameObject ("casino_managers").AddComponent<MCDispatcher> ();
			bool completed = false;
			dispatcher.SendRequest (new DispatcherRequest ("game_server", "{}", 1), () => completed = true);

			// A reply with status_code "1" must leave the request open, so the callback has not
			// run yet.
			MCHandler.HandleResponse ("{\"response_type\":\"game_server\",\"status_code\":\"1\",\"host\":\"127.0.0.2\"}");
			Assert.False (completed);
			// Only this reply, with status_code "0", completes the request: its port string
			// "12346" ends up as the int port, and app_key ends up as apiKey.
			MCHandler.HandleResponse ("{\"response_type\":\"game_server\",\"status_code\":\"0\",\"host\":\"127.0.0.1\","
				+ "\"port\":\"12346\",\"app_key\":\"key\",\"room_id\":\"7\"}");

			Assert.True (completed);
			ServerAddress gameServer = NetworkInfo.Instance.gCAddress;
			Assert.Equal ("127.0.0.1", gameServer.host);
			Assert.Equal (12346, gameServer.port);
			Assert.Equal ("key", gameServer.apiKey);
			Assert.True (gameServer.isUserInRoom);
		}

		// Answers the internet check and serves master_servers.json, on a free port of this machine.
		static int ServeMasterServerList (HttpListener web)
		{
			// Binding to port 0 lets the system pick a free loopback port. The probe is stopped at
			// once so the HttpListener can take that port number.
			TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop ();
			web.Prefixes.Add ("http://127.0.0.1:" + port + "/");
			web.Start ();
			new Thread (() => {
				while (web.IsListening) {
					HttpListenerContext request;
					try {
						request = web.GetContext ();
					} catch (HttpListenerException) {
						return;
					}
					// Only the path /master_servers.json gets the two-server JSON list (ports 9933
					// and 9934); every other path, the internet check's included, gets "online".
					byte[] body = Encoding.UTF8.GetBytes (request.Request.Url.AbsolutePath == "/master_servers.json"
						? "{\"master_servers\":[{\"host\":\"127.0.0.1\",\"port\":9933},{\"host\":\"127.0.0.1\",\"port\":9934}]}"
						: "online");
					request.Response.OutputStream.Write (body, 0, body.Length);
					request.Response.Close ();
				}
			}) { IsBackground = true }.Start ();
			return port;
		}

		class ConnectResults : IMasterRequestListener
		{
			/// <summary>
			/// SUCCESS serves as "no connect result yet", the value the guest test waits to see
			/// change.
			/// </summary>
			public byte result = ResponseResult.SUCCESS;

			public void onConnectDone (byte result) { this.result = result; }
			public void onCustomMessageReceived (byte result, byte[] message) {}
			public void onDisconnectDone (byte result) {}
			public void onGetAllServerDone (AllServerEvent evnt) {}
		}
	}

	/// <summary>
	/// Records only whether showUI was ever called; updates and hides are ignored.
	/// </summary>
	public class ShownScreen : MonoBehaviour, UIComponent
	{
		public string id;
		public bool shown;

		public string Id { get { return id; } }
		public void showUI (UIInfo uiInfo) { shown = true; }
		public void updateUI (UIInfo uiInfo) {}
		public void hideUI (UIInfo uiInfo) {}
		public void onWindowFocusGain (bool focus) {}
	}
}

/*
 * Drives game start-up as a chain of callbacks: an internet check, loading network data,
 * authentication through AuthManager, a "game_server" request over the master client dispatcher,
 * and finally connecting the game client server. Each step only starts from the previous step's
 * callback. The caller's onCompleted runs once the game server connection is up.
 */
using UnityEngine;
using UnityEngine.Events;
using com.zalrenix.dalretro.server;
using com.zalrenix.dalretro.util;
using DalreTro.Server;
using com.zalrenix.server.client;
using com.zalrenix.dalretro.network;
using DalreTro.UI;

namespace com.zalrenix.dalretro.casino
{
	/**
	 * This class is responsible to check for Network Connectivity, Auth and Server Connections.
	 * */
	[RequireComponent(typeof(MCServer), typeof(GCServer), typeof(AuthManager))]
	public class BasicConnectionEstablisher : MonoBehaviour
	{
		UnityAction onCompleted;

		public BasicConnectionEstablisher ()
		{
		}

		public void StartGame (UnityAction onCompleted = null)
		{
			this.onCompleted = onCompleted;
			StartCoroutine (NetworkManager.Instance.IsInternetConnected (onConnectionChecked));
		}

		private void onInternetConnected ()
		{
			CDebug.Casino.Msg ("On Internet Connected.");
			NetworkManager.Instance.loadNetworkData (onNetworkDataLoaded);
		}

		private void onNetworkDataLoaded ()
		{
			CDebug.Casino.Msg ("On Network Data Loaded.");

			this.GetComponent<AuthManager> ().handleAuth (onAuthCompleted);
		}

		private void onAuthCompleted ()
		{
			CDebug.Casino.Msg ("On Auth Completed.");
			// The master client and the game-server request are set up only once; a later run goes
			// straight to connecting the game server.
			if (MasterClient.Instance == null) {
				this.GetComponent<MCServer> ().InitMasterClient ();
				MCDispatcher.Instance.AwakeDispatcher ();
				DispatcherRequest request;
				string json = JsonTags.GetGameServerRequest ().ToString ();
				request = new DispatcherRequest ("game_server", json, 1);
				MCDispatcher.Instance.SendRequest (request, onServerInfoLoaded);
			} else {
				onServerInfoLoaded ();
			}
		}

		private void onServerInfoLoaded ()
		{
			CDebug.Casino.Msg ("On Server Info Loaded.");
			GCServer gcServer = this.GetComponent<GCServer> ();
			gcServer.RegisterGameClientListnerOnline ();
			StartCoroutine (gcServer.connect (onGameServerServerConnected));
		}

		private void onGameServerServerConnected ()
		{
			CDebug.Casino.Msg ("on Game Server Server Connected.");
			GCDispatcher.Instance.AwakeDispatcher ();
			if (onCompleted != null ) {
				onCompleted.Invoke ();
			}
		}

		/// <summary>
		/// After sign-out, authentication leads directly to the game-server connection step,
		/// skipping the internet check and the master client step.
		/// </summary>
		public void AgainStartGameAfterSignOut (bool loginFB)
		{
			CDebug.Casino.Msg ("Again Start Game After SignOut");
			this.GetComponent<AuthManager> ().handleAuth (onServerInfoLoaded, loginFB);
		}

		void onConnectionChecked (bool isConnected)
		{
			if (isConnected) {
				onInternetConnected ();
			} else {
				// Choosing the alert action calls StartGame with no argument, so the stored
				// onCompleted becomes null for that retry.
				UIManager.Instance.showUI (ScreenInfo.AlertInternet ("PLAY OFFLINE", () => StartGame()));
			}
		}

	}
}

// The start: a short program that does the Unity host's part. It builds what the scene holds (the
// "casino_managers" object with the managers, the UI root with UIManager and a console view for
// each screen, the blank placeholders of the table and hall prefabs), reads the user's taps as
// typed commands and runs the frame loop until exit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using DalreTro.UI;
using com.zalrenix.dalretro.ad;
using com.zalrenix.dalretro.assetBundles;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.network;
using com.zalrenix.dalretro.server;
using com.zalrenix.dalretro.ui;
using com.zalrenix.dalretro.util;

namespace DalreTro.Start
{
	public static class Program
	{
		const string MIRAGE_INNER = "casino_mirage_inner", MIRAGE_OUTER = "casino_mirage_outer", AVATAR_MANNEQUIN = "avatar_mannequins";

		static int Main ()
		{
			FrameLoop.Install ();
			// Every address the game calls goes to this host (a setting; the code's own are never called).
			string host = Environment.GetEnvironmentVariable ("DALRETRO_WEB_HOST") ?? "127.0.0.1";
			NetworkData network = NetworkData.Instance;
			network.useLocalServerIp = true;
			network.localServerIp = host;
			network.internetCheckingUrl = "http://" + host + "/";

			BuildScene ();
			// The scene's first frame (the launch screen) comes before the user's first tap.
			FrameLoop.Step ();
			var context = SynchronizationContext.Current;
			new Thread (() => {
				string line;
				while ((line = Console.ReadLine ()) != null) {
					float seconds;
					// wait <seconds> holds the next commands back while the frames go on.
					if (line.StartsWith ("wait ") && float.TryParse (line.Substring (5), out seconds))
						Thread.Sleep ((int)(seconds * 1000));
					else {
						string command = line;
						context.Post (_ => Commands.Run (command), null);
					}
				}
				context.Post (_ => Application.Quit (), null);
			}) { IsBackground = true }.Start ();
			Console.WriteLine ("DalreTro: type help for the commands.");
			FrameLoop.Run ();
			// As the player does on quit: the process ends, whatever the offline tables' threads still run.
			Environment.Exit (0);
			return 0;
		}

		public static void BuildScene ()
		{
			var uiRoot = new GameObject ("ui_root");
			uiRoot.AddComponent<UIZone> ();
			ConsoleView.RegisterAll (uiRoot.AddComponent<UIManager> ());
			// The avatar editor's code holder, which the buy and use buttons go through.
			var clothes = new GameObject ("actual_clothes");
			clothes.transform.SetParent (uiRoot.transform);
			clothes.AddComponent<ActualClothesStringManupulator> ();

			new GameObject ("spider_camera") { tag = "spider_camera" }.AddComponent<Animator> ();
			Placeholder (PokerData.Instance.pokerResourcePath, CUnityTags.POKER_GAME).AddComponent<TableView> ();
			Placeholder (MIRAGE_INNER, "").AddComponent<CasinoWalk> ();
			Placeholder (MIRAGE_OUTER, "");
			// The mannequins' prefab holds one figure per avatar type.
			var mannequins = Placeholder (AVATAR_MANNEQUIN, "");
			mannequins.AddComponent<AvatarMannequinsManager> ().avatarMannequins = AvatarData.Instance.avatarTypes.Select (type => {
				var figure = new GameObject (type.fbxPath);
				figure.transform.SetParent (mannequins.transform);
				return figure.AddComponent<AvatarMannequin> ();
			}).ToArray ();

			// The managers are set up inactive, as a scene loads them, and wake once their
			// references are in place.
			var managers = new GameObject ("casino_managers") { tag = CUnityTags.CASINO_MANAGERS };
			managers.SetActive (false);
			var adManager = managers.AddComponent<ADManager> ();
			var assetBundleManager = managers.AddComponent<AssetBundleManager> ();
			var firebase = managers.AddComponent<FirebaseNotificationManager> ();
			managers.AddComponent<AuthManager> ();
			managers.AddComponent<GCServer> ();
			managers.AddComponent<GCDispatcher> ();
			managers.AddComponent<MCDispatcher> ();
			managers.AddComponent<NetworkManager> ();
			var connection = managers.AddComponent<BasicConnectionEstablisher> ();
			var init = managers.AddComponent<GameInitManager> ();
			init.adManager = adManager;
			init.basicConnectionEstablisher = connection;
			init.assetBundleManager = assetBundleManager;
			init.firebaseNotificationManager = firebase;
			managers.AddComponent<GameInitManagerOffline> ().adManager = adManager;
			var screens = managers.AddComponent<ScreenManager> ();
			screens.basicConnectionEstablisher = connection;
			screens.adManager = adManager;
			screens.assetBundleManager = assetBundleManager;
			screens.casinoMirageInner = MIRAGE_INNER;
			screens.casinoMirageOuter = MIRAGE_OUTER;
			screens.avatarMannequinName = AVATAR_MANNEQUIN;
			screens.buttonClickSound = managers.AddComponent<AudioSource> ();
			screens.audioClips = new [] { new AudioClip (), new AudioClip () };
			managers.SetActive (true);
		}

		/// <summary>A blank prefab: an inactive object named by its resource path.</summary>
		static GameObject Placeholder (string path, string tag)
		{
			var prefab = new GameObject (path) { tag = tag };
			prefab.SetActive (false);
			Resources.Add (path, prefab);
			return prefab;
		}
	}

	/// <summary>The hall placeholder: the walk to the casino doors ends at once, as its animation would.</summary>
	class CasinoWalk : MonoBehaviour
	{
		void Start ()
		{
			var visit = gameObject.AddComponent<VisitCasino> ();
			visit.Start ();
			visit.onVisitCasinoComplete ();
		}
	}
}

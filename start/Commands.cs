// The user's taps, typed: each command raises the UIEvent that the screen's button raises.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DalreTro.UI;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.poker;

namespace DalreTro.Start
{
	public static class Commands
	{
		static readonly Dictionary<string, KeyValuePair<string, Action<string[]>>> all = new Dictionary<string, KeyValuePair<string, Action<string[]>>> ();

		static void Add (string name, string help, Action<string[]> run) { all [name] = new KeyValuePair<string, Action<string[]>> (help, run); }

		static void Raise (UIEvent uiEvent) { UIManager.Instance.invokeEventListener (uiEvent); }

		static T Last<T> (string screenId) where T : UIInfo
		{
			UIInfo info;
			if (ConsoleView.lastInfo.TryGetValue (screenId, out info) && info is T)
				return (T)info;
			throw new InvalidOperationException ("The " + screenId + " screen has not been shown.");
		}

		/// <summary>The user's action at the table, with the amount the table offered for it.</summary>
		static void Act (DalreTro.UI.Action action, double? amount)
		{
			PlayerInfo me = RefreshTableInfo.Instance.playersInfo.Values.FirstOrDefault (p => p.playerId == UserInfo.Instance.playerInfo.playerId);
			double offered;
			if (me == null || !me.actions.TryGetValue (action.ToString ().ToLower (), out offered))
				offered = 0;
			Raise (new PlayerActionEvent (new PlayerAction (action.ToString (), amount ?? offered)));
		}

		static Commands ()
		{
			Add ("help", "lists the commands", a => {
				foreach (var command in all)
					Console.WriteLine ("  " + command.Key + ": " + command.Value.Key);
			});
			Add ("wait", "<seconds>: lets the game run before the next command", a => {});
			Add ("offline", "plays offline (launch screen)", a => Raise (new LaunchScreen.LaunchScreenEvent (LaunchScreen.LaunchScreenEvent.PLAY_OFFLINE)));
			Add ("guest", "plays online as a guest (launch screen)", a => Raise (new LaunchScreen.LaunchScreenEvent (LaunchScreen.LaunchScreenEvent.PLAY_AS_GUEST)));
			Add ("facebook", "plays online with Facebook (launch screen)", a => Raise (new LaunchScreen.LaunchScreenEvent (LaunchScreen.LaunchScreenEvent.FACEBOOK_LOGIN)));
			Add ("male", "chooses the male avatar on first run", a => Raise (new SelectAvatarEvent (SelectAvatarEvent.MALE)));
			Add ("female", "chooses the female avatar on first run", a => Raise (new SelectAvatarEvent (SelectAvatarEvent.FEMALE)));
			Add ("poker", "[<stake row> [<buy-in>]]: opens the stakes, or plays at a stake row", a => {
				if (a.Length == 0) {
					Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_POKER));
					return;
				}
				StakesScreenInfo info = Last<StakesScreenInfo> (StakesScreen.ID);
				ChipsStakes stakes = info.getStakes (int.Parse (a [0]));
				long buyIn = a.Length > 1 ? long.Parse (a [1]) : stakes.buyInMin;
				Raise (new StakesSelectionEvent (buyIn, stakes, true, true, info.type, info.gameType));
			});
			Add ("bounce", "plays bounce poker", a => Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_BOUNCE_POKER)));
			foreach (var action in new [] { DalreTro.UI.Action.CALL, DalreTro.UI.Action.CHECK, DalreTro.UI.Action.FOLD, DalreTro.UI.Action.ALL_IN, DalreTro.UI.Action.BET })
				Add (action.ToString ().ToLower ().Replace ("_", ""), "acts at the table", a => Act (action, null));
			Add ("raise", "[<amount>]: raises at the table", a => Act (DalreTro.UI.Action.RAISE, a.Length > 0 ? double.Parse (a [0]) : (double?)null));
			Add ("leave", "leaves the table", a => Raise (new ExitHudPopupEvent (ExitHudPopupEvent.YES)));
			Add ("spin", "opens the free spin wheel, or spins it when it is open", a => Spin ());
			Add ("video", "watches a video ad for the free spin wheel", a => Raise (new FreeSpinEvent (FreeSpinEvent.WATCH_VEDIO_EVENT)));
			Add ("freechips", "watches a video ad for free chips", a => Raise (new WatchVedioDialogEvent (WatchVedioDialog.WATCH)));
			Add ("avatar", "opens the avatar editor", a => Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_EDIT_AVTAR)));
			Add ("buy", "<article id> [<avatar code>]: buys an avatar article", a => Raise (new ActualDressPurchaseOrUseEvent (AvatarCode (a), int.Parse (a [0]), true)));
			Add ("wear", "<article id> [<avatar code>]: wears an avatar article", a => Raise (new ActualDressPurchaseOrUseEvent (AvatarCode (a), int.Parse (a [0]), false)));
			Add ("switch", "switches the avatar between male and female", a => Raise (new MaleFemaleSwitchEvent ()));
			Add ("back", "closes the avatar editor", a => Raise (new EditAvatarButtonsClickEvent (EditAvatarButtonsClickEvent.BACK_BTN_CLICK)));
			Add ("settings", "opens the settings", a => Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_SETTINGS)));
			Add ("sound", "toggles the sound (settings)", a => Raise (new SettingsEvent (SettingsEvent.SOUND)));
			Add ("music", "toggles the music (settings)", a => Raise (new SettingsEvent (SettingsEvent.MUSIC)));
			Add ("logout", "the main screen's exit: back to the launch screen", a => Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_EXIT)));
			Add ("exit", "exits the game (the exit popup's yes)", a => {
				Raise (new ExitPopupEvent (ExitPopupEvent.YES));
				Application.Quit ();
			});
		}

		/// <summary>The avatar code with the article on, as the editor builds it; by default the editor's current code.</summary>
		static string AvatarCode (string[] args)
		{
			return args.Length > 1 ? args [1] : Last<EditAvatarScreenInformation> (EditAvatarScreenManager.ID).code;
		}

		static readonly System.Random wheel = new System.Random ();

		static void Spin ()
		{
			UIInfo info;
			if (!ConsoleView.lastInfo.TryGetValue (FreeSpinScreen.ID, out info) || !(info is FreeSpinInfo)) {
				Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_FREE_SPIN));
				return;
			}
			var wheelInfo = (FreeSpinInfo)info;
			// The spin button works only once the videos the wheel asks for are watched.
			if (wheelInfo.numVideos > 0) {
				Console.WriteLine ("Watch " + wheelInfo.numVideos + " more video(s) first: type video.");
				return;
			}
			// The wheel stops on a random sector, as its animation would.
			int[] amounts = wheelInfo.wheelAmt;
			Raise (new FreeSpinEvent (FreeSpinEvent.SPIN_REWARD_EVENT, amounts [wheel.Next (amounts.Length)]));
		}

		public static void Run (string line)
		{
			string[] words = line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			KeyValuePair<string, Action<string[]>> command;
			if (!all.TryGetValue (words [0], out command)) {
				Console.WriteLine ("Unknown command " + words [0] + ": type help.");
				return;
			}
			try {
				command.Value (words.Skip (1).ToArray ());
			} catch (Exception e) {
				Console.WriteLine (words [0] + ": " + e.Message);
			}
		}
	}
}

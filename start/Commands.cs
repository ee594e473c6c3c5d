// The user's taps, typed: each command raises the UIEvent that the screen's button raises.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DalreTro.UI;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.poker;
using com.zalrenix.dalretro.iap;
using OnePF;

namespace DalreTro.Start
{
	/// <summary>
	/// The static constructor registers every command on the class's first use, and Run looks up
	/// each typed line by its first word.
	/// </summary>
	public static class Commands
	{
		/// <summary>
		/// Maps each command name to its help text and its action. Add replaces an earlier entry of
		/// the same name, and help lists the entries in the dictionary's enumeration order.
		/// </summary>
		static readonly Dictionary<string, KeyValuePair<string, Action<string[]>>> all = new Dictionary<string, KeyValuePair<string, Action<string[]>>> ();

		static void Add (string name, string help, Action<string[]> run) { all [name] = new KeyValuePair<string, Action<string[]>> (help, run); }

		/// <summary>
		/// Hands the event to UIManager just as a screen's button would, so the game's own
		/// listeners do the work.
		/// </summary>
		static void Raise (UIEvent uiEvent) { UIManager.Instance.invokeEventListener (uiEvent); }

		/// <summary>
		/// Reads the info that ConsoleView last recorded for the named screen. It throws when there
		/// is none or it is of another type, and Run prints the message.
		/// </summary>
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
			// Finds the user's own seat by player id; the seat lists its offered actions under
			// lower-case names, each with its amount.
			PlayerInfo me = RefreshTableInfo.Instance.playersInfo.Values.FirstOrDefault (p => p.playerId == UserInfo.Instance.playerInfo.playerId);
			double offered;
			// With no seat or no such action on offer, the amount is 0 unless one was typed:
			// "raise 500" sends 500, while "raise" alone sends the raise amount the table offered.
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
			// The wait command has an empty action, so it runs nothing itself.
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
				// With no buy-in typed, the row's minimum is used; "poker 2" on a row of 100 to
				// 1000 buys in for 100.
				long buyIn = a.Length > 1 ? long.Parse (a [1]) : stakes.buyInMin;
				// What the stakes screen lets through: Play is off under the row's minimum buy-in,
				// and a buy-in above the bankroll shows "get chips".
				if (stakes.Equals (ChipsStakes.NULL))
					throw new InvalidOperationException ("there is no stake row " + a [0] + ": the rows are 0 to " + (info.stakesList.Count - 1) + ".");
				// The bankroll is checked before the row's range. With a bankroll of 80 and a row
				// minimum of 100, "poker 2 150" reports 150, and "poker 2 50" reports 100, because
				// Math.Max takes the minimum.
				if (info.bankroll < stakes.buyInMin || buyIn > info.bankroll)
					throw new InvalidOperationException ("a buy-in of " + Math.Max (buyIn, stakes.buyInMin) + " is above your bankroll of " + info.bankroll + ": get chips.");
				if (buyIn < stakes.buyInMin || buyIn > stakes.buyInMax)
					throw new InvalidOperationException ("row " + a [0] + " takes a buy-in from " + stakes.buyInMin + " to " + stakes.buyInMax + ".");
				Raise (new StakesSelectionEvent (buyIn, stakes, true, true, info.type, info.gameType));
			});
			Add ("bounce", "plays bounce poker", a => Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_BOUNCE_POKER)));
			// Each name is the action's lower-case name without underscores, so ALL_IN is typed as
			// allin. foreach gives each pass its own action variable, so each command keeps its
			// own action.
			foreach (var action in new [] { DalreTro.UI.Action.CALL, DalreTro.UI.Action.CHECK, DalreTro.UI.Action.FOLD, DalreTro.UI.Action.ALL_IN, DalreTro.UI.Action.BET })
				Add (action.ToString ().ToLower ().Replace ("_", ""), "acts at the table", a => Act (action, null));
			// A typed amount is read with double.Parse in the current culture.
			Add ("raise", "[<amount>]: raises at the table", a => Act (DalreTro.UI.Action.RAISE, a.Length > 0 ? double.Parse (a [0]) : (double?)null));
			Add ("leave", "leaves the table", a => Raise (new ExitHudPopupEvent (ExitHudPopupEvent.YES)));
			Add ("profile", "[<seat>]: your profile and stats (main screen), or an opponent's at the table", a => {
				if (a.Length == 0) {
					Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_MINI_PROFILE));
					return;
				}
				// The seat is stored in HudManager.seatIndex and is also passed in the event.
				HudManager.seatIndex = int.Parse (a [0]);
				Raise (new PlayerProfileEvent (HudManager.seatIndex));
			});
			Add ("rejoin", "[<buy-in>]: plays again after going broke (rejoin dialog)", a => {
				RejoinScreenInfo info = Last<RejoinScreenInfo> (RejoinScreen.ID);
				// With no buy-in typed, the buy-in is 20 times the minimum stakes, so 1000 for a
				// minimum of 50.
				long buyIn = a.Length > 0 ? long.Parse (a [0]) : 20 * info.minStakes;
				// As on the dialog: Play is off for a buy-in above the bankroll.
				if (buyIn > info.bankroll)
					throw new InvalidOperationException ("a buy-in of " + buyIn + " is above your bankroll of " + info.bankroll + ".");
				Raise (new RejoinScreenEvent (buyIn));
			});
			Add ("quit", "quits the table after going broke (rejoin dialog)", a => Raise (new RejoinQuitEvent ()));
			Add ("spin", "opens the free spin wheel, or spins it when it is open", a => Spin ());
			Add ("video", "watches a video ad for the free spin wheel", a => Raise (new FreeSpinEvent (FreeSpinEvent.WATCH_VEDIO_EVENT)));
			Add ("freechips", "watches a video ad for free chips", a => Raise (new WatchVedioDialogEvent (WatchVedioDialog.WATCH)));
			Add ("store", "opens the store (main screen's bank roll)", a => Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_BANK_ROLL)));
			Add ("buychips", "<sku>: buys a pack of chips in the store", a => OpenIAB.purchaseProduct (a [0]));
			// The billing service's answers, taken as the store screen takes them.
			OpenIABEventManager.purchaseSucceededEvent += purchase => Raise (new PurchaseEvent (purchase));
			OpenIABEventManager.purchaseFailedEvent += (code, error) => Console.WriteLine ("[" + StoreManager.ID + "] purchase failed: " + error);
			Add ("moregames", "the main screen's more games", a => Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_MORE_GAMES)));
			// Maps each typed word to the event of a dialog button; a missing or other word is
			// refused before anything is raised.
			var welcomeButtons = new Dictionary<string, string> { { "ok", WelcomeBackEvents.WELCOME_BACK_OK },
				{ "spin", WelcomeBackEvents.WELCOME_BACK_SPIN_AND_WIN }, { "videos", WelcomeBackEvents.WELCOME_BACK_WATCH_VEDIOS } };
			Add ("welcome", "ok|spin|videos: the welcome-back dialog's OK, spin & win and watch & earn buttons", a => {
				if (a.Length == 0 || !welcomeButtons.ContainsKey (a [0]))
					throw new InvalidOperationException ("the dialog's buttons are ok, spin and videos.");
				Raise (new WelcomeBackEvents (welcomeButtons [a [0]]));
			});
			Add ("avatar", "opens the avatar editor", a => Raise (new MainScreen.MainScreenEvent (MainScreen.MainScreenEvent.ON_CLICK_EDIT_AVTAR)));
			// buy and wear share PutOn; only the purchase flag differs.
			Add ("buy", "<article id> [<avatar code>]: buys an avatar article", a => PutOn (a, true));
			Add ("wear", "<article id> [<avatar code>]: wears an avatar article", a => PutOn (a, false));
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

		/// <summary>
		/// The editor's buy or use button (use only on an article owned or free, as the editor shows
		/// it): a typed avatar code goes as it is; else the article is put into the editor's code
		/// through the code holder's setter for its slot, which raises the event.
		/// </summary>
		static void PutOn (string[] args, bool isPurchase)
		{
			// The article id is required; without it, args[0] throws, and Run prints that error.
			int id = int.Parse (args [0]);
			var info = Last<EditAvatarScreenInformation> (EditAvatarScreenManager.ID);
			var clothes = UIManager.Instance.GetComponentInChildren<ActualClothesStringManupulator> ();
			// The gender bit picks the male or female setter for each slot, while the article
			// lists come from the editor's info.
			bool male = info.genderBit == EditAvatarScreenManager.MALE;
			// Each slot pairs an article list with its setter: male dress, skin, cap and glasses,
			// or female dress, skin, long hair and short hair.
			var slots = new [] {
				new { articles = info.dress, set = male ? (Action<int[], int, bool>)clothes.setMaleDressERM : clothes.setFemaleDressERM },
				new { articles = info.skin, set = male ? (Action<int[], int, bool>)clothes.setMaleSkinERM : clothes.setFemaleSkinERM },
				new { articles = info.capOrHairLong, set = male ? (Action<int[], int, bool>)clothes.setMaleHatERM : clothes.setFemaleLongHairsERM },
				new { articles = info.glassOrHairShort, set = male ? (Action<int[], int, bool>)clothes.setMaleGlassERM : clothes.setFemaleShortHairsERM },
			};
			foreach (var slot in slots)
				foreach (Article article in slot.articles ?? new Article[0])
					if (article.articleID == id) {
						// Wearing is refused only for an article that is neither owned nor free; a
						// purchase goes ahead whatever the price.
						if (!isPurchase && !article.isOwned && article.price > 0)
							throw new InvalidOperationException ("article " + id + " is not yours: buy it first.");
						if (args.Length > 1)
							Raise (new ActualDressPurchaseOrUseEvent (args [1], id, isPurchase));
						else {
							// The holder is first set to the editor's current code, so that the
							// setter works on the code the editor shows.
							clothes.setCode (info.code);
							// The setter receives the article's element, render and material, with
							// its id and whether it is a purchase.
							slot.set (new [] { article.element, article.render, article.material }, id, isPurchase);
						}
						return;
					}
			throw new InvalidOperationException ("the editor has no article " + id + ".");
		}

		static readonly System.Random wheel = new System.Random ();

		static void Spin ()
		{
			UIInfo info;
			// While the wheel's info has not been shown, the command opens the wheel instead of
			// spinning it.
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
			// Picks a sector uniformly, so with 8 sectors Next(8) gives 0 to 7, and the reward
			// sent is that sector's amount.
			Raise (new FreeSpinEvent (FreeSpinEvent.SPIN_REWARD_EVENT, amounts [wheel.Next (amounts.Length)]));
		}

		public static void Run (string line)
		{
			// Splits on spaces only and drops empty entries, so "raise  500" gives raise and 500,
			// while tabs stay inside words.
			string[] words = line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			KeyValuePair<string, Action<string[]>> command;
			// Names match case-sensitively, so "Help" is unknown.
			if (!all.TryGetValue (words [0], out command)) {
				Console.WriteLine ("Unknown command " + words [0] + ": type help.");
				return;
			}
			try {
				// The remaining words are the arguments. Any exception from a command, parse
				// errors included, is printed with the command's name and does not leave Run.
				command.Value (words.Skip (1).ToArray ());
			} catch (Exception e) {
				Console.WriteLine (words [0] + ": " + e.Message);
			}
		}
	}
}

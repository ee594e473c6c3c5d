// The start's stand-in for the renderer: a console view for each screen Id prints what UIManager
// asks that screen to show, update or hide, with the info's fields; the table placeholder prints
// what the table would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using DalreTro.UI;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.poker;
using com.zalrenix.dalretro.server;

namespace DalreTro.Start
{
	public class ConsoleView : UIComponent
	{
		/// <summary>The last info each screen was given, which the commands read (stake rows, articles).</summary>
		public static readonly Dictionary<string, UIInfo> lastInfo = new Dictionary<string, UIInfo> ();

		readonly string id;

		public ConsoleView (string id) { this.id = id; }

		public string Id { get { return id; } }

		public void updateUI (UIInfo uiInfo) { Print ("update", uiInfo); }

		public void showUI (UIInfo uiInfo) { Print ("show", uiInfo); }

		public void hideUI (UIInfo uiInfo)
		{
			// closeAllUI hides every screen with no info: nothing to print.
			if (uiInfo != null)
				Console.WriteLine ("[" + id + "] hide");
		}

		public void onWindowFocusGain (bool focus) {}

		void Print (string verb, UIInfo uiInfo)
		{
			if (uiInfo == null)
				return;
			lastInfo [id] = uiInfo;
			Console.WriteLine ("[" + id + "] " + verb + " " + Describe (uiInfo, 3));
		}

		/// <summary>Registers a view for every screen Id that the client's classes declare, as an ID constant or as an info's Id.</summary>
		public static void RegisterAll (UIManager uiManager)
		{
			Type[] types = typeof (UIManager).Assembly.GetTypes ();
			var ids = types.Select (t => t.GetField ("ID", BindingFlags.Public | BindingFlags.Static))
				.Where (f => f != null && f.IsLiteral && f.FieldType == typeof (string))
				.Select (f => (string)f.GetRawConstantValue ())
				.Concat (types.Where (t => t.IsValueType && typeof (UIInfo).IsAssignableFrom (t)).Select (InfoId));
			foreach (string screenId in ids.Where (i => !string.IsNullOrEmpty (i)).Distinct ())
				uiManager.registerUIComponent (screenId, new ConsoleView (screenId));
		}

		static string InfoId (Type infoType)
		{
			try {
				return ((UIInfo)Activator.CreateInstance (infoType)).Id;
			} catch (Exception) {
				return null;
			}
		}

		public static string Describe (object value, int depth)
		{
			if (value == null)
				return "null";
			if (value is string)
				return "\"" + value + "\"";
			Type type = value.GetType ();
			if (type.IsPrimitive || type.IsEnum || value is decimal)
				return value.ToString ();
			if (value is UnityEngine.Object || value is Delegate)
				return type.Name;
			if (depth == 0)
				return type.Name;
			var text = new StringBuilder ();
			if (value is IDictionary) {
				foreach (DictionaryEntry entry in (IDictionary)value)
					text.Append (text.Length == 0 ? "" : ", ").Append (entry.Key).Append (": ").Append (Describe (entry.Value, depth - 1));
				return "{" + text + "}";
			}
			if (value is IEnumerable) {
				int index = 0;
				foreach (object item in (IEnumerable)value)
					text.Append (index == 0 ? "" : ", ").Append (index++).Append (": ").Append (Describe (item, depth - 1));
				return "[" + text + "]";
			}
			foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Instance))
				text.Append (text.Length == 0 ? "" : ", ").Append (field.Name).Append ("=").Append (Describe (field.GetValue (value), depth - 1));
			return type.Name + " {" + text + "}";
		}
	}

	/// <summary>
	/// The blank placeholder of the table prefab (poker_game): in place of the 3D table it prints
	/// the table's events as GCHandler has stored them.
	/// </summary>
	class TableView : MonoBehaviour
	{
		double chipsWon, chipsLost;
		int level;

		void Awake ()
		{
			GCHandler.gCServerEvent.AddListener (OnServerEvent);
			Remember ();
		}

		/// <summary>The player's totals before the next hand's result.</summary>
		void Remember ()
		{
			UserInfo user = UserInfo.Instance;
			chipsWon = user.totalChipsWon;
			chipsLost = user.totalChipsLost;
			level = user.playerInfo.level;
		}

		void OnDestroy () { GCHandler.gCServerEvent.RemoveListener (OnServerEvent); }

		void OnServerEvent (string responseType)
		{
			RefreshTableInfo table = RefreshTableInfo.Instance;
			PlayerInfo player;
			table.playersInfo.TryGetValue (table.targetPlayerIndex, out player);
			string who = player == null ? "" : " " + player.playerName + " (seat " + table.targetPlayerIndex + ")";
			switch (responseType) {
			case "player_turn":
				bool mine = player != null && player.playerId == UserInfo.Instance.playerInfo.playerId;
				Console.WriteLine ("[table] player_turn" + who + ", pot " + table.potAmount + ", current bet " + table.currentBet
					+ (mine ? ", your actions: " + string.Join (", ", player.actions.Select (a => a.Key + " " + a.Value)) : ""));
				break;
			case "player_action":
				Console.WriteLine ("[table] player_action" + who + ": " + (player == null ? "" : player.action + " " + player.actionMoney));
				break;
			case "dealer_action":
				if (table.dealerAction == "hole_cards") {
					PlayerInfo me = table.playersInfo.Values.FirstOrDefault (p => p.playerId == UserInfo.Instance.playerInfo.playerId);
					Console.WriteLine ("[table] dealer_action hole_cards, your cards: " + (me == null ? "" : string.Join (" ", me.cards)));
				} else if (table.dealerAction == "show_cards")
					Console.WriteLine ("[table] show_cards" + who + ": " + string.Join (" ", player.cards) + ", " + player.gameResult.handName);
				else
					Console.WriteLine ("[table] dealer_action " + table.dealerAction + ", community cards: " + string.Join (" ", table.communityCards));
				break;
			case "game_over":
				Console.WriteLine ("[table] game_over, winners: " + string.Join (", ", table.playersInfo.Values.Where (p => p.gameResult.isWin)
					.Select (p => p.playerName + " " + p.gameResult.payOut + " (" + p.gameResult.handName + ")"))
					+ ", stacks: " + string.Join (", ", table.playersInfo.Values.Select (p => p.playerName + " " + p.playingMoney)));
				break;
			case "hand_over_result":
				// The reply adds what the hand won or lost to the player's totals; milestones and
				// collectables show as drop-downs.
				UserInfo user = UserInfo.Instance;
				double won = user.totalChipsWon - chipsWon, lost = user.totalChipsLost - chipsLost;
				Console.WriteLine ("[table] hand_over_result, you " + (won > 0 ? "won " + won : "lost " + lost)
					+ (user.playerInfo.level > level ? ", level up to " + user.playerInfo.level + " (" + user.playerInfo.levelName + ")" : ""));
				Remember ();
				break;
			default:
				Console.WriteLine ("[table] " + responseType);
				break;
			}
		}
	}
}

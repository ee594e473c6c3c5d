/*
 * Tag names for finding scene objects with GameObject.FindGameObjectWithTag; VisitCasino uses
 * CASINO_MANAGERS to find its ScreenManager. Each value must match a tag defined in the Unity
 * project.
 */
using UnityEngine;

namespace com.zalrenix.dalretro.util {
	public class CUnityTags
	{
		public const string LOGIN_SCREEN = "login_screen";
		public const string CASINO_MANAGERS = "casino_managers";
		public const string INTERNET_ALERT_SCREEN =		"internet_alert_screen";
		public const string SPIDER_CAMERA = "spider_camera";
		public const string CASH_SCREEN = "cash_screen";
		public const string POKER_GAME = "poker_game";
		public const string CASINO_HALL = "casino_hall";
		public const string CASINO_OUTER = "casino_mirage_outer";
		public const string TABLE_BUYIN = "cash_game_buyin";
		public const string TABLE_SELECTION = "cash_game_table_selection";
		public const string DEALER_DECK = "dealer_deck";

	}
}

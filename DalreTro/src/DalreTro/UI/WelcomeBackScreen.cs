/*
 * Two data carriers for a welcome-back screen. WelcomeBackInfo bundles the profile, reward and
 * article values under the fixed id "welcome back". WelcomeBackEvents pairs one of its listed
 * action ids with an optional Article.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI {
	public struct WelcomeBackInfo : UIInfo {

		public Sprite dp;
		public string name;
		public int level;
		public int watchVideoReward;
		public double bankroll;
		public GAME_TYPE type;
		public Article article;

		public WelcomeBackInfo(Sprite dp, string name, int level, double bankroll, GAME_TYPE type, int watchVideoReward, Article article){
			this.dp = dp;
			this.name = name;
			this.level = level;
			this.bankroll = bankroll;
			this.type = type;
			this.watchVideoReward = watchVideoReward;
			this.article = article;
		}
		public string Id {
			get {
				return "welcome back";
			}
		}
	}

	public struct WelcomeBackEvents : UIEvent {
		public const string WELCOME_BACK_SPIN_AND_WIN = "welcome back spin and win";
		public const string WELCOME_BACK_DOUBLE_OR_NOTHING = "welcome back double or nothing";
		public const string WELCOME_BACK_WATCH_VEDIOS = "welcome back watch vedios";
		public const string WELCOME_BACK_OK = "welcome back ok";
		public const string WELCOME_BACK_SIT_N_GO = "welcome back sit n go";
		public const string WELCOME_SUIT_UP_DISCOUNT = "welcome back suit up discount";
		public const string WELCOME_BACK_BUY_CHIPS = "welcome back buy chips";
		/// <summary>
		/// The id is set per instance from the constructor, so any string can be sent.
		/// </summary>
		string id;
		public Article article;

		public WelcomeBackEvents(string id){
			this.id = id;
			// A struct constructor must assign every field, so the article is set to its default
			// when none is given.
			this.article = default(Article);
		}
		public WelcomeBackEvents(string id, Article article) {
			this.id = id;
			this.article = article;
		}

		public string Id {
			get {
				return id;
			}
		}
	}

}

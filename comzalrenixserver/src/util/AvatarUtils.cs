using System;
using com.zalrenix.server.offline;
using com.zalrenix.server.simplejson;

namespace com.zalrenix.server.util
{
	/// <summary>
	/// Avatar helpers of the offline server: bot avatars and article purchases.
	/// </summary>
	public static class AvatarUtils
	{
		private static Random random = new Random();

		/// <summary>
		/// A random avatar of the catalogue (AvatarAvailableArticles) for the given avatar type, in
		/// the client's avatar code: the male part "0#" dress, skin, cap, glasses, then "," and the
		/// female part "1#" skin, dress, then long hair and "0#", or "0#" and short hair; each
		/// article is written element#render#material#.
		/// </summary>
		public static JSONClass getRandomUserData(int gender)
		{
			string male = "0#" + randomArticle(2, 0) + randomArticle(1, 0) + randomArticle(5, 0) + randomArticle(6, 0);
			string female = "1#" + randomArticle(1, 1) + randomArticle(2, 1)
				+ (random.Next(2) == 0 ? randomArticle(4, 1) + "0#" : "0#" + randomArticle(3, 1));
			JSONClass userData = new JSONClass();
			userData.Add("avatar_info", male + "," + female);
			userData.Add("avatar_type", "" + gender);
			return userData;
		}

		private static string randomArticle(int articleType, int gender)
		{
			JSONArray articles = AvatarAvailableArticles.getAvatarAvaialableArticles(articleType, gender);
			JSONNode article = articles[random.Next(articles.Count)];
			return (string)article["element"] + "#" + (string)article["render"] + "#" + (string)article["material"] + "#";
		}

		/// <summary>
		/// Buys the articles at their catalogue prices. When they cost more than the bankroll, the
		/// reply carries status Fail and nothing changes; the reply itself is still a success, so
		/// that the client reads it.
		/// </summary>
		public static string handleBuyArticles(IUser user, HandlingResult result, int[] articlesToBuy)
		{
			PlayerData playerData = UtilPS.getPlayerData(user);
			JSONClass reply = new JSONClass();
			reply.Add("response_type", "avatar_buy_articles");
			double price = 0;
			foreach (int article in articlesToBuy)
			{
				price += AvatarAvailableArticles.getPrice(article);
			}
			if (price > playerData.Bankroll)
			{
				reply.Add("status_code", "" + (byte)Code.Fail);
				return reply.ToString();
			}
			playerData.Bankroll -= price;
			JSONArray articlesOwned = new JSONArray();
			foreach (int article in articlesToBuy)
			{
				playerData.AvatarArticlesOwned.Add(article);
				articlesOwned.Add("" + article);
			}
			playerData.SaveData();
			reply.Add("articles_owned", articlesOwned);
			reply.Add("bankroll", "" + playerData.Bankroll);
			reply.Add("status_code", "" + (byte)Code.Ok);
			return reply.ToString();
		}
	}
}

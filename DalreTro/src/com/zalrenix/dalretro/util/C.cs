/*
 * Static helpers shared across the game, together with persistent settings. The utilities toggle
 * GameObjects, convert UTF-8, download textures, shorten money values, move a transform over
 * frames, delete saved product files and extract achievements. Each preference property reads and
 * writes one PlayerPrefs key, with a default when the key is absent, so its value survives
 * restarts. Several members read the UserInfo, AvatarArticles, FbUtil and CasinoData singletons
 * directly, so those must be ready before the members are used.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using com.zalrenix.dalretro.data;
using System;
using System.Linq;
using System.IO;
using com.zalrenix.dalretro.casino;
using DalreTro.UI;
using com.zalrenix.server.simplejson;
using System.Collections.Generic;
using com.zalrenix.dalretro.fb;

namespace com.zalrenix.dalretro.util
{
	public static class C{

		public const int DEFAULT = -1;

		public const string DEALER_DISTRIBUTE_HOLE_CARDS = "distribute_hole_cards";
		public const string DEALER_DISTRIBUTE_C_CARDS = "distribute_community_cards";
		public const string THROW_COINS = "throw_coins";

		public const int PVT_ROOM_STATUS_JOIN = 0; 
		public const int PVT_ROOM_STATUS_FULL = 1; 
		public const int PVT_ROOM_STATUS_DESTROY = 2;
		public const int PVT_ROOM_STATUS_SNG_STARTED = 3;

        public const int MANAGE_FRIENDS_SCREEN_MODE_REMOVE = 0; 
        public const int MANAGE_FRIENDS_SCREEN_MODE_INVITE = 1;

        /// <summary>
        /// Holds one of the MANAGE_FRIENDS_SCREEN_MODE values, or DEFAULT until one is chosen; it
        /// is not persisted.
        /// </summary>
        public static int manageFriendScreenMode = DEFAULT;

        /// <summary>
        /// PlayerPrefs key: -1 (absent) until the gender screen has been offered once.
        /// </summary>
        public const string Key_Is_Gender_Selected = "is_gender_selected";

        #region Utilities

        /// <summary>
        /// Activates one object and deactivates the other; a null argument is skipped with a
        /// warning, and the other object still changes.
        /// </summary>
        public static void ToggleObjects(GameObject activeObj, GameObject deActiveObj)
		{
			if(activeObj != null)
				activeObj.SetActive(true);
			else
				CDebug.Warn(" DeActiveobj is null while toggle Object State. ");

			if(deActiveObj != null)
				deActiveObj.SetActive(false);
			else
				CDebug.Warn(" Activeobj is null while toggle Object State. ");
		}

		/// <summary>
		/// Sets every non-null object to objState; null entries are skipped with a warning and the
		/// rest still apply.
		/// </summary>
		public static void ToggleObjects(bool objState, params GameObject[] gameObjs)
		{
            if (gameObjs != null)
            {
                foreach (GameObject go in gameObjs)
                {
                    if (go != null)
                        go.SetActive(objState);
                    else
                        CDebug.Warn(" GameObject is null while toggle Object into  " + objState);
                }
            }
            else
                CDebug.Warn(" Gameobj Array is null while toggleObjects into  " + objState);
		}

		/// <summary>
		/// Returns null instead of throwing after logging the exception, for example when given a
		/// null array.
		/// </summary>
		public static string GetUtf8String(byte[] msg)
		{
			try
			{
				return Encoding.UTF8.GetString(msg);
			}
			catch (Exception e)
			{
				CDebug.Error(" Exception while encoding byte[] to string " + e.ToString());
				return null;
			}
		}

		public static byte[] GetUtf8Bytes(string msg)
		{
			try
			{
				return Encoding.UTF8.GetBytes(msg);
			}
			catch (Exception e)
			{
				CDebug.Error(" Exception while encoding string to byte[] " + e.ToString());
				return null;
			}
		}

		/// <summary>
		/// Coroutine: the callback receives null when the request reports an error, otherwise the
		/// downloaded texture; the WWW object is disposed when the block exits.
		/// </summary>
		public static IEnumerator DownloadPictureFromURL(string url, UnityEngine.Events.UnityAction<Texture2D> onCompleted = null)
		{
			using (WWW www = new WWW(url))
			{
				yield return www;

				if(www.error != null)
				{
					if(onCompleted != null)
						onCompleted.Invoke(null);
					
					yield break;
				}
				if(onCompleted != null)
					onCompleted.Invoke(www.texture);
			}
		}

		/// <summary>
		/// Drops alpha; for example (255, 128, 0, 255) becomes #FF8000.
		/// </summary>
		public static string ColorToHex(Color32 color)
		{
			string hex = "#" + color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
			return hex;
		}

		/// <summary>
		/// Truncates to a whole unit with a suffix: 2,750,000 gives 2M and 1,999 gives 1K, while
		/// values below 1000, negatives included, are printed unchanged.
		/// </summary>
		public static string GetMoneyFormat(double money)
		{
			if(money>=1000000000)
				return (int)(money/1000000000) + "B";
			
			if(money>=1000000)
				return (int)(money/1000000) + "M";
			
			if(money>=1000)
				return (int)(money/1000) + "K";
			
			return string.Empty+money;
		}

		/// <summary>
		/// Coroutine that moves targetObj toward target at speed units per second, waiting for each
		/// physics step. The distance check runs before the division, so a zero-length journey
		/// snaps at once, and within 0.01 the object is placed exactly on target.
		/// </summary>
		public static IEnumerator LerpObj(Transform targetObj, Vector3 target, float speed)
		{
			float startTime = Time.time;
			Vector3 startPosition = targetObj.position;
			float journeyLength = Vector3.Distance(targetObj.position, target);
			while(true)
			{
				if(Vector3.Distance(target, targetObj.position) < 0.01f)
				{
					targetObj.position = target;
					break;
				}
				float distCovered = (Time.time - startTime) * speed;
				float fracJourney = distCovered / journeyLength;
				targetObj.position = Vector3.Lerp(startPosition, target, fracJourney);
				yield return new WaitForFixedUpdate();
			}
		}

		public static void CreateAsset(ScriptableObject instance, string className)
		{

		}

		/// <summary>
		/// Deletes files in persistentDataPath whose extension equals
		/// CasinoData.Instance.fileExtension and whose path contains the product name.
		/// </summary>
		public static void DeleteProductFile()
		{
			var stringData = Directory.GetFiles(Application.persistentDataPath)
									 .Where(path => Path.GetExtension(path) == CasinoData.Instance.fileExtension 
									 					&& path.Contains(Application.productName));

			foreach (var item in stringData)
			{
				File.Delete(Path.Combine(Application.persistentDataPath, item));
			}
		}

		/// <summary>
		/// Stacks every child that has a MeshRenderer upward from the local origin, using
		/// world-space bounds heights; other children are still passed to Reset but not placed.
		/// With heights 1 and 2 they land at y 0 and 1, and (0, 3, 0) is returned.
		/// </summary>
		public static Vector3 ArrangeChilds(Transform parent)
		{
			Vector3 cOffset = Vector3.zero;
			foreach(Transform child in parent)
			{
				child.Reset();
				MeshRenderer childRenderer = child.GetComponent<MeshRenderer>();
				if(childRenderer != null)
				{
					child.localPosition = cOffset;
					cOffset += Vector3.up * childRenderer.bounds.size.y;
				}
			}
			return cOffset;
		}

        /// <summary>
        /// True only when index is a valid position in a collection of length limit; limit 3
        /// accepts 0 to 2, and a limit of 0 or less accepts nothing.
        /// </summary>
        public static bool IsIndex(int limit, int index)
        {
            return limit > 0 && index >= 0 && index < limit;
        }

        public static int RandomNumberGenerator(int lowerLimit, int upperLimit)
		{
			System.Random rnd = new System.Random();
			return rnd.Next(lowerLimit, upperLimit);
		}

		public static string GetAchievementDescription(string key)
		{
			PlayerInfo pInfo = UserInfo.Instance.playerInfo;
			if(pInfo.milestonesDescription.ContainsKey(key))
				return pInfo.milestonesDescription[key];

			return null;
		}

		/// <summary>
		/// Copies only the pairs whose value is true into a new dictionary; the input is left
		/// unchanged.
		/// </summary>
		public static IDictionary<string, bool> GetAchievementCompleted(IDictionary<string, bool> allAchievements)
		{
			IDictionary<string, bool> achievementsCompleted = new Dictionary<string, bool>();
			foreach(KeyValuePair<string, bool> pair in allAchievements)
			{
				if(pair.Value)
					achievementsCompleted.Add(pair);
			}
			return achievementsCompleted;
		}

		/// <summary>
		/// Reads the milestones object from the JSON root and returns every key with its integer
		/// value, not only completed ones.
		/// </summary>
		public static IDictionary<string, int> GetAchievementCompleted(JSONNode jRoot)
		{
			JSONClass ach = jRoot["milestones"].AsObject;
			Dictionary<string, JSONNode> dict = ach.getDictionary();
			IDictionary<string, int> achievementsCompleted = new Dictionary<string, int>();
			foreach(string key in dict.Keys)
			{
				achievementsCompleted.Add(key, dict[key].AsInt);
			}
			return achievementsCompleted;
		}

		#endregion

		#region Preferences

		/// <summary>
		/// The sound, music and vibration flags default to true when never set, store 1 or 0, and
		/// save at once.
		/// </summary>
		public static bool isSound
		{
			get
			{
				return PlayerPrefs.GetInt("sound", 1) == 1 ? true : false;
			}
			set
			{
				PlayerPrefs.SetInt("sound", value ? 1 : 0);
				PlayerPrefs.Save();
			}
		}

		public static bool isMusic
		{
			get
			{
				return PlayerPrefs.GetInt("music", 1) == 1 ? true : false;
			}
			set
			{
				PlayerPrefs.SetInt("music", value ? 1 : 0);
				PlayerPrefs.Save();
			}
		}

		public static bool isViberate
		{
			get
			{
				return PlayerPrefs.GetInt("Viberate", 1) == 1 ? true : false;
			}
			set
			{
				PlayerPrefs.SetInt("Viberate", value ? 1 : 0);
				PlayerPrefs.Save();
			}
		}

		public static int ArticlePrice
		{
			get
			{
				return PlayerPrefs.GetInt("temp_article_price", DEFAULT);
			}
			set{
				PlayerPrefs.SetInt("temp_article_price", value);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// ArticleInfo, IABToken and SKU_ID return null while their key is absent.
		/// </summary>
		public static string ArticleInfo
		{
			get
			{
				return PlayerPrefs.GetString("temp_article_info", null);
			}
			set{
				PlayerPrefs.SetString("temp_article_info", value);
				PlayerPrefs.Save();
			}
		}

        public static string IABToken
        {
            get
            {
                return PlayerPrefs.GetString("iab_token", null);
            }
            set
            {
                PlayerPrefs.SetString("iab_token", value);
                PlayerPrefs.Save();
            }
        }

        public static string SKU_ID
        {
            get
            {
                return PlayerPrefs.GetString("iab_sku_id", null);
            }
            set
            {
                PlayerPrefs.SetString("iab_sku_id", value);
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// An id of "0" counts as no Facebook id; only a real id is passed to FbUtil, and otherwise
        /// an empty string is returned.
        /// </summary>
        public static string GetImageURL(string FBID)
		{
			if(!string.IsNullOrEmpty(FBID) && !FBID.Equals("0")){
			
                    return FbUtil.Instance.GetImageURL(FBID, 215, 222);
			}
			
			return string.Empty;
		}
		
		/// <summary>
		/// Uses the same test as the string overload, but without a usable Facebook id it falls
		/// back to the player's own imageURL.
		/// </summary>
		public static string GetImageURL(PlayerInfo pInfo)
		{
			if(!string.IsNullOrEmpty(pInfo.fbID) && !pInfo.fbID.Equals("0")){
			
                return FbUtil.Instance.GetImageURL(pInfo.fbID, 215, 222);
				}
			
			return pInfo.imageURL;
		}

		public static int selectedMinStake
		{
			get
			{
				return PlayerPrefs.GetInt("selectedMinStake", 50);
			}
			set
			{
				PlayerPrefs.SetInt("selectedMinStake", value);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// True when the stored date is at least one whole day past or lies in the future, and then
		/// resets it to now, so two reads in a row give true and then false.
		/// </summary>
		public static bool OneDayPassed
		{
			get
			{
				TimeSpan ts = DateTime.Now - oldDate;
				int Days = ts.Days;
				if(Days > 0)
				{
					oldDate = DateTime.Now;
					return true;
				}				
				else if(Days < 0)
				{
					oldDate = DateTime.Now;
					return true;
				}
				return false;				
			}
		}

		static DateTime oldDate
		{
			get
			{
				// A stored value that fails to parse leaves today at DateTime.MinValue, which
				// makes OneDayPassed true.
				string temp = PlayerPrefs.GetString("oldDate", string.Empty);
				DateTime today = DateTime.Now;
				if(!string.IsNullOrEmpty(temp))
				{
					DateTime.TryParse(temp, out today);
					return today;
				}
				else
				{
					// On first read the key is created with now, while ten days ago is returned,
					// so the first OneDayPassed check is true.
					oldDate = today;
					DateTime oldDateTemp = today.AddDays(-10);
					return oldDateTemp;
				}
			}
			set
			{
				PlayerPrefs.SetString("oldDate", value.ToString());
				PlayerPrefs.Save();
			}
		}

		public static int gamePlayCounter
		{
			get
			{
				return PlayerPrefs.GetInt("gamePlayCounter", 0);
			}
			set
			{
				PlayerPrefs.SetInt("gamePlayCounter", value);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// Offers the review dialog on even play counts until it has been set to false once;
		/// setting it to true has no effect.
		/// </summary>
		public static bool showReviewGameDialog
		{
			get
			{
				if(PlayerPrefs.GetInt("reviewGameDialog", 0) == 0 && C.gamePlayCounter % 2 == 0)
					return true;
				return false;
			}
			set
			{
				if(!value)
					PlayerPrefs.SetInt("reviewGameDialog", 1);
			}
		}

		/// <summary>
		/// Writes above 2 are ignored, so this setter never stores more than 2.
		/// </summary>
		public static int getVideosWatchedForFreeSpin
		{
			get
			{
				return PlayerPrefs.GetInt("videosWatchedForFreeSpin", 0);
			}
			set
			{
				if(value <=2)
					PlayerPrefs.SetInt("videosWatchedForFreeSpin", value);
			}
		}

		/// <summary>
		/// Cycles 1 to 4: writing 5 or more stores 1 instead.
		/// </summary>
		public static int getDialogCounter
		{
			get
			{
				return PlayerPrefs.GetInt("DialogCounter", 1);
			}
			set
			{
				if(value > 4)
					value = 1;
				PlayerPrefs.SetInt("DialogCounter", value);
			}
		}

		/// <summary>
		/// Cycles 1 to 3: writing 4 or more stores 1 instead.
		/// </summary>
		public static int getReturningUserDialogCounter
		{
			get
			{
				return PlayerPrefs.GetInt("ReturningUserCounter", 1);
			}
			set
			{
				if(value > 3)
					value = 1;
				PlayerPrefs.SetInt("ReturningUserCounter", value);
			}
		}

		public static int isPurchasingForBlackTie
		{
			get
			{
				return PlayerPrefs.GetInt("isPurchasingForBlackTie", 0);
			}
			set
			{
				PlayerPrefs.SetInt("isPurchasingForBlackTie", value);
				PlayerPrefs.Save();
			}
		}

		public static bool hasChangedClothes
		{
			get
			{
				return PlayerPrefs.GetInt("hasChangedClothes", 0) == 1;
			}
			set
			{
				PlayerPrefs.SetInt("hasChangedClothes", value ? 1 : 0);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// Checks ownership of either black-tie outfit for the current avatar type: typeIndex 0
		/// uses the two tuxedo codes, and any other index uses the two dress codes.
		/// </summary>
		public static bool isHavingBlackDress
		{
			get{
				if(UserInfo.Instance.playerInfo.avatarInfo.typeIndex == 0)
				{
					if(AvatarArticles.Instance.articlesOwned.Contains(SnGData.SnGBlackTieBlackTuxedoCode)
						|| AvatarArticles.Instance.articlesOwned.Contains(SnGData.SnGBlackTieBlackTuxedoWithTieCode))
					{
						return true;
					}
				}					
				else
				{
					if(AvatarArticles.Instance.articlesOwned.Contains(SnGData.SnGBlackTieBlackOffShoulderDressCode)
						|| AvatarArticles.Instance.articlesOwned.Contains(SnGData.SnGBlackTieBlackPrintedDressCode))
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Collects up to two matching articles from character 0's dress list for typeIndex 0, or
		/// from character 1's otherwise; with fewer matches, the remaining slots keep their default
		/// value.
		/// </summary>
		public static Article[] getArticlesOfBlackDress
		{
			get{
				if(UserInfo.Instance.playerInfo.avatarInfo.typeIndex == 0)
				{
					Article[] tempArticles = new Article[2];
					int i=0;
					foreach(Article item in AvatarArticles.Instance.avatarCharacters[0].avatarDress)
					{
						if(item.articleID == SnGData.SnGBlackTieBlackTuxedoCode 
							|| item.articleID == SnGData.SnGBlackTieBlackTuxedoWithTieCode)
						{
							tempArticles[i] = item;
							i++;
							if(i > 1)
								break;
						}

					}
					return tempArticles;
				}
				else
				{
					Article[] tempArticles = new Article[2];					
					int i=0;
					foreach(Article item in AvatarArticles.Instance.avatarCharacters[1].avatarDress)
					{
						if(item.articleID == SnGData.SnGBlackTieBlackPrintedDressCode
							|| item.articleID == SnGData.SnGBlackTieBlackOffShoulderDressCode)
						{
							tempArticles[i] = item;
							i++;
							if(i > 1)
								break;
						}
					}
					return tempArticles;					
				}
			}
		}

		/// <summary>
		/// Maps hand ranks from 1 (high card) to 9 (straight flush) to a win message; any other
		/// value, 0 included, gives Not won yet.
		/// </summary>
		public static string GetBestHandWinString(int bestHandWin)
		{
			switch(bestHandWin)
			{
				case 1: return "Won by High Card";
				case 2: return "Won by a Pair";
				case 3: return "Won by two Pair";
				case 4: return "Won by three of a kind";
				case 5: return "Won by Straight";
				case 6: return "Won by Flush";
				case 7: return "Won by Full House";
				case 8: return "Won by four of a kind";
				case 9: return "Won by Straight Flush";

				default: return "Not won yet";
			}
		}


		

		/// <summary>
		/// True once at least one whole day separates now from the stored sharing date, or when
		/// that date lies in the future; unlike OneDayPassed, reading it never updates the stored
		/// date.
		/// </summary>
		public static bool TwoDaysPassed
		{
			get
			{
				TimeSpan ts = DateTime.Now - oldDateForIncentivisedFBSharing;
				int Days = ts.Days;
				if(Days > 0)
				{
					return true;
				}				
				else if(Days < 0)
				{
					return true;
				}
				return false;				
			}
		}

		public static DateTime oldDateForIncentivisedFBSharing
		{
			get
			{
				// When nothing is stored, ten days ago is returned without writing the key, so
				// TwoDaysPassed stays true until a date is set.
				string temp = PlayerPrefs.GetString("oldDateForIncentivisedFBSharing", string.Empty);
				DateTime today = DateTime.Now;
				if(!string.IsNullOrEmpty(temp))
				{
					DateTime.TryParse(temp, out today);
					return today;
				}
				else
				{
					DateTime oldDateTemp = today.AddDays(-10);
					return oldDateTemp;
				}
			}
			set
			{
				PlayerPrefs.SetString("oldDateForIncentivisedFBSharing", value.ToString());
				PlayerPrefs.Save();
			}
		}




		#endregion 	// -------------------------- Preferences

		#region Achivements

		/// <summary>
		/// True unless the player already owns the offer article for their avatar type:
		/// offerArticlesID[0] for typeIndex 0, and [1] for any other.
		/// </summary>
		public static bool CanShowSuitUpWelcomeBackDialog
		{
			get{
				UserInfo uInfo = UserInfo.Instance;
				if(uInfo.playerInfo.avatarInfo.typeIndex == 0)
				{
					if(AvatarArticles.Instance.articlesOwned.Contains(uInfo.offerArticlesID[0]))
						return false;
				}
				else
				{
					if(AvatarArticles.Instance.articlesOwned.Contains(uInfo.offerArticlesID[1]))
						return false;					
				}
				return true;
			}
		}

		/// <summary>
		/// Looks the offer article up in the dress list of the matching character and sets its
		/// discount from UserInfo before returning it; if it is absent, a new default Article is
		/// returned.
		/// </summary>
		public static Article GetArticleForWelcomeBackDialog
		{
			get{
				UserInfo uInfo = UserInfo.Instance;
				if(uInfo.playerInfo.avatarInfo.typeIndex == 0)
				{
					if(AvatarArticles.Instance.ContainsArticle(uInfo.offerArticlesID[0], AvatarArticles.Instance.avatarCharacters[0].avatarDress))
					{
						Article tempArticle = AvatarArticles.Instance.GetArticleInArticles(uInfo.offerArticlesID[0], AvatarArticles.Instance.avatarCharacters[0].avatarDress);
						tempArticle.discount = uInfo.discountOnOfferArticles;
						return tempArticle;
					}
				}
				else
				{
					if(AvatarArticles.Instance.ContainsArticle(uInfo.offerArticlesID[1], AvatarArticles.Instance.avatarCharacters[1].avatarDress))
					{
						Article tempArticle = AvatarArticles.Instance.GetArticleInArticles(uInfo.offerArticlesID[1], AvatarArticles.Instance.avatarCharacters[1].avatarDress);
						tempArticle.discount = uInfo.discountOnOfferArticles;
						return tempArticle;
					}
				}
				return new Article();
			}
		}

		#endregion
	}
}

/*
 * The player's avatar wardrobe is stored as a lazily loaded singleton. Instance asks DataStorage
 * to load a per-player file. If nothing loads, it builds a fresh object with two characters and
 * saves it at once. The lookup methods scan one character's article arrays by ID to find a price,
 * an article or a match. UpdateArticle marks the first matching article owned across both
 * characters. Changes reach disk only through SaveData, which writes the static instance rather
 * than the object it is called on.
 */
using System;
using UnityEngine;
using System.IO;
using DalreTro.UI;
using System.Collections.Generic;
using com.zalrenix.dalretro.util;

namespace com.zalrenix.dalretro.data {
	[Serializable]
	public class AvatarArticles {
		public const int DEFAULT_DISCOUNT = 0;
		/// <summary>
		/// Cached singleton; stays null until the first Instance access, and Reset replaces it.
		/// </summary>
		static AvatarArticles _Instance = null;

		public AvatarCharacter[] avatarCharacters;
		public List<int> articlesOwned;

		#region ----------------------PRIVATE-METHODS----------------------

		private AvatarArticles () {
			// A fresh object has characters 0 and 1, but their article arrays stay null.
			avatarCharacters = new AvatarCharacter[2];
			articlesOwned = new List<int>();
			for(int i = 0; i < 2; i++) {
				avatarCharacters[i] = new AvatarCharacter(i);
			}
		}

		/// <summary>
		/// The name depends on CasinoData.fileNamePrefix, which uses the player ID once known and
		/// the device ID before. For example, prefix "_Prod42" gives "_Prod42AvatarArticles.dat"
		/// under persistentDataPath.
		/// </summary>
		static string filePath {
			get {
				var casinoData = CasinoData.Instance;
				return Path.Combine(Application.persistentDataPath, casinoData.fileNamePrefix + typeof(AvatarArticles).Name + casinoData.fileExtension);
			}
		}

		#endregion ----------------------NON-MONOBEHAVIOUR-BODY----------------------
		
		#region ----------------------GETTERS/SETTERS----------------------
		
		public static AvatarArticles Instance {
			get {
				if (_Instance == null) {
					// The cast throws if LoadFile returns an object of another type; a null result
					// falls through to creating defaults.
					_Instance = (AvatarArticles)DataStorage.instance.LoadFile(filePath);
					if(_Instance == null) {
						_Instance = new AvatarArticles();
						DataStorage.instance.SaveFile(_Instance, filePath);
					}
				}
				return _Instance;
			}
		}

		#endregion ----------------------GETTERS/SETTERS----------------------

		#region ----------------------UTILITY-FUNCTIONS----------------------

		public void SaveData () {
			DataStorage.instance.SaveFile(_Instance, filePath);
		}

		/// <summary>
		/// Only the static field is replaced, so callers still holding the old instance keep
		/// editing an object that is no longer saved.
		/// </summary>
		public void Reset () {
			_Instance = new AvatarArticles();
			SaveData();
		}

		#endregion ----------------------UTILITY-FUNCTIONS----------------------

		#region ----------------------CALLBACKS----------------------

		#endregion ----------------------CALLBACKS----------------------

		/// <summary>
		/// This throws if the loaded data had no list.
		/// </summary>
		public bool IsArticleAlreadyPurchased (int articleID) {
			// This is a linear scan, so duplicate IDs in the list change nothing.
			foreach (int id in articlesOwned) {
				if (id == articleID) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The search covers cap or long hair, then dress, then glasses or short hair, and the
		/// first hit wins. Skin is not searched. typeIndex must be 0 or 1.
		/// </summary>
		public int GetArticlePrice (int articleID, int typeIndex) {
			int price = GetArticlePriceInArticles(articleID, avatarCharacters[typeIndex].avatarCapOrHairLong);

			if (price != -1) {
				return price;
			}

			price = GetArticlePriceInArticles(articleID, avatarCharacters[typeIndex].avatarDress);
			
			if (price != -1) {
				return price;
			}

			price = GetArticlePriceInArticles(articleID, avatarCharacters[typeIndex].avatarGlassOrHairShort);
			
			if (price != -1) {
				return price;
			}

			// Reaching here means all three searches failed, so this returns -1.
			return price;
		}

		/// <summary>
		/// -1 is the "not found" marker, so an article actually priced -1 cannot be told apart from
		/// a missing one.
		/// </summary>
		private int GetArticlePriceInArticles (int articleID, Article[] tempArticle) {
			int articlesCount = tempArticle.Length;
			for (int i = 0; i < articlesCount; i++) {
				if (articleID == tempArticle[i].articleID) {
					return tempArticle[i].price;
				}
			}
			return -1;
		}

		/// <summary>
		/// On no match this returns a newly constructed Article, not null, so callers cannot detect
		/// absence by a null check.
		/// </summary>
		public Article GetArticleInArticles (int articleID, Article[] tempArticle) {
			int articlesCount = tempArticle.Length;
			for (int i = 0; i < articlesCount; i++) {
				if (articleID == tempArticle[i].articleID) {
					return tempArticle[i];
				}
			}
			return new Article();
		}

		public bool ContainsArticle (int articleID, Article[] tempArticle) {
			int articlesCount = tempArticle.Length;
			for (int i = 0; i < articlesCount; i++) {
				if (articleID == tempArticle[i].articleID) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Character 0 is checked before character 1, and each goes dress, cap or long hair,
		/// glasses or short hair, then skin. The method returns at the first match, so an ID in
		/// several arrays marks only one. Nothing is saved here.
		/// </summary>
		public void UpdateArticle (int articleID) {

			Article[] tempArticle = null;

			for (int j = 0; j < 2; j++) {
				
				tempArticle = avatarCharacters[j].avatarDress;
				
				int articlesCount = tempArticle.Length;
				for (int i = 0; i < articlesCount; i++) {
					if (articleID == tempArticle[i].articleID) {
						tempArticle[i].isOwned = true;
						return;
					}
				}
				
				tempArticle = avatarCharacters[j].avatarCapOrHairLong;
				
				articlesCount = tempArticle.Length;
				for (int i = 0; i < articlesCount; i++) {
					if (articleID == tempArticle[i].articleID) {
						tempArticle[i].isOwned = true;
						return;
					}
				}
				
				tempArticle = avatarCharacters[j].avatarGlassOrHairShort;
				
				articlesCount = tempArticle.Length;
				for (int i = 0; i < articlesCount; i++) {
					if (articleID == tempArticle[i].articleID) {
						tempArticle[i].isOwned = true;
						return;
					}
				}
				
				tempArticle = avatarCharacters[j].avatarSkin;
				
				articlesCount = tempArticle.Length;
				for (int i = 0; i < articlesCount; i++) {
					if (articleID == tempArticle[i].articleID) {
						tempArticle[i].isOwned = true;
						return;
					}
				}
			}
		}
	}

	[Serializable]
	public class AvatarCharacter {

		/// <summary>
		/// This is set from the constructor's loop index, so it is 0 or 1 for characters built by
		/// AvatarArticles.
		/// </summary>
		public int avatarType;

		public Article[] avatarDress;
		public Article[] avatarSkin;

		public Article[] avatarCapOrHairLong;
		public Article[] avatarGlassOrHairShort;

		public AvatarCharacter (int avatarType) {
			this.avatarType = avatarType;
		}
	}
}

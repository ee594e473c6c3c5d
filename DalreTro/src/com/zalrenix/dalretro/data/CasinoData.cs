/*
 * App-wide settings live in a Resources asset that is loaded by type name on first Instance access
 * and created through C.CreateAsset when missing. It defines codes for game mode and update
 * status, plus purchase-offer structs. fileNamePrefix builds the per-player part of the save file
 * names used by AvatarArticles and ServerData.
 */
using UnityEngine;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.data {
	public class CasinoData : ScriptableObject, ICasino, IData {
		public const string GAME_LINK = "https://play.google.com/store/apps/details?id=com.example.pokergame";
		public const string FB_APP_LINK = "https://fb.me/YOUR_FB_APP_ID";
		public const string GAME_IMAGE_LINK = "https://images.example/profile_image.jpeg";
		
		/// <summary>
		/// Values stored in gameMode.
		/// </summary>
		public const int	GAME_MODE_ONLINE_FB     = 1;
		public const int	GAME_MODE_ONLINE_GUEST  = 2;
		public const int	GAME_MODE_OFFLINE       = 3;
		
		/// <summary>
		/// Compared against updateAvailableCode, which starts at -1 and so matches neither code.
		/// </summary>
		public const int	UPDATE_COMPULSORY		= 11;
		public const int	UPDATE_NOT_COMPULSORY	= 10;

		static CasinoData _Instance = null;

		public bool factoryReset = false;
		public bool skipAnimation = false;

		public string version = string.Empty;
		public string guestName = "Guest";
		public float dialogDelayTime = 1f;
		/// <summary>
		/// The dot is included because callers append this directly to the name.
		/// </summary>
		public string fileExtension = ".dat";

		/// <summary>
		/// Runtime state hidden from the inspector; it is still a serialized field of the asset.
		/// </summary>
		[HideInInspector]
		public int gameMode;

		[HideInInspector]
		public int updateAvailableCode = -1;

		[HideInInspector]
		public int isServerGoingUndermaintenance;

		[HideInInspector]
		public IAPOffersInfo iapOffersInfo;

		/// <summary>
		/// The start and end times are longs. The constructor takes endTime before startTime, so
		/// argument order matters.
		/// </summary>
		public struct IAPOffersInfo {
			public bool		   isOfferAvailable;
			public long		   endTime;
			public long		   startTime;

			public IAPOffer[]  iapOffers;

			public IAPOffersInfo (bool isOfferAvailable, long endTime, long startTime, IAPOffer[] iapOffers) {
				this.isOfferAvailable = isOfferAvailable;
				this.startTime = startTime;
				this.endTime = endTime;
				this.iapOffers = iapOffers;
			}
		}

		public struct IAPOffer {
			public string	productID;
			public int      multiplier;
			public int      claimedPercentage;

			public IAPOffer (string productID, int multiplier, int claimedPercentage) {
				this.productID = productID;
				this.multiplier = multiplier;
				this.claimedPercentage = claimedPercentage;
			}
		}

		public static CasinoData Instance {
			get {
				if (_Instance == null) {
					string name = typeof(CasinoData).Name;
					_Instance = Resources.Load(name) as CasinoData;
					if (_Instance == null) {
						_Instance = ScriptableObject.CreateInstance <CasinoData>();
						C.CreateAsset(_Instance, name);
					}
				}
				return _Instance;
			}
		}

		/// <summary>
		/// The result is "_" plus productName plus an ID. If playerId is null or empty, the device
		/// ID is used and a warning is logged. For example, "Poker" with player "p7" gives
		/// "_Pokerp7". Files named before and after login therefore differ.
		/// </summary>
		public string fileNamePrefix {
			get {
				UserInfo userInfo = UserInfo.Instance;
				string prefix = Application.productName;
				if (string.IsNullOrEmpty (userInfo.playerInfo.playerId)) {
					prefix += userInfo.deviceUniqueId;
					CDebug.Warn ("Access FileName before Server Connection");
				} else {
					prefix += userInfo.playerInfo.playerId;
				}

				return "_" + prefix;
			}
		}

		public void reset () {
			CDebug.Warn (" Reset in not implemented in "+ typeof(CasinoData).Name );
		}
	}
}

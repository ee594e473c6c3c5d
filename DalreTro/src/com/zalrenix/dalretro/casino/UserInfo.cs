/*
 * Holds the local user's session state as a process-wide singleton. The state includes the nested
 * PlayerInfo, buy-in choices, per-table totals and several flags. registeredAuthType is kept in
 * PlayerPrefs, so it survives restarts, while every other field lives only in memory. The table
 * number flows in through OnTableNumberRecieved, which then notifies listeners, and ResetValues
 * clears the per-table values.
 */
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.util;
using UnityEngine;
using UnityEngine.Events;
namespace com.zalrenix.dalretro.casino
{
    [System.Serializable]
    public class UserInfo : ICasino , IData
    {
        /// <summary>
        /// The private constructor and the static readonly field make Instance the only object,
        /// created when the type is first initialized.
        /// </summary>
        private UserInfo()
        {}
        public static readonly UserInfo Instance = new UserInfo();
        /// <summary>
        /// The game modes under the names ScreenManager switches on.
        /// </summary>
        public const int OFFLINE_USER = CasinoData.GAME_MODE_OFFLINE;
        public const int ONLINE_FB_USER = CasinoData.GAME_MODE_ONLINE_FB;
        public const int ONLINE_GUEST_USER = CasinoData.GAME_MODE_ONLINE_GUEST;
        public string authId;
        public string eMailId;
        public string selectedAuthType;

        public string preSelectedAction;
        public string gameType;

        public bool isJoinRoomDone;
        public bool hasGotFBReward;
		public bool isReturningUser;
        public bool isADIncetivized;
        public bool isDressOfferOn;
        public bool isKicked;
        public bool isHSMOn;
        public bool isLevelUp;
        public bool clickedOnUnpurchasedHSM;
        public bool isPVTHost;


        public bool tempJoinedPVTViaIngameNotification;
		public int adRewardAmount = 1000;
        public double selectedBuyIn;
        public long selectedBuyInMin;
        public long selectedBuyInMax;
		public long freeSpinTimeAvailable;

        /// <summary>
        /// -1 means no table; ResetValues restores this value.
        /// </summary>
        public int tableNumber = -1;
        public int adVendor;

        public string adVendorPrority;

        public int isAutoBuyIn;
        public int isAutoTopIn;
        public int sngRank;
        public int[] offerArticlesID;
        public int discountOnOfferArticles;
        public int tempHSMStatus;

        public double totalChipsWon;
        public double totalChipsLost;
        public double totalAmountInCurrentHand;
        public double sngWinningAmount;
        public double doubleOrNothingBet;
        public double dealerTip;
        /// <summary>
        /// The reference never changes, but the PlayerInfo it points to is freely changed through
        /// its public fields.
        /// </summary>
        public readonly PlayerInfo playerInfo = PlayerInfo.New();

        public UserInfo.LevelUpInfo levelupInfo;

        public UnityEvent onTableNumberRecievedEvent = new UnityEvent();

        /// <summary>
        /// Read from and written to PlayerPrefs under a fixed key; it returns an empty string if it
        /// has never been set.
        /// </summary>
        public string registeredAuthType 
        {
            get{
                return PlayerPrefs.GetString("registered_auth_type" , string.Empty);
            }
            set{
                PlayerPrefs.SetString("registered_auth_type" , value);
            }
        }

        /// <summary>
        /// The field is set before the event fires, so listeners already read the new table number.
        /// </summary>
        public void OnTableNumberRecieved(int tableNumber)
        {
            this.tableNumber = tableNumber;

            if(onTableNumberRecievedEvent != null)
                onTableNumberRecievedEvent.Invoke();
        }

        /// <summary>
        /// Only per-table values are cleared; buy-in selections, flags and lifetime fields such as
        /// sngRank keep their values.
        /// </summary>
        public void ResetValues()
        {
            tableNumber = -1;
            totalChipsWon = 0;
            totalChipsLost = 0;
            totalAmountInCurrentHand = 0;
            playerInfo.isActive = false;
            playerInfo.handStrength = 0;
            tempHSMStatus = 0;
        }

        public string deviceUniqueId
        {
            get
            {
                return SystemInfo.deviceUniqueIdentifier;
            }
        }

        /// <summary>
        /// Calls a static method through Unity's Android Java bridge, so it only returns a value on
        /// Android. The using block releases the Java class reference after the call.
        /// </summary>
        public string deviceCountry
        {
			get
			{
				using (AndroidJavaClass getDeviceCountry = new AndroidJavaClass("com.zalrenix.dalretro.AndroidInfo"))
				{
					return getDeviceCountry.CallStatic<string>("GetDeviceCountry");
				}
			}
        }

        public void reset()
        {
            CDebug.Warn(" Reset in not implemented in " + typeof(UserInfo).Name);
        }

		/// <summary>
		/// Returns 10 × 1.5^(level−1). For example, level 1 gives 10 and level 3 gives 22.5. A
		/// level of 1 or less skips the loop and returns 10.
		/// </summary>
		public float GetMaxXp(int level)
		{
            float maxXP = 10;
            for (int i = 1; i < level; i++)
            {
                maxXP = maxXP * 1.5f;
            }
			return maxXP;
		}

        /// <summary>
        /// Holds experience before and after a level-up, each with its level's maximum.
        /// </summary>
        public struct LevelUpInfo
        {
            public float oldXps;
            public float oldMaxXp;
            public float newXP;
            public float newMaxXP;

            public LevelUpInfo(float oldXps, float oldMaxXp, float newXP, float newMaxXP)
            {
                this.oldXps = oldXps;
                this.oldMaxXp = oldMaxXp;
                this.newXP = newXP;
                this.newMaxXP = newMaxXP;
            }
        }
    }
}

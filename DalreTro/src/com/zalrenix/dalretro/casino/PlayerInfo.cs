/*
 * Holds one player's profile, table state and statistics as a ScriptableObject, so instances come
 * from New rather than a constructor. Money is split into actionMoney and playingMoney, and
 * currentMoney sums the two. Cards and actions are created lazily so readers never see null. The
 * milestone and collectable dictionaries start null until something assigns them.
 */
using System.Collections.Generic;
using com.zalrenix.dalretro.util;
using UnityEngine;

namespace com.zalrenix.dalretro.casino
{
    public class PlayerInfo : ScriptableObject
    {
        public Sprite image;
        public string playerRole;
        public string country;
        public AvatarInfo avatarInfo = new AvatarInfo(string.Empty, 0);
        public string playerId;
		public string playerName;
        public string levelName;
        public string fbID;
        public string imageURL;
        public string gender;
        public string action;
        public string badge;
        public string roomId;
        public string pokerType;
        public string seatName;

        public int level;
        public int total_hands_won;
        public int total_hands_lost;

		public int spinsAvail;
		public int freeSpinTimeDeduction;
		public int rankSnG;
        public int totalDoNPlayed;

		public int seatIndex;
        public int playerIndex;
		public int totalSnGWins;
		public int totalSnGPlayed;
		public int totalMillionaireWins;
		public int totalMillionairePlayed;
		public int totalBillionaireWins;
		public int totalBillionairePlayed;
		public int totalBlackTieWins;
		public int totalBlackTiePlayed;
		public int bestHandWin;
        public long spinClaimTime;

        public float xps;
        public float timeLeft;
        public float handStrength;

        public double bankRoll;
        public double totalWinningChips;
        public double actionMoney;
        public double playingMoney;
        public double maxTableBB;
        public double maxTableSB;
        public double max_chips_won;

        public bool isOffer;
		/// <summary>
		/// Starts true; UserInfo.ResetValues sets it to false.
		/// </summary>
		public bool isActive = true;
        public bool isTurnOnceAgain;

        public int HSMStatus;

        List<string> _Cards;

        public GameResult gameResult;

        IDictionary<string, double> _Actions;

        public string chatMsg;

        /// <summary>
        /// None of these dictionaries is initialized here. GameInitManagerOffline reads the Keys of
        /// milestonesIDs and collectablesIDs, which throws if they are still null.
        /// </summary>
        public IDictionary<string, int> milestonesIDs;
        public IDictionary<string, int> collectablesIDs;
        public IDictionary<string, string> milestonesDescription;
        public IDictionary<string, string> milestonesNames;
        public IDictionary<string, string> collectablesDescription;
        public PlayerClaim[] playerClaims;

        /// <summary>
        /// Unity ScriptableObjects must be made with CreateInstance; a plain constructor call would
        /// not give a proper Unity object.
        /// </summary>
        public static PlayerInfo New()
        {
            return CreateInstance<PlayerInfo>();
        }

        public double currentMoney
        {
            get
            {
                // For example, actionMoney 200 and playingMoney 800 give 1000.
                return actionMoney + playingMoney;
            }
        }

        /// <summary>
        /// Created on first access and then kept, so every call returns the same list and callers
        /// change it in place.
        /// </summary>
        public List<string> cards
        {
            get
            {
                if (_Cards == null)
                {
                    _Cards = new List<string>();
                }
                return _Cards;
            }
        }

        /// <summary>
        /// Same lazy pattern as cards: the dictionary is created once and shared by every caller.
        /// </summary>
        public IDictionary<string, double> actions
        {
            get
            {
                if (_Actions == null)
                {
                    _Actions = new Dictionary<string, double>();
                }
                return _Actions;
            }
        }
    }
}

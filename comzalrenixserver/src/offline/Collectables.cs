using System;
using com.zalrenix.server.offline.meerkat;
using com.zalrenix.server.simplejson;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// Serializable per-player counts of hands won by hand category, and a claim status for each.
	/// The ids are the categories of PartialStageFastEval (packed value >> 24), which the dealers
	/// pass as WinningHandRank. A claim status holds a pending bit and a claimed bit per tier of
	/// 1, 10, 20, 35, 50 and 100 wins (Milestone's flags are the first tier).
	/// </summary>
	[Serializable]
	public class Collectables
	{
		public const byte HAND_WIN_HIGH_CARD = PartialStageFastEval.NO_PAIR;
		public const byte HAND_WIN_ONE_PAIR = PartialStageFastEval.PAIR;
		public const byte HAND_WIN_TWO_PAIR = PartialStageFastEval.TWO_PAIR;
		public const byte HAND_WIN_3_KIND = PartialStageFastEval.THREE_OF_A_KIND;
		public const byte HAND_WIN_STRAIGHT = PartialStageFastEval.STRAIGHT;
		public const byte HAND_WIN_FLUSH = PartialStageFastEval.FLUSH;
		public const byte HAND_WIN_FULL_HOUSE = PartialStageFastEval.FULL_HOUSE;
		public const byte HAND_WIN_4_KIND = PartialStageFastEval.FOUR_OF_A_KIND;
		public const byte HAND_WIN_STRAIGHT_FLUSH = PartialStageFastEval.STRAIGHT_FLUSH;
		public const byte WIN_BLUFF = 10;

		public const int LEVEL_2_PENDING_FLAG = 0x20;
		public const int LEVEL_2_CLAIMED_FLAG = 0x40;
		public const int LEVEL_3_PENDING_FLAG = 0x200;
		public const int LEVEL_3_CLAIMED_FLAG = 0x400;
		public const int LEVEL_4_PENDING_FLAG = 0x2000;
		public const int LEVEL_4_CLAIMED_FLAG = 0x4000;
		public const int LEVEL_5_PENDING_FLAG = 0x20000;
		public const int LEVEL_5_CLAIMED_FLAG = 0x40000;
		public const int LEVEL_6_PENDING_FLAG = 0x200000;
		public const int LEVEL_6_CLAIMED_FLAG = 0x400000;

		/// <summary>
		/// No collectable rewards exist in the repo: this chosen value is paid per win of the tier.
		/// </summary>
		private const double REWARD_PER_WIN = 1000;

		public virtual int Win_High_card { get; set; }
		public virtual int Win_One_pair { get; set; }
		public virtual int Win_Two_pair { get; set; }
		public virtual int Win_3_kind { get; set; }
		public virtual int Win_Straight { get; set; }
		public virtual int Win_Flush { get; set; }
		public virtual int Win_F_house { get; set; }
		public virtual int Win_4_kind { get; set; }
		public virtual int Win_S_flush { get; set; }
		public virtual int WinBluff { get; set; }
		public virtual int Win_consecutive_hand { get; set; }

		public virtual int Claim_win_High_card { get; set; }
		public virtual int Claim_win_One_pair { get; set; }
		public virtual int Claim_win_Two_pair { get; set; }
		public virtual int Claim_win_3_kind { get; set; }
		public virtual int Claim_win_Straight { get; set; }
		public virtual int Claim_win_Flush { get; set; }
		public virtual int Claim_win_F_house { get; set; }
		public virtual int Claim_win_4_kind { get; set; }
		public virtual int Claim_win_S_flush { get; set; }
		public virtual int Claim_winBluff { get; set; }
		public virtual int Claim_win_consecutive_hand { get; set; }

		/// <summary>
		/// The reward of one tier of a collectable; level is the tier's number of wins.
		/// </summary>
		public static double getRewardAmount(byte code, int level)
		{
			return level * REWARD_PER_WIN;
		}

		/// <summary>
		/// The description of a collectable id; an unknown id gives 'undefined collectable'.
		/// </summary>
		public static string getDefinedCollectables(int code)
		{
			switch (code)
			{
				case HAND_WIN_HIGH_CARD:
					return "Win a hand with a High Card";
				case HAND_WIN_ONE_PAIR:
					return "Win a hand with One Pair";
				case HAND_WIN_TWO_PAIR:
					return "Win a hand with Two Pair";
				case HAND_WIN_3_KIND:
					return "Win a hand with Three of a Kind";
				case HAND_WIN_STRAIGHT:
					return "Win a hand with a Straight";
				case HAND_WIN_FLUSH:
					return "Win a hand with a Flush";
				case HAND_WIN_FULL_HOUSE:
					return "Win a hand with a Full House";
				case HAND_WIN_4_KIND:
					return "Win a hand with Four of a Kind";
				case HAND_WIN_STRAIGHT_FLUSH:
					return "Win a hand with a Straight Flush";
				case WIN_BLUFF:
					return "Win a hand with a bluff";
				default:
					return "undefined collectable";
			}
		}

		/// <summary>
		/// Counts a won hand: the consecutive wins and the win with its category, whose id goes to
		/// achieved.
		/// </summary>
		public virtual void handleUpdateCollectables(byte handCategory, ref JSONArray achieved)
		{
			Win_consecutive_hand++;
			switch (handCategory)
			{
				case HAND_WIN_HIGH_CARD:
					Win_High_card++;
					break;
				case HAND_WIN_ONE_PAIR:
					Win_One_pair++;
					break;
				case HAND_WIN_TWO_PAIR:
					Win_Two_pair++;
					break;
				case HAND_WIN_3_KIND:
					Win_3_kind++;
					break;
				case HAND_WIN_STRAIGHT:
					Win_Straight++;
					break;
				case HAND_WIN_FLUSH:
					Win_Flush++;
					break;
				case HAND_WIN_FULL_HOUSE:
					Win_F_house++;
					break;
				case HAND_WIN_4_KIND:
					Win_4_kind++;
					break;
				case HAND_WIN_STRAIGHT_FLUSH:
					Win_S_flush++;
					break;
				default:
					return;
			}
			achieved.Add("" + handCategory);
		}

		/// <summary>
		/// The win count of each collectable by id, as my_info sends them.
		/// </summary>
		public virtual JSONClass getCollectables()
		{
			JSONClass collectables = new JSONClass();
			collectables.Add("" + HAND_WIN_HIGH_CARD, "" + Win_High_card);
			collectables.Add("" + HAND_WIN_ONE_PAIR, "" + Win_One_pair);
			collectables.Add("" + HAND_WIN_TWO_PAIR, "" + Win_Two_pair);
			collectables.Add("" + HAND_WIN_3_KIND, "" + Win_3_kind);
			collectables.Add("" + HAND_WIN_STRAIGHT, "" + Win_Straight);
			collectables.Add("" + HAND_WIN_FLUSH, "" + Win_Flush);
			collectables.Add("" + HAND_WIN_FULL_HOUSE, "" + Win_F_house);
			collectables.Add("" + HAND_WIN_4_KIND, "" + Win_4_kind);
			collectables.Add("" + HAND_WIN_STRAIGHT_FLUSH, "" + Win_S_flush);
			collectables.Add("" + WIN_BLUFF, "" + WinBluff);
			return collectables;
		}
	}
}

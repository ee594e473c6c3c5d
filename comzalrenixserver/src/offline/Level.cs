using com.zalrenix.server.simplejson;

namespace com.zalrenix.server.offline
{
	public class Level
	{
		internal const int I = 5;
		internal const int II = 11;
		internal const int III = 18;
		internal const int IV = 26;
		internal const int V = 35;
		internal const int VI = 45;
		internal const int VII = 57;
		internal const int VIII = 73;
		internal const int IX = 98;
		internal const int X = 148;

		/**
     * @param handWins number of hands wins
     * @param goodFolds number of good fold hands
     * @return plays level
     */
		public static int getLevel (int handWins, int goodFolds)
		{
			// Good folds count the same as winning hands toward level progress.
			int wins = handWins + goodFolds;

			// From 148 combined wins, each further 100 adds a level, e.g. 348 wins gives 10 +
			// 200/100 = 12.
			if (wins >= X) { // every 100 hands level will increment by 1 after level 9
				return 10 + (wins - X) / 100;
			} else if (wins >= IX) { // 98-147 = level 9
				return 9;
			} else if (wins >= VIII) {
				return 8;
			} else if (wins >= VII) { // 57-72 = level 7
				return 7;
			} else if (wins >= VI) {
				return 6;
			} else if (wins >= V) {
				return 5;
			} else if (wins >= IV) {
				return 4;
			} else if (wins >= III) {
				return 3;
			} else if (wins >= II) {
				return 2;
			} else if (wins >= I) {
				// Both the 5-10 range and the 0-4 range map to level 1, so level 1 spans 0-10
				// wins.
				return 1;
			} else { // 0-4
				return 1;
			}
		}

		/**
     * @param handWins number of hands wins
     * @param goodFolds number of good fold hands
     * @param level player level
     * @return player experience in level
     */
		public static int getExp (int handWins, int goodFolds, int level)
		{
			// Level must come from getLevel on the same totals, or the subtraction can go
			// negative.
			int wins = handWins + goodFolds;
			switch (level) {
			case 1:
				// Level 1 starts at zero wins, so no offset is subtracted; 10 wins gives 90.
				return (wins) * 9;
			case 2:
				// Each level's multiplier times its width is its exp span, e.g. level 2 covers
				// 11-17, 7 wins, up to 6*16 = 96.
				return (wins - II) * 16;
			case 3:
				return (wins - III) * 14;
			case 4:
				return (wins - IV) * 12;
			case 5:
				return (wins - V) * 10;
			case 6:
				return (wins - VI) * 8;
			case 7:
				return (wins - VII) * 6;
			case 8:
				return (wins - VIII) * 4;
			case 9:
				return (wins - IX) * 2;
			default:
				// Any level above 9 uses the remainder within its 100-win band, e.g. 260 wins
				// gives 112 % 100 = 12.
				return (wins - X) % 100;
			}
		}

		/**
     * 
     * @param level level of player
     * @return rank title according to level
     */
		public static string getName (int level)
		{
			// Levels below 10, and negative levels, keep this default title.
			string name = "Fish";

			if (level >= 120) {
				name = "VIP";
			} else if (level >= 110) {
				name = "Champion";
			} else if (level >= 100) {
				name = "ACE";
			} else if (level >= 90) {
				// Some titles carry a trailing space that callers see as part of the string.
				name = "Legend ";
			} else if (level >= 80) {
				name = "Star";
			} else if (level >= 70) {
				name = "Pro Level";
			} else if (level >= 60) {
				name = "Marksman";
			} else if (level >= 50) {
				name = "Shark";
			} else if (level >= 40) {
				name = "Cowboy";
			} else if (level >= 30) {
				name = "Big Dog ";
			} else if (level >= 20) {
				name = "Underdog";
			} else if (level >= 10) {
				name = "Playa";
			}

			return name;
		}
	}
}

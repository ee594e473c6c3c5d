namespace com.zalrenix.server.offline
{
	/// <summary>
	/// Serializable per-player milestone state. It holds seven event-driven flags, which only
	/// handleUpdateMileStones and the setters change, and one claim byte for each milestone code.
	/// Codes 1, 2, 10 and 12 to 15 have no flag because they are worked out from counters,
	/// collectables or bankroll.
	/// </summary>
	[System.Serializable]
	public class MileStones{

		/// <summary>
		/// Flags exist only for milestones that depend on a single in-game event. They all start
		/// false, and only the Milestone_N setters change them.
		/// </summary>
		private bool milestone_3 = false;
		private bool milestone_4 = false;
		private bool milestone_5 = false;
		private bool milestone_7 = false;
		private bool milestone_8 = false;
		private bool milestone_9 = false;
		private bool milestone_11 = false;

		/// <summary>
		/// One claim byte per code from 1 to 15 except 6, which has no constant. All start at 0,
		/// and the setters store any byte without a range check.
		/// </summary>
		private byte claim_milestone_1 = 0x00;
		private byte claim_milestone_2 = 0x00;
		private byte claim_milestone_3 = 0x00;
		private byte claim_milestone_4 = 0x00;
		private byte claim_milestone_5 = 0x00;
		private byte claim_milestone_7 = 0x00;
		private byte claim_milestone_8 = 0x00;
		private byte claim_milestone_9 = 0x00;
		private byte claim_milestone_10 = 0x00;
		private byte claim_milestone_11 = 0x00;
		private byte claim_milestone_12 = 0x00;
		private byte claim_milestone_13 = 0x00;
		private byte claim_milestone_14 = 0x00;
		private byte claim_milestone_15 = 0x00;

		/// <summary>
		/// These codes are the numeric keys sent to the client as strings. There is no code 6, so a
		/// lookup for 6 falls to the default branch.
		/// </summary>
		public const byte PLAY_10K_HANDS = 1;
		public const byte KNOCK_OUT_200_OPPONENTS = 2; 
		public const byte BET_ON_EVERY_STREET_IN_HAND_AND_WIN_SHOWDOWN = 3; 
		public const byte _50HANDS_WITHOUT_REBUY = 4;
		public const byte WIN_SHOWDOWN_WITH_HAND_ON_RIVER = 5;
		public const byte TAKEDOWN_PRO = 7;
		public const byte WIN2CONSECUTIVE_SHOWDOWNS = 8;
		public const byte GET_FLUSH_OFF_RIVER = 9;
		public const byte WIN_ALL_HANDS = 10;
		public const byte WIN25HANDS_INCLUDING_FOLD = 11;
		public const byte EARN_100K_CHIPS = 12;
		public const byte EARN_10M_CHIPS = 13;
		public const byte EARN_500M_CHIPS = 14;
		public const byte EARN_1B_CHIPS = 15;

		/// <summary>
		/// returns the defined achivement, describing the achivement. if achivement id not defind returns 'undefined milestone'
		/// </summary>
		/// <param name="code"> achivement id </param>
		/// <returns> the meaning from achivement id. </returns>
		public static string getDefinedMilestone(int code)
		{
			// Unknown codes, including 6 and anything outside 1 to 15, return the fallback text
			// instead of throwing, so a client's list of codes can be answered entry by entry.
			switch (code)
			{
				case PLAY_10K_HANDS :
					return "Play 10,000 hands";
				case KNOCK_OUT_200_OPPONENTS :
					return "Knock out 200 opponents in multiplayer";
				case BET_ON_EVERY_STREET_IN_HAND_AND_WIN_SHOWDOWN :
					return "Bet on every street in a hand and then win the showdown";
				case _50HANDS_WITHOUT_REBUY :
					return "Play 50 hands in a row without a rebuy";
				case WIN_SHOWDOWN_WITH_HAND_ON_RIVER :
					return "Win a showdown with the hand you made on the river" ;
				case TAKEDOWN_PRO :
					return "Takedown a Pro" ;
				case WIN2CONSECUTIVE_SHOWDOWNS :
					return "Win two consecutive showdowns" ;
				case GET_FLUSH_OFF_RIVER :
					return "Get a Flush off the river" ;
				case WIN_ALL_HANDS :
					return "Win with all Poker hands" ;
				case WIN25HANDS_INCLUDING_FOLD :
					return "Win 25 hands in a row  including fold" ;
				case EARN_100K_CHIPS :
					return "Earn a bankroll of 1,000,000 chips" ;
				case EARN_10M_CHIPS :
					return "Earn a bankroll of 10,000,000 chips" ;
				case EARN_500M_CHIPS :
					return "Earn a bankroll of 500,000,000 chips" ;
				case EARN_1B_CHIPS :
					return "Earn a bankroll of 1,000,000,000 chips" ;
				default:
					return "undefined milestone";
			}
		}

		/// <summary>
		/// returns the defined achivement,name of achivement. if achivement id not defind returns 'undefined milestone'
		/// </summary>
		/// <param name="code"> achivement id </param>
		/// <returns> the meaning from achivement id. </returns>
		public static string getDefinedMilestoneName(int code)
		{
			// Same fallback as getDefinedMilestone. Code 1 has no separate title and reuses its
			// description text.
			switch (code)
			{
				case PLAY_10K_HANDS :
					return "Play 10,000 hands";
				case KNOCK_OUT_200_OPPONENTS :
					return "Ali of Poker"; 
				case BET_ON_EVERY_STREET_IN_HAND_AND_WIN_SHOWDOWN :
					return "Bet Bully"; 
				case _50HANDS_WITHOUT_REBUY :
					return "DalreTro"; 
				case WIN_SHOWDOWN_WITH_HAND_ON_RIVER :
					return "Last man Standing";
				case TAKEDOWN_PRO :
					return "Dark Knight" ;
				case WIN2CONSECUTIVE_SHOWDOWNS :
					return "Rumble in the Casino";
				case GET_FLUSH_OFF_RIVER :
					return "Huckleberry";
				case WIN_ALL_HANDS :
					return "Poker Veteran";
				case WIN25HANDS_INCLUDING_FOLD :
					return "Cool Streakx25";
				case EARN_100K_CHIPS :
					return "Millionaire";
				case EARN_10M_CHIPS :
					return "Super Millionaire";
				case EARN_500M_CHIPS :
					return "Nearly A Billion";
				case EARN_1B_CHIPS :
					return "Billionaire";
				default:
					return "undefined milestone";
			}
		}

		/// <summary>
		/// Helps to check if the player has achieved the condition for this milestone.
		/// </summary>
		/// <param name="bankroll"> the bankroll of the achiever</param>
		/// <returns> true if achieved.</returns>
		public virtual bool isMilestone12Achieved(double bankroll)
		{
			// Inclusive threshold of 1,000,000, so a bankroll of exactly 1,000,000 counts.
			return bankroll >= 1000000;
		}

		/// <summary>
		/// Helps to check if the player has achieved the condition for this milestone.
		/// </summary>
		/// <param name="bankroll"> the bankroll of the achiever</param>
		/// <returns> true if achieved.</returns>
		public virtual bool isMilestone13Achieved(double bankroll)
		{
			// Inclusive threshold of 10,000,000.
			return bankroll >= 10000000;
		}

		/// <summary>
		/// Helps to check if the player has achieved the condition for this milestone.
		/// </summary>
		/// <param name="bankroll"> the bankroll of the achiever</param>
		/// <returns> true if achieved.</returns>
		public virtual bool isMilestone14Achieved(double bankroll)
		{
			// Inclusive threshold of 500,000,000.
			return bankroll >= 500000000;
		}

		/// <summary>
		/// Helps to check if the player has achieved the condition for this milestone.
		/// </summary>
		/// <param name="bankroll"> the bankroll of the achiever</param>
		/// <returns> true if achieved.</returns>
		public virtual bool isMilestone15Achieved(double bankroll)
		{
			// Inclusive threshold of 1,000,000,000.
			return bankroll >= 1000000000;
		}

		/// <summary>
		/// Helps to check if the player has achieved the condition for this milestone.
		/// </summary>
		/// <param name="Collectables"> collecttables object</param>
		/// <returns> true if achieved.</returns>
		public virtual bool isMilestone10Achieved(Collectables collectables)
		{
			 // All nine hand categories need at least one win each. A single zero counter keeps
			 // this false, and a null collectables argument throws.
			 if (collectables.Win_S_flush > 0 && collectables.Win_4_kind > 0 && collectables.Win_F_house > 0 && collectables.Win_Flush > 0 && collectables.Win_Straight > 0 && collectables.Win_3_kind > 0 && collectables.Win_Two_pair > 0 && collectables.Win_One_pair > 0 && collectables.Win_High_card > 0)
			 {
				return true;
			 }
			 return false;
		}

		/// <summary>
		/// Helps to check if the player has achieved the condition for this milestone.
		/// </summary>
		/// <param name="eliminatedPlayers"> the no. of elemiated players</param>
		/// <returns> true if achieved.</returns>
		public virtual bool isMilestone2Achieved(long eliminatedPlayers)
		{
			// Inclusive: exactly 200 eliminations counts.
			return eliminatedPlayers >= 200;
		}

		/// <summary>
		/// Helps to check if the player has achieved the condition for this milestone.
		/// </summary>
		/// <param name="totalHandsPlayed"> the total hands player</param>
		/// <returns> true if achieved.</returns>
		public virtual bool isMilestone1Achieved(int totalHandsPlayed)
		{
			// Inclusive: exactly 10,000 hands counts.
			return totalHandsPlayed >= 10000;
		}

		/// <summary>
		/// Helps to get a milestones. </summary>
		/// <param name="playerData"> the playerdata. </param>
		/// <returns> get achivements</returns>
		public virtual com.zalrenix.server.simplejson.JSONNode getMileStones(PlayerData playerData)
		{
			// Builds an object that maps each code, as a string, to "True" or "False". Keys are
			// written for codes 1 to 5 and 7 to 12. Codes 13 to 15 are not included here.
			com.zalrenix.server.simplejson.JSONClass tempMileStones = new com.zalrenix.server.simplejson.JSONClass();
			// Codes 1, 2, 10 and 12 are worked out again from player data on every call. The
			// others read the stored flags.
			if (isMilestone1Achieved(playerData.TotalHandsPlayed))
			{
				// Concatenating a bool gives "True" or "False" with a capital letter, so the
				// client receives strings, not JSON booleans.
				tempMileStones.Add(System.Convert.ToString(PLAY_10K_HANDS),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(PLAY_10K_HANDS),"" + false);
			}
			if (isMilestone2Achieved(playerData.EliminatedPlayers))
			{
				tempMileStones.Add(System.Convert.ToString(KNOCK_OUT_200_OPPONENTS),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(KNOCK_OUT_200_OPPONENTS),"" + false);
			}
			if (Milestone3Achieved)
			{
				tempMileStones.Add(System.Convert.ToString(BET_ON_EVERY_STREET_IN_HAND_AND_WIN_SHOWDOWN),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(BET_ON_EVERY_STREET_IN_HAND_AND_WIN_SHOWDOWN),"" + false);
			}
			if (Milestone4Achieved)
			{
				tempMileStones.Add(System.Convert.ToString(_50HANDS_WITHOUT_REBUY),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(_50HANDS_WITHOUT_REBUY),"" + false);
			}
			if (Milestone5Achieved)
			{
				tempMileStones.Add(System.Convert.ToString(WIN_SHOWDOWN_WITH_HAND_ON_RIVER),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(WIN_SHOWDOWN_WITH_HAND_ON_RIVER),"" + false);
			}
			if (Milestone7Achieved)
			{
				tempMileStones.Add(System.Convert.ToString(TAKEDOWN_PRO),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(TAKEDOWN_PRO),"" + false);
			}
			if (Milestone8Achieved)
			{
				tempMileStones.Add(System.Convert.ToString(WIN2CONSECUTIVE_SHOWDOWNS),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(WIN2CONSECUTIVE_SHOWDOWNS),"" + false);
			}
			if (Milestone9Achieved)
			{
				tempMileStones.Add(System.Convert.ToString(GET_FLUSH_OFF_RIVER),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(GET_FLUSH_OFF_RIVER),"" + false);
			}
			if (isMilestone10Achieved(playerData.Collectables))
			{
				tempMileStones.Add(System.Convert.ToString(WIN_ALL_HANDS),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(WIN_ALL_HANDS),"" + false);
			}
			if (Milestone11Achieved)
			{
				tempMileStones.Add(System.Convert.ToString(WIN25HANDS_INCLUDING_FOLD),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(WIN25HANDS_INCLUDING_FOLD),"" + false);
			}
			// Code 12 is judged against the 1,000,000 threshold of isMilestone12Achieved.
			if (isMilestone12Achieved(playerData.Bankroll))
			{
				tempMileStones.Add(System.Convert.ToString(EARN_100K_CHIPS),"" + true);
			}
			else
			{
				tempMileStones.Add(System.Convert.ToString(EARN_100K_CHIPS),"" + false);
			}
			return tempMileStones;
		}

		/// <summary>
		/// Help to update the milestoness .
		/// </summary>
		/// <param name="milestoneCode"> the milestone code</param>
		/// <param name="isQueryMode"> if it is to be used in insert sql</param>
		/// <param name="array"> JsonArray to store these milestones.</param>
		/// <returns> query string for mile stones.</returns>
		public virtual string handleUpdateMileStones(int milestoneCode, bool isQueryMode, com.zalrenix.server.simplejson.JSONArray array)
		{
			// Stays null for any code other than the seven event-driven ones, and is always null
			// in non-query mode. In query mode the array is not touched, so it may be null there.
			string qryPath = null;
			switch (milestoneCode)
			{
				case BET_ON_EVERY_STREET_IN_HAND_AND_WIN_SHOWDOWN:
					if (isQueryMode)
					{
						// The fragment starts with a comma so it can be appended after an existing
						// column assignment.
						qryPath = ", milestone_3 = 1";
					}
					else
					{
						// Non-query mode sets the flag and appends the code as a string. Calling
						// it twice for the same code appends that code twice.
						this.Milestone_3 = true;
						array.Add(""+(byte)BET_ON_EVERY_STREET_IN_HAND_AND_WIN_SHOWDOWN);
					}
					break;
				case _50HANDS_WITHOUT_REBUY:
					if (isQueryMode)
					{
						qryPath = ", milestone_4 = 1";
					}
					else
					{
						this.Milestone_4 = true;
						array.Add(""+(byte)_50HANDS_WITHOUT_REBUY);
					}
					break;
				case WIN_SHOWDOWN_WITH_HAND_ON_RIVER:
					if (isQueryMode)
					{
						qryPath = ", milestone_5 = 1";
					}
					else
					{
						this.Milestone_5 = true;
						array.Add(""+(byte)WIN_SHOWDOWN_WITH_HAND_ON_RIVER);
					}
					break;
				case TAKEDOWN_PRO:
					if (isQueryMode)
					{
						qryPath = ", milestone_7 = 1";
					}
					else
					{
						this.Milestone_7 = true;
						array.Add(""+(byte)TAKEDOWN_PRO);
					}
					break;
				case WIN2CONSECUTIVE_SHOWDOWNS:
					if (isQueryMode)
					{
						qryPath = ", milestone_8 = 1";
					}
					else
					{
						this.Milestone_8 = true;
						array.Add(""+(byte)WIN2CONSECUTIVE_SHOWDOWNS);
					}
					break;
				case GET_FLUSH_OFF_RIVER:
					if (isQueryMode)
					{
						qryPath = ", milestone_9 = 1";
					}
					else
					{
						this.Milestone_9 = true;
						array.Add(""+(byte)GET_FLUSH_OFF_RIVER);
					}
					break;
				case WIN25HANDS_INCLUDING_FOLD:
					if (isQueryMode)
					{
						qryPath = ", milestone_11 = 1";
					}
					else
					{
						this.Milestone_11 = true;
						array.Add(""+(byte)WIN25HANDS_INCLUDING_FOLD);
					}
					break;
			}
			return qryPath;
		}

		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_1
		{
			// Plain accessor. The value is stored without any check.
			get
			{
				return claim_milestone_1;
			}
			set
			{
				this.claim_milestone_1 = value;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_2
		{
			get
			{
				return claim_milestone_2;
			}
			set
			{
				this.claim_milestone_2 = value;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_3
		{
			get
			{
				return claim_milestone_3;
			}
			set
			{
				this.claim_milestone_3 = value;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_4
		{
			get
			{
				return claim_milestone_4;
			}
			set
			{
				this.claim_milestone_4 = value;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_5
		{
			get
			{
				return claim_milestone_5;
			}
			set
			{
				this.claim_milestone_5 = value;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_7
		{
			get
			{
				return claim_milestone_7;
			}
			set
			{
				this.claim_milestone_7 = value;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_8
		{
			get
			{
				return claim_milestone_8;
			}
			set
			{
				this.claim_milestone_8 = value;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_9
		{
			get
			{
				return claim_milestone_9;
			}
			set
			{
				this.claim_milestone_9 = value;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_10
		{
			get
			{
				return claim_milestone_10;
			}
			set
			{
				this.claim_milestone_10 = value;
			}
		}

		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_11
		{
			get
			{
				return claim_milestone_11;
			}
			set
			{
				this.claim_milestone_11 = value;
			}
		}

		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_12
		{
			get
			{
				return claim_milestone_12;
			}
			set
			{
				this.claim_milestone_12 = value;
			}
		}

		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_13
		{
			get
			{
				return claim_milestone_13;
			}
			set
			{
				this.claim_milestone_13 = value;
			}
		}

		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_14
		{
			get
			{
				return claim_milestone_14;
			}
			set
			{
				this.claim_milestone_14 = value;
			}
		}

		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile reward achivement passed or not </returns>
		public virtual byte Claim_milestone_15
		{
			get
			{
				return claim_milestone_15;
			}
			set
			{
				this.claim_milestone_15 = value;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile 3 achivement passed or not </returns>
		public virtual bool Milestone3Achieved
		{
			get
			{
				// Read-only view. It is written through the Milestone_3 setter.
				return milestone_3;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile 4 achivement passed or not </returns>
		public virtual bool Milestone4Achieved
		{
			get
			{
				return milestone_4;
			}
		}

		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile 5 achivement passed or not </returns>
		public virtual bool Milestone5Achieved
		{
			get
			{
				return milestone_5;
			}
		}


		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile 7 achivement passed or not </returns>
		public virtual bool Milestone7Achieved
		{
			get
			{
				return milestone_7;
			}
		}

		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile 8 achivement passed or not </returns>
		public virtual bool Milestone8Achieved
		{
			get
			{
				return milestone_8;
			}
		}

		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile 9 achivement passed or not </returns>
		public virtual bool Milestone9Achieved
		{
			get
			{
				return milestone_9;
			}
		}

		/// <summary>
		/// Getter method.
		/// </summary>
		/// <returns> the mile 11 achivement passed or not </returns>
		public virtual bool Milestone11Achieved
		{
			get
			{
				return milestone_11;
			}
		}


		/// <summary>
		/// Setter method.
		/// </summary>
		public virtual bool Milestone_3
		{
			// Write-only. The value is read back through Milestone3Achieved.
			set
			{
				this.milestone_3 = value;
			}
		}


		/// <summary>
		/// Setter method.
		/// </summary>
		public virtual bool Milestone_4
		{
			set
			{
				this.milestone_4 = value;
			}
		}


		/// <summary>
		/// Setter method.
		/// </summary>
		public virtual bool Milestone_5
		{
			set
			{
				this.milestone_5 = value;
			}
		}


		/// <summary>
		/// Setter method.
		/// </summary>
		public virtual bool Milestone_7
		{
			set
			{
				this.milestone_7 = value;
			}
		}


		/// <summary>
		/// Setter method.
		/// </summary>
		public virtual bool Milestone_8
		{
			set
			{
				this.milestone_8 = value;
			}
		}


		/// <summary>
		/// Setter method.
		/// </summary>
		public virtual bool Milestone_9
		{
			set
			{
				this.milestone_9 = value;
			}
		}


		/// <summary>
		/// Setter method.
		/// </summary>
		public virtual bool Milestone_11
		{
			set
			{
				this.milestone_11 = value;
			}
		}
	}
}

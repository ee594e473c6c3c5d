using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using com.zalrenix.server.simplejson;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// A player's profile and stats. The offline player is Instance, kept in a file under the
	/// application's data folder: it is read on first use (a new profile is made and saved when
	/// there is no file) and written by SaveData.
	/// </summary>
	[Serializable]
	public class PlayerData
	{
		private const string FILE_NAME = "PlayerData.dat";

		/// <summary>
		/// No first values exist in the repo; these are chosen: a bankroll that buys in at the
		/// lower stakes (TableStakes) and one free spin.
		/// </summary>
		private const double FIRST_BANKROLL = 100000;
		private const int FIRST_FREE_SPINS = 1;

		private static readonly object fileLock = new object();
		private static PlayerData instance;

		public PlayerData()
		{
			Bankroll = FIRST_BANKROLL;
			Free_spin_count = FIRST_FREE_SPINS;
			Level = 1;
			AvatarArticlesOwned = new List<int>();
			Collectables = new Collectables();
			MileStones = new MileStones();
		}

		public static PlayerData Instance
		{
			get
			{
				if (instance == null)
				{
					Load();
				}
				return instance;
			}
		}

		private static string FilePath
		{
			get
			{
				return Path.Combine(UnityEngine.Application.persistentDataPath, FILE_NAME);
			}
		}

		/// <summary>
		/// Reads Instance from the file; without a file, Instance is a new profile, saved at once.
		/// </summary>
		public static void Load()
		{
			lock (fileLock)
			{
				if (File.Exists(FilePath))
				{
					using (FileStream file = File.OpenRead(FilePath))
					{
						instance = (PlayerData)new BinaryFormatter().Deserialize(file);
					}
				}
				else
				{
					instance = new PlayerData();
					instance.SaveData();
				}
			}
		}

		/// <summary>
		/// Writes this profile to the file; the game threads and the client both call it.
		/// </summary>
		public virtual void SaveData()
		{
			lock (fileLock)
			{
				using (FileStream file = File.Create(FilePath))
				{
					new BinaryFormatter().Serialize(file, this);
				}
			}
		}

		public virtual string Name { get; set; }
		public virtual string AvatarInfo { get; set; }
		public virtual int AvatarType { get; set; }
		public virtual List<int> AvatarArticlesOwned { get; set; }
		public virtual string Badge { get; set; }
		public virtual double Bankroll { get; set; }
		public virtual Collectables Collectables { get; set; }
		public virtual MileStones MileStones { get; set; }
		public virtual long EliminatedPlayers { get; set; }
		public virtual int Free_spin_count { get; set; }
		public virtual long SpinClaimTime { get; set; }
		public virtual int GoodFolds { get; set; }
		public virtual int Level { get; set; }
		public virtual double MaxChipsWon { get; set; }
		public virtual int Season { get; set; }
		public virtual int TotalHandsPlayed { get; set; }
		public virtual int TotalHandsWon { get; set; }
		public virtual double TotalWinningChips { get; set; }
		public virtual double WeeklyWinningChips { get; set; }

		/// <summary>
		/// Adds the my_info fields of this player to json and returns it. A player has a saved
		/// avatar from the second start on, so that marks a returning player (as online).
		/// </summary>
		public virtual JSONClass buildMyInfoReponse(JSONClass json)
		{
			int level = offline.Level.getLevel(TotalHandsWon, GoodFolds);
			json.Add("response_type", "my_info");
			json.Add("name", "" + Name);
			json.Add("badge", "" + Badge);
			json.Add("level", "" + level);
			json.Add("level_name", offline.Level.getName(level));
			json.Add("xps", "" + offline.Level.getExp(TotalHandsWon, GoodFolds, level));
			json.Add("bankroll", "" + Bankroll);
			json.Add("free_spin_count", "" + Free_spin_count);
			json.Add("spin_claim_time", "" + SpinClaimTime);
			json.Add("max_chips_won", "" + MaxChipsWon);
			json.Add("total_hands_won", "" + TotalHandsWon);
			json.Add("total_hands_lost", "" + (TotalHandsPlayed - TotalHandsWon));
			json.Add("total_winning_chips", "" + TotalWinningChips);
			json.Add("milestones", MileStones.getMileStones(this));
			json.Add("collectables", Collectables.getCollectables());
			json.Add("ad_reward_amount", "" + MessageFeed.AD_REWARD_AMOUNT);
			json.Add("is_returning", new JSONData(!string.IsNullOrEmpty(AvatarInfo)));
			return json;
		}
	}
}

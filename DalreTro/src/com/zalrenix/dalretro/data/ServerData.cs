/*
 * Server-provided settings such as stakes, bet lists and blind multiples are cached as JSON. The
 * file sits under persistentDataPath, named by CasinoData's prefix and extension. Instance loads
 * it on first use. A missing file is written with defaults, and unreadable JSON falls back to
 * defaults without being rewritten. SaveData writes the static instance.
 */
using UnityEngine;
using System.Collections.Generic;
using com.zalrenix.dalretro.util;
using System.IO;
using System;
using com.zalrenix.dalretro.ui;

namespace com.zalrenix.dalretro.data {

	[Serializable]
	public class ServerData {
		private static ServerData _ServerData;

		public double[] sngBets;

		/// <summary>
		/// Default multiples of the big blind, kept unless the JSON overrides them.
		/// </summary>
		public int minBBMultiple = 10;
		public int maxBBMultiple = 100;

		public List<Stake> stakes = new List<Stake>();
		public DoubleOrNothingBets doubleOrNothingBets = new DoubleOrNothingBets();

		/// <summary>
		/// NonSerialized keeps the leaderboard lists out of the JSON file, so they are empty after
		/// every load.
		/// </summary>
		[NonSerialized]
		public List<LeaderBoardData> globalLeaderBoardList;
		[NonSerialized]
		public List<LeaderBoardData> weeklyLeaderBoardList;

		private ServerData() {}

		/// <summary>
		/// Unlike AvatarArticles, no class name is included: the file is just prefix plus
		/// extension.
		/// </summary>
		static string filePath {
			get {
				return Path.Combine (Application.persistentDataPath, CasinoData.Instance.fileNamePrefix + CasinoData.Instance.fileExtension);
			}
		}

		public static ServerData Instance {
			get {
				if (_ServerData == null) {
					LoadData();
				}
				return _ServerData;
			}
		}

		public void SaveData () {
			if(_ServerData != null) {
				File.WriteAllText(filePath, JsonUtility.ToJson(_ServerData));
			}
		}

		private static void LoadData () {
			// FromJsonOverwrite fills an existing object, so fields missing from the JSON keep
			// their default values.
			if (File.Exists(filePath)) {
				_ServerData = new ServerData();
				try {
					JsonUtility.FromJsonOverwrite(File.ReadAllText(filePath), _ServerData);
				} catch (ArgumentException) {
					// Malformed JSON yields a fresh default object, and the bad file stays on disk
					// until SaveData runs.
					_ServerData = new ServerData();
				}
			} else {
				_ServerData = new ServerData();
				File.WriteAllText(filePath, JsonUtility.ToJson(_ServerData));
			}
		}
	}
}

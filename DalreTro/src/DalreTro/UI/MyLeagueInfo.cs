/*
 * Carries the player's own rank row, the rows to list and an optional extra message, identified by
 * "my_league". The two-argument constructor sets the message to an empty string rather than null.
 */
using UnityEngine;

namespace DalreTro.UI{
	public struct MyLeagueInfo : UIInfo {
		public RankTabInfo playerInfo;
		public RankTabInfo[] infoArray;
		public string extraMessage;
		public MyLeagueInfo(RankTabInfo playerInfo, RankTabInfo[] infoArray, string extraMessage){
			this.playerInfo = playerInfo;
			this.infoArray = infoArray;
			this.extraMessage = extraMessage;
		}
		public MyLeagueInfo(RankTabInfo playerInfo, RankTabInfo[] infoArray){
			this.playerInfo = playerInfo;
			this.infoArray = infoArray;
			extraMessage = string.Empty;
		}
		public string Id{
			get{
				return "my_league";
			}
		}
	}
}

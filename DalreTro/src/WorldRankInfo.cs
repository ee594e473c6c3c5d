/*
 * Input for WorldRank.updateUI: the player's row for the pinned tabs and the listed rows. A null
 * array leaves the existing list untouched.
 */
using UnityEngine;
using DalreTro.UI;

public struct WorldRankInfo : UIInfo {
	public RankTabInfo playerInfo;
	public RankTabInfo[] infoArray;
	public WorldRankInfo(RankTabInfo playerInfo, RankTabInfo[] infoArray){
		this.playerInfo = playerInfo;
		this.infoArray = infoArray;
	}
	public string Id{
		get{
			return "world_rank";
		}
	}
}

/*
 * Carries the finishing rank and amount won that fill the sit n go rank popup.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public struct SitNGoRankInfo:UIInfo
	{
		public int rank;
		public double amtWon;

		public SitNGoRankInfo(int rank, double amtWon)
		{
			this.rank = rank;
			this.amtWon = amtWon;
		}

		public string Id
		{
			get
			{
				return "sit n go rank popup";
			}
		}
	}
}

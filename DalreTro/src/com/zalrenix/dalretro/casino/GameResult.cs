/*
 * Holds one hand's outcome: rank, result text, hand name and payout.
 */
using UnityEngine;

namespace com.zalrenix.dalretro.casino
{
	[System.Serializable]	
	public struct GameResult
	{
		public int handRank;
		public string result;
		public string handName;
		public double payOut;

		public GameResult(int handRank , string result , string handName , double payOut)
		{
			this.handRank	=	handRank;
			this.result		=	result;
			this.handName	=	handName;
			this.payOut		=	payOut;
		}

		public bool isWin
		{
			get
			{
				// Exact, case-sensitive match, so "Win" or "WIN" give false.
				return result == "win";
			}
		}
	}	
}

using UnityEngine;

namespace DalreTro.UI
{
	//This is info class for whole BuyIn screen, this contains all the value required for updating buyin screen
	public struct SitNGoBuyInInfo:UIInfo
	{
		public double bankroll;
		public int firstPrizeMultiplier;
		public int level;
		public double[] buyIn;
		/// <summary>
		/// Always normal_sng after this constructor. Other types must be assigned to the field
		/// afterwards.
		/// </summary>
		public SNG_TYPE type;

		/// <summary>
		/// level defaults to 10 when callers leave it out.
		/// </summary>
		public SitNGoBuyInInfo(double bankroll,int firstPrizeMultiplier, double[] buyIn, int level = 10)
		{
			this.bankroll = bankroll;
			this.firstPrizeMultiplier = firstPrizeMultiplier;
			this.buyIn = buyIn;
			this.level = level;
			type = SNG_TYPE.normal_sng;
		}

		public string Id
		{
			get
			{
				return "sit n go buy in popup";
			}
		}
	}
}

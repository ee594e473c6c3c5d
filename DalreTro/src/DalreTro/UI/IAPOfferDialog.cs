/*
 * Data for the in-app purchase offer dialog (a player's picture, name, level and bankroll) and the
 * event it raises to open the store. IAPOfferDialogEvents takes its key in the constructor, so a
 * default-constructed one has a null Id.
 */
using com.zalrenix.dalretro;
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public struct IAPOfferDialogInfo : UIInfo
	{
		public Sprite dp;
		public string name;
		public int level;
		public double bankroll;

		public IAPOfferDialogInfo (Sprite dp, string name, int level, double bankroll)
		{
			this.dp = dp;
			this.name = name;
			this.level = level;
			this.bankroll = bankroll;
		}

		public string Id 
		{
			get 
			{
				return "iap offer dialog";
			}
		}
	}

	public struct IAPOfferDialogEvents : UIEvent
	{
		public const string IAP_OFFER_OPEN_STORE = "iap offer open store";

		private string id;
		public IAPOfferDialogEvents(string id)
		{
			this.id = id;
		}

		public string Id
		{
			get
			{
				return this.id;
			}
		}
	}
}

/*
 * Data carriers for the black tie event popup: one info struct holds the values it shows, another
 * has no fields, and an event struct takes its Id from the string it was given, such as either
 * click constant.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public struct BlackTieEventPopupInfo : UIInfo
	{
		public double bankroll;
		public double winningAmt;
		public double buyInAmt;
		public bool hasBlackDress;
		public int gender;
		public Article[] articles;
		public int discount;

		public BlackTieEventPopupInfo (double bankroll , double winningAmt , double buyInAmt , bool hasBlackDress, int gender, Article[] articles, int discount)
		{
			this.bankroll = bankroll;
			this.winningAmt = winningAmt;
			this.buyInAmt = buyInAmt;
			this.hasBlackDress = hasBlackDress;
			this.gender = gender;
			this.articles = articles;
			this.discount = discount;
		}

		public string Id { get { return "black tie event popup"; } }
	}

	public struct BlackTiePurchaseSuccessfullInfo : UIInfo
	{
		/// <summary>
		/// Returns the same Id string as BlackTieEventPopupInfo, so both answer to one popup Id.
		/// </summary>
		public string Id { get { return "black tie event popup"; } }
	}

	public struct BlackTieEventPopupEvent : UIEvent
	{
		public const string ON_CLICK_PLAY 	= "black tie popup on click play";
		public const string ON_CLICK_NEXT 	= "black tie popup on click next";

		public string eventID;
		public Article article;
		public int discount;
		/// <summary>
		/// Assigns every field, as a C# struct constructor must; article gets a fresh default
		/// Article and discount is zero.
		/// </summary>
		public BlackTieEventPopupEvent(string eventID)
		{
			this.eventID = eventID;
			this.article = new Article();
			this.discount = 0;
		}

		public BlackTieEventPopupEvent(string eventID, Article article, int discount) 
		{
			this.eventID = eventID;
			this.article = article;
			this.discount = discount;
		}

		public string Id { get { return eventID; } }
	}

}

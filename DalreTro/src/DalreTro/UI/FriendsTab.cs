/*
 * Fills one friend entry from a FriendsTabInfo: picture, rank, name, rank-up marker and badge.
 * showUI fills the entry and then activates it, while hideUI only deactivates it. FriendsProfile
 * uses copies of it both as pinned tabs and as list rows.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro;

namespace DalreTro.UI
{
	public class FriendsTab : MonoBehaviour, UIComponent {

		public const string ID = "FRIENDS_TAB";

		public Sprite[] badges, onLineStatus;
		public Image dp, rankUpImg, statusImg, badgeImg;
		public Text rankText, nameText, badgeText, onlineText;
		
		#region UIComponent implementation
		public void updateUI (UIInfo uiInfo)
		{
			if (!(uiInfo is FriendsTabInfo))
				return;
			FriendsTabInfo info = (FriendsTabInfo)uiInfo;
			// overrideSprite is drawn in place of the Image's own sprite; a null picture falls
			// back to that sprite.
			dp.overrideSprite = info.dp;
			rankUpImg.enabled = info.isRankUp;
			rankText.text = info.rank.ToString();
			nameText.text = info.name;
			// The badges array needs at least four sprites, in the order of the four cases below.
			switch (info.badge) {
			case Badge.AMATEURE:
				badgeText.text = "AMATURE";
				badgeImg.sprite = badges[0];
				break;
			case Badge.SEMI_PRO:
				badgeText.text = "SEMI PRO";
				badgeImg.sprite = badges[1];
				break;
			case Badge.PRO:
				badgeText.text = "PRO";
				badgeImg.sprite = badges[2];
				break;
			case Badge.EXPERT:
				badgeText.text = "EXPERT";
				badgeImg.sprite = badges[3];
				break;
			default:
				// An unknown badge keeps the previous badge text and sprite.
				Debug.LogWarning ("Invalid badge!");
				break;
			}
		}

		public void onWindowFocusGain(bool focus) {}

		public void showUI (UIInfo uiInfo)
		{
			updateUI(uiInfo);
			gameObject.SetActive (true);
		}
		
		public void hideUI (UIInfo uiInfo)
		{
			gameObject.SetActive (false);
		}
		
		public string Id {
			get {
				return ID;
			}
		}
		#endregion
	}

	public struct FriendsTabInfo : UIInfo{
		public string playerId;
		public Sprite dp;
		public int rank;
		public string name;
		public Badge badge;
		public string level;
		public bool isOnline;
		public bool isRankUp;
		public FriendsTabInfo(string playerId, Sprite dp, int rank, string name, Badge badge, string level, bool isOnline, bool isRankUp) {
			this.playerId = playerId;
			this.dp = dp;
			this.rank = rank;
			this.name = name;
			this.badge = badge;
			this.level = level;
			this.isOnline = isOnline;
			this.isRankUp = isRankUp;
		}
		/// <summary>
		/// Unlike the other info types, the Id is the player's id rather than a component constant.
		/// </summary>
		public string Id {
			get{
				return playerId;
			}
		}
	}
}

/*
 * Shows a friends ranking list, rebuilt from the info passed to updateUI, plus two pinned copies
 * of the player's own entry at the top and bottom. updateUI refreshes both pinned tabs and, when
 * an array is supplied, replaces every row. It also remembers the row whose rank equals the
 * player's rank. Each frame Update compares that row's world y with the pinned tabs, so a pinned
 * copy shows only while the player's real row lies past it.
 */
using UnityEngine;
using System.Collections.Generic;
using DalreTro;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class FriendsProfile : MonoBehaviour, UIComponent{

		public FriendsTab friendsTabTop, friendsTabBottom;
		public RectTransform rankTabContainer;
		public Text extraMessage;

		/// <summary>
		/// Row in the current list whose rank equals the player's rank, or null when none matched;
		/// Update does nothing while it is null.
		/// </summary>
		RectTransform rankTab;
		/// <summary>
		/// Rows this component created, kept so the next rebuild can destroy them.
		/// </summary>
		List<RectTransform> rows = new List<RectTransform> ();

		public const string ID = "friends_profile";

		// Use this for initialization
		void Awake () {
			// The top tab is also the template for new rows, so clones are activated after copying
			// even though it starts hidden.
			friendsTabTop.gameObject.SetActive (false);
			friendsTabBottom.gameObject.SetActive (false);
			extraMessage.text = string.Empty;
		}
		public void onWindowFocusGain(bool focus) {}
		
		// Update is called once per frame
		void Update () {
			if (friendsTabTop == null || friendsTabBottom == null || rankTab == null)
				return;
			// Example: if the player's row is at y 120 and the bottom tab at y 200, the row is
			// below it, so the bottom copy is shown; once the row reaches 200 or higher the copy
			// is hidden again.
			if (rankTab.position.y < friendsTabBottom.transform.position.y && !friendsTabBottom.gameObject.activeSelf)
				friendsTabBottom.gameObject.SetActive (true);
			else if (rankTab.position.y >= friendsTabBottom.transform.position.y)
				friendsTabBottom.gameObject.SetActive (false);
			if (rankTab.position.y > friendsTabTop.transform.position.y && !friendsTabTop.gameObject.activeSelf)
				friendsTabTop.gameObject.SetActive (true);
			else if (rankTab.position.y <= friendsTabTop.transform.position.y)
				friendsTabTop.gameObject.SetActive (false);
		}

		#region UIComponent implementation

		public void updateUI(UIInfo uiInfo)
		{
			if (!(uiInfo is FriendsProfileInfo))
				return;
			FriendsProfileInfo info = (FriendsProfileInfo)uiInfo;
			friendsTabTop.updateUI (info.playerInfo);
			friendsTabBottom.updateUI (info.playerInfo);
			// A null array leaves the current rows and rankTab untouched and only refreshes the
			// pinned tabs and the message.
			if (info.infoArray != null) {
				foreach (RectTransform row in rows)
					Destroy (row.gameObject);
				rows.Clear ();
				rankTab = null;
				foreach (FriendsTabInfo items in info.infoArray) {
					// New rows are cloned from the top pinned tab until a row matches the
					// player's rank. Once a row matches the player's rank,
					// later rows are cloned from that row.
					RectTransform tab = Instantiate (rankTab != null ? rankTab : (RectTransform)friendsTabTop.transform);
					tab.gameObject.SetActive (true);
					rows.Add (tab);
					// Passing false keeps the clone's local position, rotation and scale rather
					// than its world placement.
					tab.SetParent (rankTabContainer, false);
					tab.GetComponent<FriendsTab>().updateUI(items);
					if(info.playerInfo.rank == items.rank)
						rankTab = tab;
				}
			}
			// Set on every accepted info, so the two-argument FriendsProfileInfo constructor
			// clears the message.
			extraMessage.text = info.extraMessage;
		}

		public void showUI(UIInfo uiInfo)
		{
			updateUI (uiInfo);
		}

		public void hideUI(UIInfo uiInfo)
		{
			
		}
		
		public string Id
		{
			get { return ID; }
		}

		#endregion
	}

	public struct FriendsProfileInfo : UIInfo{
		public FriendsTabInfo playerInfo;
		public FriendsTabInfo[] infoArray;
		public string extraMessage;
		public FriendsProfileInfo(FriendsTabInfo playerInfo, FriendsTabInfo[] infoArray, string extraMessage) {
			this.playerInfo = playerInfo;
			this.infoArray = infoArray;
			this.extraMessage = extraMessage;
		}
		public FriendsProfileInfo(FriendsTabInfo playerInfo, FriendsTabInfo[] infoArray) {
			this.playerInfo = playerInfo;
			this.infoArray = infoArray;
			this.extraMessage = string.Empty;
		}
		public string Id {
			get{
				return FriendsProfile.ID;
			}
		}
	}
}

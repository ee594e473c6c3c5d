/*
 * Shows a ranking list built from a CountryRankInfo. Each updateUI clears the container, spawns
 * one prefab tab per entry and remembers the tab whose rank equals the player's rank. Every frame,
 * Update compares that tab's world height with two pinned copies of the player's row. It shows the
 * bottom copy while the tab sits below it and the top copy while the tab sits above it. Both
 * pinned copies start hidden and stay idle until a matching tab exists.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro.UI;

namespace DalreTro.UI {
	public struct CountryRankInfo : UIInfo {
		public RankTabInfo playerInfo;
		public RankTabInfo[] infoArray;
		public string extraMessage;

		public CountryRankInfo(RankTabInfo playerInfo, RankTabInfo[] infoArray, string extraMessage){
			this.playerInfo = playerInfo;
			this.infoArray = infoArray;
			this.extraMessage = extraMessage;
		}
		
		/// <summary>
		/// Same as the full constructor but with an empty extra message, so updateUI blanks the
		/// message text.
		/// </summary>
		public CountryRankInfo(RankTabInfo playerInfo, RankTabInfo[] infoArray){
			this.playerInfo = playerInfo;
			this.infoArray = infoArray;
			this.extraMessage = string.Empty;
		}
		
		public string Id {
			get {
				return CountryRank.ID;
			}
		}
	}

	public class CountryRank : MonoBehaviour, UIComponent {
		public const string ID = "country_rank";
		
		public RectTransform rankTabTop;
		public RectTransform rankTabBottom;
		public RectTransform rankTabPrefab;
		public RectTransform rankTabContainer;
		public Text extraMessage;

		/// <summary>
		/// The spawned tab whose rank matched the player's rank. It stays null until a match
		/// happens, and while it is null Update does nothing.
		/// </summary>
		RectTransform rankTab;

		void Awake(){
			rankTabTop.gameObject.SetActive(false);
			rankTabBottom.gameObject.SetActive(false);
			extraMessage.text = "empty...";

		}
		
		public void onWindowFocusGain(bool focus){}

		void Update(){
			if(rankTabTop == null || rankTabBottom == null || rankTab == null){
				return;
			}

			// The comparisons are strict, so a tab exactly level with a pinned copy hides that
			// copy: at equal y both the bottom and the top copy end up inactive.
			if(rankTab.position.y < rankTabBottom.position.y){
				if(rankTabBottom.gameObject.activeSelf == false){
					rankTabBottom.gameObject.SetActive(true);
				}
			}else if(rankTab.position.y >= rankTabBottom.position.y){
				rankTabBottom.gameObject.SetActive(false);
			}

			if(rankTab.position.y > rankTabTop.position.y){
				if(rankTabTop.gameObject.activeSelf == false){
					rankTabTop.gameObject.SetActive(true);
				}
			}else if(rankTab.position.y <= rankTabTop.position.y){
				rankTabTop.gameObject.SetActive(false);
			}
		}
		
		#region UIComponent

		public void updateUI(UIInfo uiInfo){

			if(!(uiInfo is CountryRankInfo))
				return; 

			// Destroy only takes effect at the end of the frame, so the old tabs are still
			// children while the new ones are appended after them.
			destroyChilds(rankTabContainer.transform);
			CountryRankInfo countryInfo = (CountryRankInfo)uiInfo;

			rankTabTop.GetComponent<RankTab>().updateUI(countryInfo.playerInfo);
			rankTabBottom.GetComponent<RankTab>().updateUI(countryInfo.playerInfo);

			if(countryInfo.infoArray != null){
				foreach(RankTabInfo info in countryInfo.infoArray){
					RectTransform tab = Instantiate(rankTabPrefab) as RectTransform;
					tab.SetParent(rankTabContainer, false);
					tab.GetComponent<RankTab>().updateUI(info);
					// If several entries share the player's rank, the last one wins. rankTab is
					// not cleared when nothing matches. A tab destroyed by a later update compares
					// equal to null in Unity, which makes Update return early.
					if(countryInfo.playerInfo.rank == info.rank){
						rankTab = tab; //added. to see bg appear
					}
				}
			}


		    extraMessage.text = countryInfo.extraMessage;
		}
		
		public void showUI(UIInfo uiInfo){
			updateUI(uiInfo);
		} 
		
		public void hideUI(UIInfo uiInfo){
		} 
		
		/// <summary>
		/// The count is read once before the loop. Destroy does not detach children immediately, so
		/// indexing by i still reaches every original child.
		/// </summary>
		private void destroyChilds(Transform transform){
			int childCount = transform.childCount;
			for(int i = 0; i < childCount; i++){
				Destroy(transform.GetChild(i).gameObject);
			}
		}
		
		public string Id {
			get {
				return ID;
			}
		}
		
		#endregion
		
	}
}

/*
 * Builds the player's league ranking from a MyLeagueInfo. updateUI clears the container, spawns a
 * prefab tab per entry and remembers the tab matching the player's rank. Update shows the pinned
 * bottom or top copy of the player's row while that tab is below or above them.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro.UI;

namespace DalreTro.UI {
	public class MyLeagueRank : MonoBehaviour, UIComponent {
		public const string ID = "my_league";
		
		public RectTransform rankTabTop;
		public RectTransform rankTabBottom;
		public RectTransform rankTabPrefab;
		public RectTransform rankTabContainer;
		public Text extraMessage;

		/// <summary>
		/// Tab whose rank matched the player's; while it is null, Update does nothing.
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

				// Strict comparisons: a tab exactly level with a pinned copy hides that copy.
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

			if(!(uiInfo is MyLeagueInfo))
				return; 

			// Destruction is deferred to the end of the frame, so new tabs are appended after old
			// ones that are still present.
			destroyChilds(rankTabContainer.transform);
			MyLeagueInfo info = (MyLeagueInfo)uiInfo;

			rankTabTop.GetComponent<RankTab>().updateUI(info.playerInfo);
			rankTabBottom.GetComponent<RankTab>().updateUI(info.playerInfo);

			if(info.infoArray != null){
				foreach(RankTabInfo tabInfo in info.infoArray){
					RectTransform tab = Instantiate(rankTabPrefab) as RectTransform;
					tab.SetParent(rankTabContainer, false);
					tab.GetComponent<RankTab>().updateUI(tabInfo);
					// With duplicate ranks the last matching tab is kept; with no match the
					// previous reference stays.
					if(info.playerInfo.rank == tabInfo.rank){
						rankTab = tab; //added. to see bg appear
					}
				}
			}


		    extraMessage.text = info.extraMessage;
		}
		
		/// <summary>
		/// showUI and hideUI leave this object's active state unchanged.
		/// </summary>
		public void showUI(UIInfo uiInfo){
			updateUI(uiInfo);
		} 
		
		public void hideUI(UIInfo uiInfo){
		} 
		
		/// <summary>
		/// The count is taken once up front and Destroy is deferred, so every original child is
		/// reached.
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

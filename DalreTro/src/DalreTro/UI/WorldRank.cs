/*
 * Builds the world ranking screen from a WorldRankInfo. updateUI pushes the player's own row into
 * the pinned top and bottom tabs. When a row array is given, it drops cached images of players not
 * in it, clears the container and instantiates one RankTab prefab per row in array order. Both
 * pinned tabs start hidden, and disabling the object destroys the generated rows.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DalreTro.UI{
	public class WorldRank : MonoBehaviour, UIComponent {
		public const string ID = "world_rank";
		public RectTransform rankTabTop;
		public RectTransform rankTabBottom;
		public RectTransform rankTabPrefab;
		public RectTransform rankTabContainer;
		private FetchImages imageFetcher;
		private RectTransform rankTab;
		private WorldRankInfo info;

		void Awake(){
			rankTabTop.gameObject.SetActive(false);
			rankTabBottom.gameObject.SetActive(false);
		}

		void OnDisable(){
			destroyChilds(rankTabContainer.transform);
		}

		void Update(){
		}
		
		public void onWindowFocusGain(bool focus){}

		private RectTransform GetMyRankTab(){
			foreach(RectTransform r in rankTabContainer){
				string rank = r.GetComponent<RankTab>().rankText.text;
				// Reverses the "N." text written by RankTab, so "12." becomes 12 and is compared
				// with the player's rank. Text without a number before the dot makes this throw.
				if(int.Parse(rank.Remove(rank.Length - 1)) == info.playerInfo.rank){
					return r;
				}
			}
			return null;
		}


		public void updateUI(UIInfo uiInfo){
			if (!(uiInfo is WorldRankInfo))
				return;
		
			WorldRankInfo info = (WorldRankInfo)uiInfo;
			this.info = info;
			if (imageFetcher == null) {
				imageFetcher = GameObject.Find("image_fetcher").GetComponent<FetchImages>();
			}

			rankTabTop.transform.FindChild("rank_tab").GetComponent<RankTab>().updateUI(info.playerInfo);

			rankTabBottom.transform.FindChild("rank_tab").GetComponent<RankTab>().updateUI(info.playerInfo);

			if(info.infoArray != null){
				// Runs before the rows are built, so the new rows' RankTab.updateUI still finds
				// the sprites that were kept.
				RemoveRedundentCacheImages(info.infoArray);
				destroyChilds(rankTabContainer.transform);
				foreach(RankTabInfo i in info.infoArray){
						
						RectTransform t = Instantiate(rankTabPrefab);
						// Passing false keeps the prefab's local layout instead of preserving its
						// world position.
						t.SetParent(rankTabContainer, false);
						t.name = i.name;
						t.GetComponent<RankTab>().updateUI(i);
				}
			}
		}

		private void RemoveRedundentCacheImages(RankTabInfo[] newInfo){
			if(imageFetcher.imgCache.Count == 0){ return ; }

			// Loops over a copy because remove changes imgCache during the loop. j reaches
			// newInfo.Length only when no row id matches the key; for example, key "a" with rows
			// "b" and "c" ends with j = 2 and is removed.
			foreach(KeyValuePair<string, Sprite> old in new List<KeyValuePair<string, Sprite>>(imageFetcher.imgCache)){
				int j = 0;
				for(int i = 0; i < newInfo.Length ; i++){
					if(old.Key == newInfo[i].Id){
						break;
					}
					j++;
				}
				if(j == newInfo.Length){
					imageFetcher.remove(old.Key);
				}
			}
		}
		
		public void showUI(UIInfo uiInfo){
			updateUI(uiInfo);
		}
		
		public void hideUI(UIInfo uiInfo){

		}

		private void destroyChilds(Transform transform){
			int count = transform.childCount;
			for (int i = 0; i < count; i++) 
			{
				// Destroy takes effect at the end of the frame, so childCount and GetChild stay
				// valid throughout this loop.
				Destroy(transform.GetChild(i).gameObject);
			}
		}
		
		public string Id{
			get{
				return ID;
			}
		}
	}
}

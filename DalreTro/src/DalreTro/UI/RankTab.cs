/*
 * Defines one clickable ranking row and the data struct that fills it. updateUI stores a
 * RankTabInfo, looks up its cached picture through FetchImages, and writes the rank, name, level
 * and formatted chips into the texts. It shows the gold, silver or bronze trophy for ranks 1 to 3.
 * Every frame, Update recolours the background and glow from the colour pair for the stored rank;
 * ranks above 3, and the default rank 0, use rank4Color. A click passes the row's player id to the
 * parent LeaderboardManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace DalreTro.UI{
	public class RankTab : MonoBehaviour, UIComponent, IPointerClickHandler {
		[Header("Rankwise colors:")]
		public Color32[] rank1Color;
		public Color32[] rank2Color;
		public Color32[] rank3Color;
		public Color32[] rank4Color;
		[Header("Trophy:")]
		public RectTransform gold;
		public RectTransform silver;
		public RectTransform bronze;
		[Header("Backgrounds:")]
		public Image bgImage;
		public Image glowImage;
		[Header("components:")]
		public Image dp;
		public Text rankText;
		public Text nameText;
		public Text levelText;
		public Text chipsText;
		public string playerID;

		private LeaderboardManager leaderBoardManager;
		private RankTabInfo info;
		private FetchImages imageFetcher;

		void Awake(){
			leaderBoardManager = GetComponentInParent<LeaderboardManager> ();
			// A row without a FetchImages parent gets null here, and updateUI then falls back to
			// finding the object named "image_fetcher" in the scene.
			if (imageFetcher == null) {
				imageFetcher = GetComponentInParent<FetchImages>();
			}
		}
		
		public void onWindowFocusGain(bool focus){}

		public void OnPointerClick(PointerEventData eventData){
			// Rows without a LeaderboardManager parent ignore clicks.
			if(leaderBoardManager){
				leaderBoardManager.handleProfileClick(info.Id);
			}
		}

		/// <summary>
		/// ContextMenu lets this colouring be run by hand from the Inspector as well as every
		/// frame.
		/// </summary>
		[ContextMenu("update")]
		void Update(){
			switch(info.rank){
			case 1:
				// Each colour array needs at least two entries, index 0 for the background and 1
				// for the glow. A shorter array leaves both colours unchanged.
				if(rank1Color.Length > 1){
					bgImage.color = rank1Color[0];
					glowImage.color = rank1Color[1];
				}
				break;
			case 2:
				if(rank2Color.Length > 1){
					bgImage.color = rank2Color[0];
					glowImage.color = rank2Color[1];
				}
				break;
			case 3:
				if(rank3Color.Length > 1){
					bgImage.color = rank3Color[0];
					glowImage.color = rank3Color[1];
				}
				break;
			default:
				if(rank4Color.Length > 1){
					bgImage.color = rank4Color[0];
					glowImage.color = rank4Color[1];
				}
				break;
			}
		}

		public void updateUI(UIInfo uiInfo){
			if (!(uiInfo is RankTabInfo))
				return;

			info = (RankTabInfo)uiInfo;
			// Returns after info is already stored, so a row with no player id keeps its old texts
			// while Update still colours it by the new rank.
			if (info.playerId == null)
				return;
			if (imageFetcher == null) {
				imageFetcher = GameObject.Find("image_fetcher").GetComponent<FetchImages>();
			}
			// info is a field, so SetImageFetcher mutates the stored copy. dp is filled only if
			// the cache already holds this player id; otherwise it keeps its prior value, which is
			// null from the URL constructor.
			info.SetImageFetcher (imageFetcher); 
			dp.overrideSprite = info.dp;

			// The trailing dot is what WorldRank.GetMyRankTab strips before parsing the rank back,
			// so changing this format breaks that lookup.
			rankText.text = info.rank + ".";
			nameText.text = info.name;
			levelText.text = info.level;
			chipsText.text = MoneyFormat.toMillionFormat(info.chips);
			playerID = info.playerId;

			switch (info.rank) {
			case 1:
				gold.gameObject.SetActive(true);
				silver.gameObject.SetActive(false);
				bronze.gameObject.SetActive (false);
				break;
			case 2:
				gold.gameObject.SetActive(false);
				silver.gameObject.SetActive(true);
				bronze.gameObject.SetActive (false);
				break;
			case 3:
				gold.gameObject.SetActive(false);
				silver.gameObject.SetActive(false);
				bronze.gameObject.SetActive (true);
				break;
			default:
				gold.gameObject.SetActive(false);
				silver.gameObject.SetActive(false);
				bronze.gameObject.SetActive (false);
				break;
			}
		}

		public void showUI(UIInfo uiInfo){
			updateUI(uiInfo);
			gameObject.SetActive(true);
		}
		
		public void hideUI(UIInfo uiInfo){
			gameObject.SetActive(false);
		}
		
		public string Id{
			get{
				return string.Empty;
			}
		}
	}

	/// <summary>
	/// Built from either an image URL or a ready sprite. With the URL constructor, dp stays null
	/// until getSprite finds the player id in the fetcher's cache.
	/// </summary>
	public struct RankTabInfo : UIInfo {
		public string playerId;
		public string imageURL;
		public Sprite dp;
		public int rank;
		public string name;
		public string level;
		public double chips;
		public FetchImages imageFetcher;

		public RankTabInfo(string playerId, string imageURL, int rank, string name, string level, double chips){
			this.playerId = playerId;
			this.imageURL = imageURL;
			this.rank = rank;
			this.name = name;
			this.level = level;
			this.chips = chips;
			this.dp = null;
			this.imageFetcher = null;
		}

		public RankTabInfo(string playerId, Sprite dp, int rank, string name, string level, double chips){
			this.playerId = playerId;
			this.imageURL = string.Empty;
			this.rank = rank;
			this.name = name;
			this.level = level;
			this.chips = chips;
			this.dp = dp;
			this.imageFetcher = null;
		}
		
		public string Id{
			get{
				return playerId;
			}
		}

		public void SetImageFetcher(FetchImages imageFetcher){
			this.imageFetcher = imageFetcher;
			getSprite ();
		}

		public void getSprite(){
			// imageFetcher must be set first, as SetImageFetcher does. A cache miss keeps the
			// current dp.
			if (imageFetcher.imgCache.ContainsKey (playerId)) {
				this.dp = imageFetcher.imgCache [playerId];
			}
		}
	}
}

/*
 * Mirrors the leaderboard types for the main screen. MainScreenLeaderboardInfo feeds the profile
 * and world rank children. MainScreenLeaderboardManager forwards enable, visit casino, last week
 * result, profile click and back actions to the UIRoot in the parents as
 * MainScreenLeaderboardEvents. Its event id strings equal LeaderboardEvent's, so a listener
 * comparing only Id sees the same values from either panel. The manager has updateUI, showUI and
 * hideUI but does not declare UIComponent and has no Id property.
 */
using UnityEngine;
using DalreTro.UI;
namespace DalreTro.UI {
public struct MainScreenLeaderboardInfo : UIInfo {
	public WorldRankInfo worldInfo;
	public UserProfileInfo profileInfo;

	public MainScreenLeaderboardInfo(WorldRankInfo worldInfo, UserProfileInfo profileInfo){
		this.worldInfo = worldInfo;
		this.profileInfo = profileInfo;
	}

	/// <summary>
	/// The world rank is a default-constructed WorldRankInfo, so the world rank child still
	/// receives a value.
	/// </summary>
	public MainScreenLeaderboardInfo(UserProfileInfo profileInfo){
		this.profileInfo = profileInfo;
		this.worldInfo = new WorldRankInfo();
	}
	
	public string Id {
		get {
			// Returned as a literal; no class constant holds this id.
			return "main_screen";
		}
	}
}

	public struct MainScreenLeaderboardEvent : UIEvent {
		public const string ON_LEADERBOARD_ACTIVE = "ON_LEADERBOARD_ACTIVE";
		public const string VISIT_CASINO_EVENT = "VISIT_CASINO_EVENT";
		public const string LAST_WEEK_RESULT_EVENT = "LAST_WEEK_RESULT_EVENT";
		public const string PLAYER_PROFILE_CLICK_EVENT = "PLAYER_PROFILE_CLICK_EVENT";
		public const string BACK_BTN_CLICK_EVENT = "BACK_BTN_CLICK";

		
		private string mId;
		/// <summary>
		/// Left empty by the one-argument constructor; only handleProfileClick sets it.
		/// </summary>
		public string playerId;

		public MainScreenLeaderboardEvent(string id){
			mId = id;
			playerId = string.Empty;
		}
		
		public MainScreenLeaderboardEvent(string mId, string playerId){
			this.mId = mId;
			this.playerId = playerId;
		}

			
		public string Id {
			get {
				return mId;
			}
		}
	}

public class MainScreenLeaderboardManager : MonoBehaviour {

	public UserProfile userProfile;
	public WorldRank worlRank;
	
		private UIRoot uiRoot;
		private RankTabInfo[] arr;
	

		void Awake(){
			uiRoot = GetComponentInParent<UIRoot>();
		}
		/// <summary>
		/// Awake has already run, so uiRoot is set unless no UIRoot parent exists.
		/// </summary>
		void OnEnable(){
			if (uiRoot != null) {
				uiRoot.invokeEventListener(new MainScreenLeaderboardEvent(MainScreenLeaderboardEvent.ON_LEADERBOARD_ACTIVE));				
			}

		}
	
	#region UIComponent
	
	public void updateUI(UIInfo uiInfo) {
		if(!(uiInfo is MainScreenLeaderboardInfo)){
			return;
		}
		MainScreenLeaderboardInfo info = (MainScreenLeaderboardInfo) uiInfo;
		userProfile.updateUI(info.profileInfo);
		worlRank.updateUI(info.worldInfo);
	
	}
	
	/// <summary>
	/// Activation comes after updateUI, so the ON_LEADERBOARD_ACTIVE sent from OnEnable follows the
	/// new data.
	/// </summary>
	public void showUI(UIInfo uiInfo){
		updateUI(uiInfo);
		gameObject.SetActive(true);
		transform.SetAsLastSibling();
	} 
	
	/// <summary>
	/// Deactivating means the next showUI triggers OnEnable and announces activation again.
	/// </summary>
	public void hideUI(UIInfo uiInfo){
		gameObject.SetActive(false);
	} 

	#endregion

	/// <summary>
	/// Without a UIRoot the click is dropped with a warning, which names Leaderboard just as the
	/// other manager's does.
	/// </summary>
	public void handleVisitCasino(){
		if(uiRoot != null){
			uiRoot.invokeEventListener(new MainScreenLeaderboardEvent(MainScreenLeaderboardEvent.VISIT_CASINO_EVENT));
		}else{
			Debug.LogWarning("UI root is not found @Leaderboard");
		}
	}


	public void handleLastWeekResult(){
		if(uiRoot != null){
			uiRoot.invokeEventListener(new MainScreenLeaderboardEvent(MainScreenLeaderboardEvent.LAST_WEEK_RESULT_EVENT));
		}else{
			Debug.LogWarning("UI root is not found @Leaderboard");
		}
	}

	/// <summary>
	/// Sends PLAYER_PROFILE_CLICK_EVENT carrying the player id.
	/// </summary>
	public void handleProfileClick(string playerId){
		// The player id rides on the event's playerId field; the other events leave it empty.
		if(uiRoot != null){
			uiRoot.invokeEventListener(new MainScreenLeaderboardEvent(MainScreenLeaderboardEvent.PLAYER_PROFILE_CLICK_EVENT, playerId));
		}else{
			Debug.LogWarning("UI root is not found @Leaderboard");
		}
	}

	public void onClickBackBTn(){
			uiRoot.invokeEventListener(new MainScreenLeaderboardEvent(MainScreenLeaderboardEvent.BACK_BTN_CLICK_EVENT));
	}
}
}

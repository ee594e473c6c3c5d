/*
 * Defines the leaderboard's data and event types and the panel that routes them. updateUI unpacks
 * a LeaderboardInfo into the user profile and world rank children. Enabling the panel announces
 * ON_LEADERBOARD_ACTIVE. The button handlers forward visit casino, last week result, profile
 * clicks and back presses to the UIRoot in the parents as LeaderboardEvents. Every handler except
 * back logs a warning instead of sending when no UIRoot was found.
 */
using UnityEngine;
using DalreTro.UI;

namespace DalreTro.UI {
public struct LeaderboardInfo : UIInfo {
	public WorldRankInfo worldInfo;
	public UserProfileInfo profileInfo;

	public LeaderboardInfo(WorldRankInfo worldInfo, UserProfileInfo profileInfo){
		this.worldInfo = worldInfo;
		this.profileInfo = profileInfo;
	}

	/// <summary>
	/// The world rank is a default-constructed WorldRankInfo, so updateUI still passes a value to
	/// the world rank child rather than skipping it.
	/// </summary>
	public LeaderboardInfo(UserProfileInfo profileInfo){
		this.profileInfo = profileInfo;
		this.worldInfo = new WorldRankInfo();
	}
	
	public string Id {
		get {
			return LeaderboardManager.ID;
		}
	}
}

	public struct LeaderboardEvent : UIEvent {
		public const string ON_LEADERBOARD_ACTIVE = "ON_LEADERBOARD_ACTIVE";
		public const string VISIT_CASINO_EVENT = "VISIT_CASINO_EVENT";
		public const string LAST_WEEK_RESULT_EVENT = "LAST_WEEK_RESULT_EVENT";
		public const string PLAYER_PROFILE_CLICK_EVENT = "PLAYER_PROFILE_CLICK_EVENT";
		/// <summary>
		/// Its string value is BACK_BTN_CLICK, without the _EVENT suffix that the constant's name
		/// has.
		/// </summary>
		public const string BACK_BTN_CLICK_EVENT = "BACK_BTN_CLICK";

		
		private string mId;
		/// <summary>
		/// The one-argument constructor leaves this empty; in this file only handleProfileClick
		/// fills it.
		/// </summary>
		public string playerId;

		public LeaderboardEvent(string id){
			mId = id;
			playerId = string.Empty;
		}
		
		public LeaderboardEvent(string mId, string playerId){
			this.mId = mId;
			this.playerId = playerId;
		}

			
		public string Id {
			get {
				return mId;
			}
		}
	}

public class LeaderboardManager : MonoBehaviour, UIComponent {
	public const string ID = "leaderboard_manager";

	public UserProfile userProfile;
	public WorldRank worlRank;

		private UIRoot uiRoot;
		private RankTabInfo[] arr;
	

		void Awake(){
			uiRoot = GetComponentInParent<UIRoot>();
		}
		/// <summary>
		/// Awake runs before the first OnEnable, so uiRoot is already looked up here; the check
		/// only matters when no UIRoot exists among the parents.
		/// </summary>
		void OnEnable(){
			if (uiRoot != null) {
				uiRoot.invokeEventListener(new LeaderboardEvent(LeaderboardEvent.ON_LEADERBOARD_ACTIVE));				
			}

		}
	
	#region MonoUI
	
	public void onWindowFocusGain(bool focus){}
	
	#endregion

	#region UIComponent
	
	public void updateUI(UIInfo uiInfo) {
		if(!(uiInfo is LeaderboardInfo)){
			return;
		}
		LeaderboardInfo info = (LeaderboardInfo) uiInfo;
		userProfile.updateUI(info.profileInfo);
		worlRank.updateUI(info.worldInfo);
	
	}
	
	/// <summary>
	/// updateUI runs first and SetActive(true) then triggers OnEnable, so ON_LEADERBOARD_ACTIVE is
	/// sent after the new data is applied.
	/// </summary>
	public void showUI(UIInfo uiInfo){
		updateUI(uiInfo);
		gameObject.SetActive(true);
		transform.SetAsLastSibling();
	} 
	
	/// <summary>
	/// Deactivation means the next showUI sends ON_LEADERBOARD_ACTIVE again.
	/// </summary>
	public void hideUI(UIInfo uiInfo){
		gameObject.SetActive(false);
	} 
	
	public string Id {
		get {
			return ID;
		}
	}
	
	#endregion

	/// <summary>
	/// Without a UIRoot the click is dropped and only a warning is logged.
	/// </summary>
	public void handleVisitCasino(){
		if(uiRoot != null){
			uiRoot.invokeEventListener(new LeaderboardEvent(LeaderboardEvent.VISIT_CASINO_EVENT));
		}else{
			Debug.LogWarning("UI root is not found @Leaderboard");
		}
	}


	public void handleLastWeekResult(){
		if(uiRoot != null){
			uiRoot.invokeEventListener(new LeaderboardEvent(LeaderboardEvent.LAST_WEEK_RESULT_EVENT));
		}else{
			Debug.LogWarning("UI root is not found @Leaderboard");
		}
	}

	/// <summary>
	/// The event Id sent here is PLAYER_PROFILE_CLICK_EVENT with the player id attached.
	/// </summary>
	public void handleProfileClick(string playerId){
		if(uiRoot != null){
			uiRoot.invokeEventListener(new LeaderboardEvent(LeaderboardEvent.PLAYER_PROFILE_CLICK_EVENT, playerId));
		}else{
			Debug.LogWarning("UI root is not found @Leaderboard");
		}
	}

	public void onClickBackBTn(){
			uiRoot.invokeEventListener(new LeaderboardEvent(LeaderboardEvent.BACK_BTN_CLICK_EVENT));
	}
}
}

/*
 * Runs a leaderboard panel that slides in when enabled and reports clicks to its parent UIRoot as
 * NewLeaderboardEvent values. updateUI takes a NewLeaderboardInfo: an empty tab array shows a
 * spinning loading icon, and a non-empty one stops the spinner and fills the container's existing
 * Tab children in order. The hide button slides the panel with an onComplete callback named
 * OnAnimComplete. HideLeaderBoard resets the panel position and sends the hide event. The toggle
 * handlers switch the Outline and Gradient effects on the weekly and global labels.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class LeaderBoard : MonoBehaviour, UIComponent
	{
		public const string ID = "LEADERBOARD";
		public UIRoot uiRoot;

		public Transform container;
		
		public GameObject panel, loading ,weeklyTxt, globleTxt;
		public Toggle weeklyToggle,globalToggle;

		void Awake ()
		{
			// Cached once, because every event method below sends through this root, so the
			// component must sit under a UIRoot.
			uiRoot = GetComponentInParent<UIRoot>();
		}

		void OnEnable(){
			transform.SetAsLastSibling ();
			// MoveFrom jumps the panel to x 15 and then animates it back to the position set here.
			panel.transform.localPosition = new Vector3 (639.5f, 0.0f, 0.0f);
			iTween.MoveFrom (panel, iTween.Hash ("x", 15, "time", 0.1f, "easeType", iTween.EaseType.easeOutExpo));
		}

		
		public void onWindowFocusGain (bool focus)
		{
		}
		
		public void updateUI (UIInfo uiInfo)
		{
			if (uiInfo is NewLeaderboardInfo) {
				NewLeaderboardInfo info = (NewLeaderboardInfo)uiInfo;
				if(info.tabInfo.Length == 0){
					loading.SetActive(true);
					// Named "loading" so that the else branch can stop this endless rotation with
					// StopByName.
					iTween.RotateBy(loading,iTween.Hash("name","loading",
                        "z",-1,
                        "easeType",iTween.EaseType.linear,
                        "loopType",iTween.LoopType.loop));
				}else{	
					iTween.StopByName("loading");
					loading.SetActive(false);
					populateLeaderboard(info.tabInfo);
				}
			}
		}
		
		public void showUI (UIInfo uiInfo)
		{
			weeklyToggle.isOn = true;
			globalToggle.isOn = false;
			updateUI (uiInfo);
			gameObject.SetActive (true);
			transform.SetAsLastSibling ();		//made to last sibling to display it in front of loading.
		}
		
		public void hideUI (UIInfo uiInfo)
		{
			gameObject.SetActive (false);
			transform.SetAsFirstSibling ();		//made to first to display it in back of loading.
		}

		public void populateLeaderboard(TabInfo[] tabInfo){
			// Expects the container to already hold at least tabInfo.Length children, and rows
			// past the data keep their old contents. RANK is set before updateTab because
			// updateTab writes RANK into the rank text.
			for (int i = 0; i<tabInfo.Length; i++) {
				Transform t = container.GetChild(i);
				t.GetComponent<Tab>().RANK = (i+1);
				t.GetComponent<Tab>().updateTab(tabInfo[i]);
				t.SetParent(container);

			}
		}
		public void OnClickHideButton(){
			iTween.MoveTo (panel, iTween.Hash ("x", 15,"time",0.2f, "easeType",iTween.EaseType.easeInExpo, "onComplete", "OnAnimComplete"));
		}

		public void HideLeaderBoard(){
			panel.transform.localPosition = new Vector3 (639.5f, 0.0f, 0.0f);
			// The string matches NewLeaderboardEvent.ON_CLICK_HIDE_BUTTON, so listeners can
			// compare the event Id against that constant.
			uiRoot.invokeEventListener (new NewLeaderboardEvent ("on click hide button"));
		}


		public void onClickWeeklyLeaderBoard()
		{
			uiRoot.invokeEventListener(new NewLeaderboardEvent("on click weekly leader board"));
		}
		
		public void onClickGlobalLeaderBoard()
		{
			uiRoot.invokeEventListener(new NewLeaderboardEvent("on click global leader board"));
			
		}

		public void OnWeaklyToggleValueChange(bool isOn)
		{
			weeklyTxt.GetComponent<Outline>().enabled = isOn;
			weeklyTxt.GetComponent<Gradient>().enabled = isOn;
		}

		public void OnGlobleToggleValueChange(bool isOn)
		{
			globleTxt.GetComponent<Outline>().enabled = isOn;
			globleTxt.GetComponent<Gradient>().enabled = isOn;
		}

		public string Id{
			get{
				return ID;
			}
		}
	}
}

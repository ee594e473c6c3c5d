/*
 * Screen component for the free-spin wheel. updateUI takes a FreeSpinInfo to set the bankroll text
 * and sector reward labels. It pulses the spin button when no videos are left to watch, and
 * otherwise pulses the watch-video button. The spin button sets the Animator's "SpinWheel"
 * trigger; Spin, found as a child, reports back through SetWheelSpinning(false) and
 * OnSetSectorNumber. That call maps the sector to its reward label, raises a reward event and
 * shows one of two popups. While the wheel spins, every update is dropped.
 */
using UnityEngine;
using UnityEngine.UI;
using com.zalrenix.dalretro.util;

namespace DalreTro.UI{
public class FreeSpinScreen : MonoBehaviour ,  UIComponent{

	public Animator anim;
	public FreeSpinRewardPopupManagerWithoutShare rewardManagerWithouthShare;
	public FreeSpinRewardPopupManagerWithShare rewardManagerWithShare;
	public RewardTextProperty[] rewards;
	public Text bankroll, watchVedioBtn;
	public Image spinBtn;
	public Image vedioBtn;

	public const string ID = "free spin";

	private UIRoot uiRoot;


	/// <summary>
	/// Set by OnClickSpinButton and cleared by Spin when the wheel stops; it blocks repeat spins
	/// and all updateUI calls in between.
	/// </summary>
	private bool isWheelSpinning;

	/// <summary>
	/// Last FreeSpinInfo received; its numVideos and hasTwoDaysPassed decide spin permission and
	/// which popup opens.
	/// </summary>
	private FreeSpinInfo info;

	void Awake(){
		uiRoot = GetComponentInParent<UIRoot>();
	}

	public void onWindowFocusGain(bool focus){

	}
		
	public void updateUI(UIInfo uiInfo){
		// Dropping updates mid-spin keeps the reward labels fixed until OnSetSectorNumber reads
		// them after the stop.
		if (isWheelSpinning)
			return;

		if(uiInfo is FreeSpinInfo){
			info = (FreeSpinInfo)uiInfo;
			// Amounts up to 100,000,000 are shown in full; anything larger goes through
			// MoneyFormat's million format.
			if (info.bankroll <= 100000000) {
				bankroll.text = Utils.GetFormatedNumber (info.bankroll);
			} else {
				bankroll.text = MoneyFormat.toMillionFormat(info.bankroll);
			}
			// wheelAmt is written index by index into rewards, so it must not be longer than the
			// rewards array.
			SetRewradText (info.wheelAmt);
			watchVedioBtn.transform.parent.gameObject.SetActive (info.numVideos > 0);
			if (info.numVideos == 0)
			{
				// Each pulse is a named tween so the other branch can stop it. The value
				// ping-pongs between 0.196 and 1 and is applied as a grey level through the
				// onUpdate callback.
				iTween.StopByName ("vedio btn anim");
				iTween.ValueTo(gameObject, iTween.Hash("name" , "spin anim", "from", 0.19607843f, "to", 1f, "time", 0.5f, "onUpdate", "OnUpdateSpin", "loopType", iTween.LoopType.pingPong));
			}
			else
			{
				iTween.StopByName ("spin anim");
				// Holds the spin button at the dim end of the pulse range to mark it unavailable;
				// OnClickSpinButton also refuses while videos remain.
				spinBtn.color = new Color (0.19607843f, 0.19607843f, 0.19607843f);
				watchVedioBtn.text = "WATCH " + info.numVideos + " VIDEO TO GET A SPIN";
				iTween.ValueTo(gameObject, iTween.Hash("name" , "vedio btn anim", "from", 0.19607843f, "to", 1f, "time", 0.5f, "onUpdate", "OnUpdateVedioBtn", "loopType", iTween.LoopType.pingPong));
			}
		}
		else if(uiInfo is FreeSpinRewardDialogUpdateInfo){
			// Swaps the share popup for the plain one with a fixed 4000. Clearing the stored flag
			// sends later spins to the plain popup until the next FreeSpinInfo arrives.
			rewardManagerWithShare.Hide ();
			CDebug.Sysouts.Log ("FreeSpinRewardDialogUpdateInfo : " + info.hasTwoDaysPassed);
			info.hasTwoDaysPassed = false;
			rewardManagerWithouthShare.Show (4000);
		}
	}

	/// <summary>
	/// iTween calls these by name each frame with the current tween value.
	/// </summary>
	void OnUpdateSpin(float rgb)
	{
		spinBtn.color = new Color (rgb, rgb, rgb);
	}

	void OnUpdateVedioBtn(float rgb)
	{
		vedioBtn.color = new Color (rgb, rgb, rgb);
	}
	
	public void showUI(UIInfo uiInfo){
		updateUI(uiInfo);
		gameObject.SetActive(true);
		// Moving to the last sibling draws this screen above its siblings.
		transform.SetAsLastSibling ();
	}
	
	public void hideUI(UIInfo uiInfo){
		gameObject.SetActive(false);
	}
	
	public string Id {
		get { return ID; }
	}

	private void SetRewradText(int[] reward)
	{
		for (int count = 0; count < reward.Length; count++)
		{
			rewards [count].REWARD = reward[count];
		}	
	}

	public void OnClickSpinButton()
	{
		if (!isWheelSpinning && info.numVideos == 0)
		{
			isWheelSpinning = true;
			anim.SetTrigger ("SpinWheel");
			iTween.StopByName ("spin anim");
			spinBtn.color = Color.white;
		}
	}

	public void SetWheelSpinning(bool isSpinning)
	{
		isWheelSpinning = isSpinning;
	}

	public void OnClickBackButton()
	{
		uiRoot.invokeEventListener(new FreeSpinEvent("close free spin screen event"));
	}

	public void OnClickStore()
	{
		uiRoot.invokeEventListener (new FreeSpinEvent ("open store event"));
	}

	public void OnTimeComplete()
	{
		uiRoot.invokeEventListener (new FreeSpinEvent ("time complete event"));
	}

	/// <summary>
	/// The event goes out first, then the popup is chosen by the stored hasTwoDaysPassed.
	/// </summary>
	public void OnSpinReward(int reward)
	{
		uiRoot.invokeEventListener(new FreeSpinEvent("spin reward event", reward));
		if (info.hasTwoDaysPassed) {
			rewardManagerWithShare.Show (reward);
		} else {
			rewardManagerWithouthShare.Show (reward);
		}
	}

	/// <summary>
	/// Uses the first label with a matching sector; if none matches, no event or popup follows.
	/// </summary>
	public void OnSetSectorNumber(int sectorNumber)
	{
		for (int count = 0; count < rewards.Length; count++) {
			if(rewards[count].SECTOR_NUMBER == sectorNumber)
			{
				OnSpinReward (rewards [count].REWARD);
				break;
			}
		}
	}

	public void OnClickWatchVedio()
	{
		uiRoot.invokeEventListener (new FreeSpinEvent ("watch vedio event"));
	}

	#region animation
	public void buttonClicDownkAnimation(GameObject obj) {
		iTween.ScaleTo (obj, iTween.Hash ("x", 0.9f, "y", 0.9f, "time", 0.5f));
	}

	public void buttonClickUpAnimation(GameObject obj) {
		iTween.ScaleTo (obj, iTween.Hash ("x", 1, "y", 1, "time", 0.5f));
	}
	#endregion

	public void OnClickFBShare()
	{
		uiRoot.invokeEventListener (new FreeSpinEvent ("fb_share_free_spin"));
	}

}

/// <summary>
/// Id matches FreeSpinScreen.ID.
/// </summary>
public struct FreeSpinInfo : UIInfo
{
	public double bankroll;
	public int[] wheelAmt;
	public int numVideos;
	public bool hasTwoDaysPassed;

	public FreeSpinInfo(double bankroll, int[] wheelAmt, int numVideos, bool hasTwoDaysPassed)
	{
		this.bankroll = bankroll;
		this.wheelAmt = wheelAmt;
		this.numVideos = numVideos;
		this.hasTwoDaysPassed = hasTwoDaysPassed;
	}
	public string Id{
		get {return "free spin";}
	}
}

/// <summary>
/// Carries no data; receiving it makes the screen swap to the plain reward popup.
/// </summary>
public struct FreeSpinRewardDialogUpdateInfo : UIInfo
{
	public string Id{
		get {return "free spin";}
	}
}

/// <summary>
/// Id is whatever mID was given; the constants match the literals FreeSpinScreen passes. rewardAmt
/// stays 0 unless the two-argument constructor is used.
/// </summary>
public struct FreeSpinEvent : UIEvent{
	
	public const string SPIN_REWARD_EVENT = "spin reward event";
	public const string TIME_COMPLETE_EVENT = "time complete event";
	public const string OPEN_STORE_EVENT = "open store event";
	public const string CLOSE_FREE_SPIN_SCREEN_EVENT = "close free spin screen event";
	public const string WATCH_VEDIO_EVENT = "watch vedio event";
	public const string FB_SHARE_FREE_SPIN = "fb_share_free_spin";

	public int rewardAmt;
	public string mID;

	public FreeSpinEvent(string mID, int reward) {
		this.mID = mID;
		this.rewardAmt = reward;
	}

	public FreeSpinEvent(string mID){
		this.mID = mID;
		this.rewardAmt = 0;
	}

	public string Id {
		get { return mID; }
	}
}
}

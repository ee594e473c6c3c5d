/*
 * Reward popup without sharing that closes itself. After the one-second pop-in finishes, iTween
 * calls OnAnimComplete, which schedules Hide two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI{
public class FreeSpinRewardPopupManagerWithoutShare : MonoBehaviour {
	public Text rewardAmt;

	public void Show(double reward){
		transform.parent.gameObject.SetActive(true);
		gameObject.SetActive (true);
		UpdateRewardPopup (reward);
	}

	public void UpdateRewardPopup(double reward){
		rewardAmt.text = "" + Utils.GetFormatedNumber(reward) + " CHIPS";
		// iTween finds "onComplete" by method name on this GameObject, so renaming OnAnimComplete
		// stops the auto-close.
		iTween.ScaleFrom (gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "easeType", iTween.EaseType.easeOutExpo, "onComplete", "OnAnimComplete"));
	}

	public void OnAnimComplete()
	{
		Invoke ("Hide", 2);
	}

	public void Hide(){
		gameObject.SetActive (false);
		transform.parent.gameObject.SetActive (false);
		transform.localScale = Vector3.one;
	}
}
}

/*
 * Reward popup with a share option. Show activates the parent and then this object, writes the
 * amount as formatted chips, and pops the panel in by scaling it from zero over one second. Hide
 * deactivates both objects, and HideShareAndWinButton removes the share controls.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI{
public class FreeSpinRewardPopupManagerWithShare : MonoBehaviour {

	public Text rewardAmt;
	public GameObject shareAndWinButton;
	public GameObject shareAndWinText;

	public void Show(double reward){
		transform.parent.gameObject.SetActive(true);
		gameObject.SetActive (true);
		UpdateRewardPopup (reward);
	}

	public void UpdateRewardPopup(double reward){
		rewardAmt.text = "" + Utils.GetFormatedNumber(reward) + " CHIPS";
		iTween.ScaleFrom (gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "easeType", iTween.EaseType.easeOutExpo));
	}

	public void Hide(){
		gameObject.SetActive (false);
		transform.parent.gameObject.SetActive (false);
		// ScaleFrom animates back to the current scale, so a popup hidden mid-tween would keep a
		// shrunken scale unless it is reset here.
		transform.localScale = Vector3.one;
	}

	public void HideShareAndWinButton()
	{
		shareAndWinText.SetActive (false);
		shareAndWinButton.SetActive (false);
	}


	#region Close Options

	public void close()
	{
		Hide ();
	}

	/// <summary>
	/// Press shrinks the button to 0.9, and buttonClickUpAnimation returns it to 1 over the same
	/// half second.
	/// </summary>
	public void buttonClicDownkAnimation(GameObject obj) {
		iTween.ScaleTo (obj, iTween.Hash ("x", 0.9f, "y", 0.9f, "time", 0.5f));
	}

	public void buttonClickUpAnimation(GameObject obj) {
		iTween.ScaleTo (obj, iTween.Hash ("x", 1, "y", 1, "time", 0.5f));
	}

	#endregion

}
}

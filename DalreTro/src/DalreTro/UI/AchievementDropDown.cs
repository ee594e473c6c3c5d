/*
 * Shows a banner that slides down from the top of the screen to announce a milestone achievement,
 * then slides back up. updateAchievment takes an AchievmentDropDownInfo, sets the sprite and both
 * labels from the milestone ID and tier, and then starts the drop. When iTween finishes the drop,
 * it calls onComplete, which schedules hideDropDown three seconds later. The shown and hidden
 * positions both come from CanvasDimentions.screenHeight and the banner's own rect height.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace DalreTro.UI{
public class AchievementDropDown : MonoBehaviour {

	/// <summary>
	/// multiple holds the tier label on its own, and achievmentTxt holds the full sentence with the
	/// same label appended.
	/// </summary>
	public Text multiple, achievmentTxt;
	/// <summary>
	/// The sprite index is the milestone ID minus one, so IDs up to "8" need eight entries or the
	/// lookup throws.
	/// </summary>
	public Sprite[] imgs;
	public Image milestone;

	/// <summary>
	/// This is cached in Awake, and its rect height offsets both the hidden and shown positions.
	/// </summary>
	private RectTransform rectTrans;

	private static Dictionary<string, int> hy;

	void Awake () {
		rectTrans = transform.GetComponent<RectTransform> ();
	}

	/// <summary>
	/// Because it returns IEnumerator, Unity runs Start as a coroutine, so the yield moves the
	/// repositioning one frame later.
	/// </summary>
	IEnumerator Start () {
		yield return null;
		// Starts the banner just above the top edge of the screen, out of view.
		transform.localPosition = new Vector3 (transform.localPosition.x, CanvasDimentions.screenHeight / 2 +  rectTrans.rect.height / 2, 0);
	}

	/// <summary>
	/// The labels are filled before the animation begins, so the banner carries the new text as it
	/// drops; an unknown ID still drops with the old contents.
	/// </summary>
	public void updateAchievment(AchievmentDropDownInfo info)
	{
		setAchievmentMultiplier (info.milestoneID, info.achievementNumber);
		showAchievmentDropDown ();
	}

	public void showAchievmentDropDown()
	{
		showDropDown ();
	}

	/// <summary>
	/// iTween's "y" is a world value, so the local target goes through the parent's TransformPoint.
	/// For example, with screenHeight 1920 and rect height 200, the shown local y is 960 - 100 =
	/// 860 and the hidden one is 1060. The "OnComplete" entry names onComplete as a string, so
	/// renaming that method breaks the chain.
	/// </summary>
	public void showDropDown()
	{
		// Drops the banner so its top edge lines up with the top of the screen.
		iTween.MoveTo(gameObject, 
		              iTween.Hash(
			"y",transform.parent.TransformPoint(new Vector3(transform.localPosition.x,CanvasDimentions.screenHeight/2-rectTrans.rect.height/2,0)).y,
			"time",0.5f,
			"easeType",iTween.EaseType.easeInExpo, 
			"OnComplete", "onComplete"
		)); 
	}

	/// <summary>
	/// Invoke finds hideDropDown by its name, so the string must match the method.
	/// </summary>
	public void onComplete()
	{
		// The banner stays on screen for three seconds and then slides back up.
		Invoke ("hideDropDown", 3);
	}

	public void hideDropDown()
	{
		// This returns to the same offscreen y that Start uses. It is faster than the drop and
		// sets no completion callback.
		iTween.MoveTo(gameObject, 
		              iTween.Hash(
			"y",transform.parent.TransformPoint(new Vector3(transform.localPosition.x,CanvasDimentions.screenHeight/2+rectTrans.rect.height/2,0)).y,
			"time",0.3f,
			"easeType",iTween.EaseType.easeInExpo
		)); 
	}

	private void setAchievmentMultiplier(string id, int achievementNumber)
	{
		// Milestone IDs "1" to "8" choose sprites 0 to 7; any other ID leaves the banner as it
		// was.
		switch (id) {
		
		case "1":
			milestone.overrideSprite = imgs [0];
			// Each getter is called twice with the same tier; both calls return the same string.
			multiple.text = getPlayerMultilple (achievementNumber);
			achievmentTxt.text = "YOU ACHIEVED PLAYA " + getPlayerMultilple (achievementNumber);
			break;
		
		case "2":
			milestone.overrideSprite = imgs [1];
			multiple.text = getPokerChamp(achievementNumber);
			achievmentTxt.text = "YOU ACHIEVED POKER CHAMP " + getPokerChamp(achievementNumber);
			break;
		
		case "3":
			milestone.overrideSprite = imgs [2];
			multiple.text = getCoolStreak(achievementNumber);
			achievmentTxt.text = "YOU ACHIEVED COOL STREAK " + getCoolStreak(achievementNumber);
			break;
		
		case "4":
			milestone.overrideSprite = imgs [3];
			multiple.text = getSNG(achievementNumber);
			achievmentTxt.text = "YOU ACHIEVED SIT N GO " + getSNG(achievementNumber);
			break;
		
		case "5":
			milestone.overrideSprite = imgs [4];
			multiple.text = getMillionaire(achievementNumber);
			achievmentTxt.text = "YOU ACHIEVED MILLIONAIRE " + getMillionaire(achievementNumber);
			break;
		
		case "6":
			milestone.overrideSprite = imgs [5];
			multiple.text = getBillionaire(achievementNumber);
			achievmentTxt.text = "YOU ACHIEVED BILLIONAIRE " + getBillionaire(achievementNumber);
			break;

		case "7":
			milestone.overrideSprite = imgs [6];
			multiple.text = getFiveHundredKChips(achievementNumber);
			achievmentTxt.text = "YOU ACHIEVED CASH " + getFiveHundredKChips(achievementNumber);
			break;

		case "8":
			milestone.overrideSprite = imgs [7];
			multiple.text = getBlackTie(achievementNumber);
			achievmentTxt.text = "YOU ACHIEVED BLACKTIE " + getBlackTie(achievementNumber);
			break;

		}
	}

	#region get achievment number for different milestones

	/// <summary>
	/// Each getter maps tiers 1 to n to a fixed label, and any other number, including 0 or a
	/// negative, falls to default.
	/// </summary>
	string getPlayerMultilple(int achievmentNumber)
	{
		switch (achievmentNumber) {
		
		case 1:
			return "X1";

		case 2:
			return "X10";

		case 3:
			return "X25";

		case 4:
			return "X50";

		case 5:
			return "X100";

		default:
			// Here the fallback is "X0" without a space, unlike the other tables.
			return "X0";
		}
	}

	string getPokerChamp(int achievmentNumber)
	{
		switch (achievmentNumber) {

		case 1:
			return "X1";
		
		case 2:
			return "X10";
		
		case 3:
			return "X25";
		
		case 4:
			return "X50";
		
		case 5:
			return "X100";
		
		default:
			return "X 0";
		}
	}

	string getCoolStreak(int achievmentNumber)
	{
		switch (achievmentNumber) {
		
		case 1:
			return "X2";
		
		case 2:
			return "X5";
		
		case 3:
			return "X10";

		default:
			return "X 0";
		}
	}

	string getSNG(int achievmentNumber)
	{
		switch (achievmentNumber) {
			
		case 1:
			return "X1";
			
		case 2:
			return "X5";
			
		case 3:
			return "X10";
			
		case 4:
			return "X25";
			
		default:
			return "X 0";
		}
	}

	string getMillionaire(int achievmentNumber)
	{
		switch (achievmentNumber) {
			
		case 1:
			return "X1";
			
		case 2:
			return "X5";
			
		case 3:
			return "X10";
			
		default:
			return "X 0";
		}
	}

	string getBillionaire(int achievmentNumber)
	{
		switch (achievmentNumber) {
			
		case 1:
			return "X1";
			
		case 2:
			return "X5";
			
		case 3:
			return "X10";
			
		default:
			return "X 0";
		}
	}

	/// <summary>
	/// These labels are chip amounts written with a space after X, such as tier 3 giving "X 500M",
	/// not small multipliers.
	/// </summary>
	string getFiveHundredKChips(int achievmentNumber)
	{
		switch (achievmentNumber) {
		
		case 1:
			return "X 500K";
		
		case 2:
			return "X 1M";
		
		case 3:
			return "X 500M";
		
		case 4:
			return "X 1B";
		
		default:
			return "X 0";
		}
	}

	string getBlackTie(int achievmentNumber)
	{
		switch (achievmentNumber) {

		case 1:
			return "X1";
		
		case 2:
			return "X5";
		
		case 3:
			return "X10";
		
		default:
			return "X 0";
		}
	}

	#endregion
}

/// <summary>
/// This carries the arguments for updateAchievment. Its Id returns the same constant for every
/// instance.
/// </summary>
public struct AchievmentDropDownInfo : UIInfo
{
	public string milestoneID;
	public int achievementNumber;

	public AchievmentDropDownInfo(string milestoneID, int achievementNumber)
	{
		this.milestoneID = milestoneID;
		this.achievementNumber = achievementNumber;
	}

	public string Id 
	{
		get{ return "HEADS_UP_DISPLAY";}
	}
}
}

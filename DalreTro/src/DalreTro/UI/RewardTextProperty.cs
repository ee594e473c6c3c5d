/*
 * Wheel sector label: setting REWARD stores the amount and shows it as "$" plus the formatted
 * number in the sibling Text.
 */
using UnityEngine;

namespace DalreTro.UI{
public class RewardTextProperty : MonoBehaviour {

	public int sectorNumber;
	private int reward;

	public int SECTOR_NUMBER
	{
		get
		{
			return sectorNumber;
		}
	}

	public int REWARD
	{
		get
		{
			return reward;
		}
		set
		{
			reward = value;
			GetComponent<UnityEngine.UI.Text> ().text = "$" + Utils.GetFormatedNumber (reward);
		}
	}
}
}

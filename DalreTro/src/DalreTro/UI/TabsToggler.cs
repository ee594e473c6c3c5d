/*
 * Toggle handler: switching on enables the Label child's Gradient and Outline and shows the tab's
 * scroll content; switching off reverses all three.
 */
using UnityEngine;
using UnityEngine.UI;


namespace DalreTro.UI{
	public class TabsToggler : MonoBehaviour {

		public GameObject scrollContent;
		public void onValueChange(bool isOn){
			transform.FindChild("Label").GetComponent<Gradient>().enabled = isOn;
			transform.FindChild("Label").GetComponent<Outline>().enabled = isOn;
			scrollContent.SetActive(isOn);
		}
	}
}

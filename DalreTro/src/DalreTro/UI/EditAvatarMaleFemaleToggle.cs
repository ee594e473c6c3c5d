/*
 * Shows either the male or the female content, skin and tab objects based on the toggle, sets the
 * gender label, and announces each change as a MaleFemaleSwitchEvent through the parent UIRoot.
 * When on, the male objects are active and the female ones hidden; when off, the reverse.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class EditAvatarMaleFemaleToggle : MonoBehaviour {
		public Text gender;
		public GameObject maleContent;
		public GameObject femaleContent;
		public GameObject maleSkin;
		public GameObject femaleSkin;
		public GameObject maleTabs;
		public GameObject femaleTabs;

		UIRoot uiRoot;
		bool isAwake = false;

		void Awake()
		{
			uiRoot = GetComponentInParent<UIRoot> ();
			isAwake = true;
		}

		void OnEnable()
		{
			// OnEnable only refreshes the label; the content objects keep whatever onValueChange
			// last set.
			bool isOn = GetComponent<Toggle> ().isOn;
			if (isOn) {
				gender.text = "FEMALE";
			} else {
				gender.text = "MALE";
			}
		}

		public void onValueChange(bool isOn)
		{
			if (isOn) {
				gender.text = "FEMALE";
				maleContent.SetActive (true);
				maleSkin.SetActive (true);
				maleTabs.SetActive (true);
				femaleContent.SetActive (false);
				femaleSkin.SetActive (false);
				femaleTabs.SetActive (false);
			} else {
				gender.text = "MALE";
				maleContent.SetActive (false);
				maleSkin.SetActive (false);
				maleTabs.SetActive (false);
				femaleContent.SetActive (true);
				femaleSkin.SetActive (true);
				femaleTabs.SetActive (true);
			}
			// The event is sent only after Awake, because uiRoot is unset before then.
			if(isAwake)
				uiRoot.invokeEventListener (new MaleFemaleSwitchEvent());
		}
	}

	public struct MaleFemaleSwitchEvent : UIEvent
	{
		public const string SWITCH = "switch";

		public string Id{
			get {
				return SWITCH;
			}
		}
	}
}

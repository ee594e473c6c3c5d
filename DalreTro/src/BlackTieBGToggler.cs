/*
 * Swaps a toggle's background sprite between focused and unfocused looks, and resets the toggle to
 * off and unfocused each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlackTieBGToggler : MonoBehaviour {

	public Sprite focusBG;
	public Sprite nonFocusBG;

	Toggle toggle;
	Image bgImg;
	public static byte toggleState;
	// Use this for initialization
	void Awake () {
		toggle = GetComponent<Toggle>();
		bgImg = GetComponent<Image>();
	}


	void OnEnable()
	{
		toggle.isOn = false;
		bgImg.overrideSprite = nonFocusBG;
	}
	

	// Update is called once per frame
	void Update () {
	
	}

	public void onToggleChange(bool isOn)
	{
		// Reads the toggle's own state rather than the isOn argument.
		if (toggle.isOn)
        {
			bgImg.overrideSprite = focusBG;
        }
		else
		{
	     	bgImg.overrideSprite = nonFocusBG;
        }
	}
}

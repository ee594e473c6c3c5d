/*
 * Slides a drop-down in from above. Enabling or disabling it parks it at half the screen height
 * plus half its own height, in parent space. showDropDown eases it down to half the screen height
 * minus half its own height over 0.5 s. onComplete, named as the tween's completion callback,
 * schedules hideDropDown after 3 seconds to move it back up. InsufficientBankrollTipDealerInfo
 * carries no data and reports the HEADS_UP_DISPLAY id.
 */
using UnityEngine;
namespace DalreTro.UI{
public struct InsufficientBankrollTipDealerInfo:UIInfo{
	public string Id {
		get {
			return "HEADS_UP_DISPLAY";
		}
	}
}


public class TipDealerDropDown : MonoBehaviour {

	RectTransform rectTrans;
	void Awake()
	{
		rectTrans = this.transform.GetComponent<RectTransform> ();
	}

	void OnEnable(){
	
		// Example: with screenHeight 1920 and a panel 200 high, the parked local y is 960 + 100 =
		// 1060 and showDropDown's target is 860.
		this.transform.position = this.transform.parent.TransformPoint (new Vector3 (this.transform.localPosition.x,CanvasDimentions.screenHeight/2+rectTrans.rect.height/2, 0));

	}
	void OnDisable(){

		this.transform.position = this.transform.parent.TransformPoint (new Vector3 (this.transform.localPosition.x,CanvasDimentions.screenHeight/2+rectTrans.rect.height/2, 0));
	}

	public void showDropDown()
	{
		iTween.MoveTo (this.gameObject, iTween.Hash ("y", this.transform.parent.TransformPoint (new Vector3 (this.transform.localPosition.x, CanvasDimentions.screenHeight / 2 - rectTrans.rect.height / 2, 0)).y, "time", 0.5f, "easeType", iTween.EaseType.easeInExpo, "OnComplete","onComplete"));
	}
	public void onComplete(){
		// Invoked by method name, so renaming hideDropDown breaks the delayed hide without a
		// compile error.
		Invoke ("hideDropDown", 3.0f);
	}
	public void hideDropDown()
	{

		iTween.MoveTo (this.gameObject, iTween.Hash ("y", this.transform.parent.TransformPoint (new Vector3 (this.transform.localPosition.x, CanvasDimentions.screenHeight / 2 + rectTrans.rect.height / 2, 0)).y, "time", 0.3f, "easeType", iTween.EaseType.easeInExpo));
	}
}

}

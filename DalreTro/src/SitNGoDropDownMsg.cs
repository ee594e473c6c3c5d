/*
 * Slides a banner down from just above the top of the canvas, holds it for 3 seconds, then slides
 * it back up. Awake parks it off screen. updateUI fills in the new blinds and starts the slide.
 * iTween calls onComplete when the slide down ends, and onComplete schedules hideDropDown.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro.UI;

public class SitNGoDropDownMsg : MonoBehaviour 
{       
    private RectTransform rectTrans;
    public Text stakes;
    
    void Awake()
    {
        rectTrans =  transform.GetComponent<RectTransform>();
        // Puts the bottom edge of the banner at the top of the screen, so it starts just out of
        // view.
        transform.localPosition = new Vector3(transform.localPosition.x, CanvasDimentions.screenHeight/2 + rectTrans.rect.height/2, 0);
    }

    public void updateUI(SitNGoNewHandStartedInfo info)
    {
		showDropDown();
		stakes.text = "BLINDS ARE NOW \n" + 
			MoneyFormat.toMillionFormat(info.smallBlind) + " / " +
			MoneyFormat.toMillionFormat(info.bigBlind);
    }

	public void showHandStrengthMeterDropDown() 
	{
		showDropDown ();
	}

    public void showDropDown()
    {        
        // The local target, which places the top edge of the banner at the screen top, is
        // converted to a world y because this iTween move works in world space.
        iTween.MoveTo(gameObject,iTween.Hash("y", transform.parent.TransformPoint(new Vector3(transform.localPosition.x, CanvasDimentions.screenHeight/2  - rectTrans.rect.height/2 , 0)).y, "time", .5f, "easeType", iTween.EaseType.easeInExpo, "OnComplete", "onComplete"));
    }

    public void onComplete()
    {        
        Invoke("hideDropDown", 3f);
    }

    public void hideDropDown()
    {        
        iTween.MoveTo(gameObject,iTween.Hash("y", transform.parent.TransformPoint(new Vector3(transform.localPosition.x, CanvasDimentions.screenHeight/2 + rectTrans.rect.height/2, 0)).y, "time", .3f, "easeType", iTween.EaseType.easeInExpo));
    }
}

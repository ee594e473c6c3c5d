/*
 * Shows a dialog that reports a chips amount. showUI copies the amount string from a
 * ChipsPurchaseInfo into the text field, activates the object and moves it last among its siblings
 * so it draws on top. Enabling turns on the background and moves it first among its siblings;
 * disabling or hideUI turns it off again. Clicking close sends a ChipsPurchaseEvent with the CLOSE
 * id to the parent UIRoot found in Awake, then hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro.UI;
		
public class ChipsPurchaseDialog : MonoBehaviour,DialogComponent {

    public const string ID = "chips purchased";
    public const string CLOSE = "close";
    //Amount of chips purchased
    public Text amount;
    private UIRoot uiRoot;

    public GameObject background;
	
	// Use this for initialization
	void Awake () {
        uiRoot = GetComponentInParent<UIRoot>();
    }

    void OnEnable()
    {
        background.gameObject.SetActive(true);
        background.transform.SetAsFirstSibling();
    }

    public void onWindowFocusGain(bool focus)
    { 
    }

    void OnDisable()
    {
        background.gameObject.SetActive(false);
    }

    public void updateUI(UIInfo uiInfo)
    {
        // Info of any other type leaves the text unchanged, so showUI with a foreign info still
        // shows the dialog with the previous amount.
        if(uiInfo is ChipsPurchaseInfo)
        {
            amount.text = ((ChipsPurchaseInfo)uiInfo).chipsAmount;
        }
    }

    public void showUI(UIInfo uiInfo)
    {
        updateUI(uiInfo);
        gameObject.SetActive(true);
        gameObject.transform.SetAsLastSibling();
    }

    public void hideUI(UIInfo uiInfo)
    {
        gameObject.SetActive(false);
        background.gameObject.SetActive(false);
    }

    public bool IsVisible
    {
        get { return gameObject.activeInHierarchy; }
    }

    public string Id { get { return ID; } }

    public void OnClickClose()
    {
        uiRoot.invokeEventListener(new ChipsPurchaseEvent(CLOSE));
        gameObject.SetActive(false);
    }

}

public struct ChipsPurchaseInfo : UIInfo
{
    public string chipsAmount;

    public ChipsPurchaseInfo(string chipsAmount)
    {
        this.chipsAmount = chipsAmount;
    }

    public string Id { get { return ChipsPurchaseDialog.ID;} }
}

public struct ChipsPurchaseEvent : UIEvent{

    private string whichBtn;

    public ChipsPurchaseEvent(string whichBtn)
    {
        this.whichBtn = whichBtn;
    }

    public string Id{get { return whichBtn; } }

}

/*
 * Confirmation dialog with no dynamic content. showUI calls the empty updateUI, activates the
 * object and moves it last among its siblings so it draws on top. Enabling shows the background
 * and places it first; disabling or hideUI hides it. Close sends a PurchaseSuccessfulEvent with
 * the CLOSE id to the parent UIRoot found in Awake, then deactivates the dialog.
 */
using UnityEngine;
using DalreTro.UI;


public class PurchaseSuccessfulDialog : MonoBehaviour, DialogComponent
{

    public const string ID = "purchase successful";
    public const string CLOSE = "close";

    private UIRoot uiRoot;

    public GameObject background;
    // Use this for initialization
    void Awake()
    {
        uiRoot = GetComponentInParent<UIRoot>();
    }

    void OnEnable()
    {
        background.gameObject.SetActive(true);
        background.transform.SetAsFirstSibling();
    }

    void OnDisable()
    {
        background.gameObject.SetActive(false);
    }

    public void onWindowFocusGain(bool focus)
    {
    }


    public void updateUI(UIInfo uiInfo)
    {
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
        uiRoot.invokeEventListener(new PurchaseSuccessfulEvent(CLOSE));
        gameObject.SetActive(false);
    }

}

/// <summary>
/// Holds no data; its Id alone routes it to this dialog.
/// </summary>
public struct PurchaseSuccessfulInfo : UIInfo
{
    public string Id { get { return PurchaseSuccessfulDialog.ID; } }
}

public struct PurchaseSuccessfulEvent : UIEvent
{

    private string whichBtn;

    public PurchaseSuccessfulEvent(string whichBtn)
    {
        this.whichBtn = whichBtn;
    }

    public string Id { get { return whichBtn; } }
}

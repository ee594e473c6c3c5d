/*
 * A Unity popup that shows a player's sit-n-go finishing position. showUI fills it from a
 * SitNGoRankInfo and brings it in front of its siblings. Ranks 1 and 2 get the winning background,
 * a congratulations header and the chips panel. Ranks 3 to 5 get the losing background and the
 * try-again object. The play-again button sends an event through the parent UIRoot.
 */
namespace DalreTro.UI {
using UnityEngine;
using UnityEngine.UI;

public class RankPopup : MonoBehaviour, UIComponent {

    public const string ID						= "sit n go rank popup";

    public Text playerRank,rankText,amtWon,header;
    public GameObject chipsPanel;
    public GameObject tryLuckAgain;

    public Image background;
    public Sprite wonBg;
    public Sprite loseBg;

	private UIRoot uiRoot;

	/// <summary>
	/// The UIRoot is looked up among the parent objects once, so the popup must sit under a UIRoot
	/// for the click handler to work.
	/// </summary>
	private void Awake() {
		uiRoot = GetComponentInParent<UIRoot>();
	}

    public void updateUI(UIInfo uiInfo) {
        if (uiInfo is SitNGoRankInfo) {
            SitNGoRankInfo info = (SitNGoRankInfo) uiInfo;
            // Only ranks 1 to 5 are handled. Any other rank changes nothing, so the texts and
            // panels keep what the previous call set.
            switch (info.rank) {
                case 1:
                    playerRank.text = "1st";
                    rankText.text = "YOU FINISHED IN 1st PLACE & Won";
                    header.text = "CONGRATULATIONS";
                    background.overrideSprite = wonBg;
                    // The amount won is written only for ranks 1 and 2. For ranks 3 to 5, amtWon
                    // is not updated and chipsPanel is turned off.
                    amtWon.text = Utils.GetFormatedNumber(info.amtWon) + " CHIPS";
                    chipsPanel.SetActive(true);
                    tryLuckAgain.SetActive(false);
                break;
                case 2:
					playerRank.text = "2nd";
					rankText.text = "YOU FINISHED IN 2nd PLACE & Won";
					header.text = "CONGRATULATIONS";
					background.overrideSprite = wonBg;
                    amtWon.text = Utils.GetFormatedNumber(info.amtWon) + " CHIPS";
					chipsPanel.SetActive(true);
					tryLuckAgain.SetActive(false);
                break;
                case 3:
                    playerRank.text = "3rd";
                    rankText.text = "YOU FINISHED IN 3rd PLACE";
                    header.text = "TOUGH LUCK";
                    background.overrideSprite = loseBg;
                    chipsPanel.SetActive(false);
                    tryLuckAgain.SetActive(true);
                break;
                case 4:
                    playerRank.text = "4th";
                    rankText.text = "YOU FINISHED IN 4th PLACE";
                    header.text = "TOUGH LUCK";
                    background.overrideSprite = loseBg;
                    chipsPanel.SetActive(false);
                    tryLuckAgain.SetActive(true);
                break;
                case 5:
                    playerRank.text = "5th";
                    rankText.text = "YOU FINISHED IN 5th PLACE";
                    header.text = "TOUGH LUCK";
                    background.overrideSprite = loseBg;
                    chipsPanel.SetActive(false);
                    tryLuckAgain.SetActive(true);
                break;
            }
        }
    }

	public void showUI(UIInfo uiInfo) {
        updateUI(uiInfo);
        gameObject.SetActive(true);
        // Moving the popup to the last sibling makes it render above the other children of its
        // parent.
        transform.SetAsLastSibling();
    }

	public void hideUI(UIInfo uiInfo) {
        gameObject.SetActive(false);
    }
    public void onWindowFocusGain(bool focus) {}

    public void OnClickPlayAgain() {
		uiRoot.invokeEventListener(new SitNGoRankEvent("sit n go play again event"));
	}

    public void close() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Click feedback tweens the pressed object to 90% scale over half a second, and
    /// buttonClickUpAnimation tweens it back to full size.
    /// </summary>
    public void buttonClickDownAnimation(GameObject obj) {
        iTween.ScaleTo(obj, iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f));
    }

    public void buttonClickUpAnimation(GameObject obj) {
        iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
    }

    public string Id {
        get { return ID; }
    }
}
}    

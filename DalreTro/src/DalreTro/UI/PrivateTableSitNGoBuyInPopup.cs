/*
 * A Unity popup for choosing a private sit-n-go table buy-in with a slider that steps through an
 * array of amounts. showUI fills it from a PrivateTableSitNGoBuyInInfo, preselects an index and
 * raises it above sibling UI. Moving the slider reruns the affordability check, and the button
 * handlers send events through the parent UIRoot, with Next carrying the chosen amount.
 */
namespace DalreTro.UI {
using UnityEngine;
using UnityEngine.UI;

public class PrivateTableSitNGoBuyInPopup : MonoBehaviour, UIComponent {

    public const string ID						= "private table sit n go buy in popup";

	private UIRoot uiRoot;
	public Text bankrollTxt;
    public Text buyInTxt;
    public Slider slider;
    public GameObject getChipsBtn,nextBtn;
    private PrivateTableSitNGoBuyInInfo info;

	private void Awake() {
		uiRoot = GetComponentInParent<UIRoot>();
	}

    public void updateUI(UIInfo uiInfo) {
        if (uiInfo is PrivateTableSitNGoBuyInInfo) {
            info = (PrivateTableSitNGoBuyInInfo) uiInfo;

            slider.minValue = 0;

			// Slider values are whole indices into info.buyIn, so the last valid index is Length -
			// 1.
			slider.maxValue = info.buyIn.Length - 1;
			slider.value = getMaxBuyInSliderValue();

			bankrollTxt.text = Utils.GetFormatedNumber(info.bankroll).ToString();
			double buyIn = info.buyIn[(int) slider.value];
            this.buyInTxt.text = "$" + Utils.GetFormatedNumber(buyIn);
            this.buyInTxt.color = Color.white;
            getChipsBtn.SetActive(false);
            nextBtn.SetActive(true);

            // A buy-in above the bankroll turns the amount red and swaps the Next button for the
            // get-chips button.
            if (buyIn > info.bankroll) {
                this.buyInTxt.color = Color.red;
                getChipsBtn.SetActive(true);
                nextBtn.SetActive(false);

            }
        }
    }

	/// <summary>
	/// Returns the index just before the first buy-in that exceeds the bankroll, or the last index
	/// if none does. With buy-ins {100, 500, 1000} and a bankroll of 600, the loop stops at index 2
	/// and returns 1. Levels below 5 always get index 0.
	/// </summary>
	private int getMaxBuyInSliderValue() {
		if (info.level < 5) {
			return 0;
		}

		int maxBuyIn = info.buyIn.Length - 1;
		if (info.buyIn[0] > info.bankroll) {
			return 0;
		}

		for (int i = 1; i < info.buyIn.Length; i++) {
			if (info.buyIn[i] > info.bankroll) {
				maxBuyIn = i - 1;
				break;
			}
		}

		return maxBuyIn;
	}

	public void showUI(UIInfo uiInfo) {
        updateUI(uiInfo);
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

	public void hideUI(UIInfo uiInfo) {
        gameObject.SetActive(false);
    }

    public void onWindowFocusGain(bool focus) {}

	public void OnClickFreeChips() {
		uiRoot.invokeEventListener(new PrivateTableSitNGoBuyInEvent("private table sit n go on click free chips"));
	}

	public void OnClickGetChips() {
		uiRoot.invokeEventListener(new PrivateTableSitNGoBuyInEvent("private table sit n go on click get chips"));
	}

	public void OnClickNext() {
		uiRoot.invokeEventListener(new PrivateTableSitNGoBuyInEvent("private table sit n go on click next", info.buyIn[(int) slider.value]));
	}

	public void buttonClickDownAnimation(GameObject obj) {
        iTween.ScaleTo(obj, iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f));
    }

    public void buttonClickUpAnimation(GameObject obj) {
        iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
    }

    /// <summary>
    /// The slider passes its new value, which is truncated to an index. The colour and button logic
    /// repeats what updateUI does.
    /// </summary>
    public void OnBuyInValueChange(float value) {
        double buyIn = info.buyIn[(int) value];
        this.buyInTxt.text = "$" + Utils.GetFormatedNumber(buyIn);
        this.buyInTxt.color = Color.white;
        getChipsBtn.SetActive(false);
        nextBtn.SetActive(true);
        if(buyIn> info.bankroll) {
			this.buyInTxt.color = Color.red;
            getChipsBtn.SetActive(true);
            nextBtn.SetActive(false);
        }
    }

    public void close() {
        gameObject.SetActive(false);
    }

    public string Id {
        get { return ID; }
    }
}
}    

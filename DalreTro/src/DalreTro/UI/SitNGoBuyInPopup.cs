/*
 * A Unity popup for picking a sit-n-go buy-in, like the private-table version but also showing two
 * prize amounts and tagging every event with info.type. showUI loads a SitNGoBuyInInfo, preselects
 * the largest affordable index for level 5 and up, and raises the popup. Moving the slider updates
 * the amount, the prizes and the affordability check, and the button handlers send events through
 * the parent UIRoot.
 */
namespace DalreTro.UI {
using UnityEngine;
using UnityEngine.UI;

public class SitNGoBuyInPopup : MonoBehaviour, UIComponent {

    public const string ID						= "sit n go buy in popup";

	private UIRoot uiRoot;
    public Text bankrollTxt, firstPrizeTxt, secondPrizeTxt;
    public Text buyInTxt;
    public Slider slider;
    public GameObject getChipsBtn,nextBtn;
    private SitNGoBuyInInfo info;

	private void Awake() {
		uiRoot = GetComponentInParent<UIRoot>();
	}

    public void updateUI(UIInfo uiInfo) {
        if (uiInfo is SitNGoBuyInInfo) {
            info = (SitNGoBuyInInfo) uiInfo;

            slider.minValue = 0;

			slider.maxValue = info.buyIn.Length - 1;
			slider.value = getMaxBuyInSliderValue();

			// The second prize shown equals the selected buy-in, and the first prize is that
			// buy-in times firstPrizeMultiplier. For example, a buy-in of 1000 with a multiplier
			// of 3 shows 3000.
			secondPrizeTxt.text = Utils.GetFormatedNumber(info.buyIn[(int) slider.value]);
            firstPrizeTxt.text = Utils.GetFormatedNumber(info.buyIn[(int) slider.value] * info.firstPrizeMultiplier);

			bankrollTxt.text = Utils.GetFormatedNumber(info.bankroll).ToString();
			double buyIn = info.buyIn[(int) slider.value];
			this.buyInTxt.text = "$" + Utils.GetFormatedNumber(buyIn);
			this.buyInTxt.color = Color.white;
			getChipsBtn.SetActive(false);
			nextBtn.SetActive(true);

			if (buyIn > info.bankroll) {
				this.buyInTxt.color = Color.red;
				getChipsBtn.SetActive(true);
				nextBtn.SetActive(false);

			}
        }
    }

	/// <summary>
	/// Uses the same search as the private-table popup. It returns the index before the first
	/// buy-in above the bankroll, or the last index if none is above it. It returns 0 when level is
	/// under 5 or when even the first buy-in is too large.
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
		uiRoot.invokeEventListener(new SitNGoBuyInEvent("sit n go on click free chips", info.type));
	}

	public void OnClickGetChips() {
		uiRoot.invokeEventListener(new SitNGoBuyInEvent("sit n go on click get chips", info.type));
	}

	public void OnClickNext() {
		// Next sends the buy-in at the slider's current index along with info.type.
		uiRoot.invokeEventListener(new SitNGoBuyInEvent("sit n go on click next", info.buyIn[(int) slider.value], info.type));
	}

	public void buttonClickDownAnimation(GameObject obj) {
        iTween.ScaleTo(obj, iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f));
    }

    public void buttonClickUpAnimation(GameObject obj) {
        iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
    }

    /// <summary>
    /// The slider passes its new value, which is truncated here to an index into info.buyIn. The
    /// prize texts follow the same formula as in updateUI.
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

        secondPrizeTxt.text = Utils.GetFormatedNumber(info.buyIn[(int) value]);
        firstPrizeTxt.text = Utils.GetFormatedNumber(info.buyIn[(int) value]*info.firstPrizeMultiplier);
    }

    public void close() {
        gameObject.SetActive(false);
    }

    public string Id {
        get { return ID; }
    }
}
}    

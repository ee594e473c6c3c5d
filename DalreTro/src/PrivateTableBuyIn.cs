/*
 * Drives the private table buy-in popup. updateUI stores a PrivateTableBuyInInfo, shows the
 * bankroll and sets a slider counted in multiples of the stake's minimum, from 20 to 200. Each
 * slider change recomputes the buy-in in chips, turns it red and hides the play panel when it
 * exceeds the bankroll. onClickPlay sends that amount to UIRoot and then hides the popup, along
 * with the stake and the auto top-up and auto buy-in choices that the toggles keep in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro.UI;

public class PrivateTableBuyIn : MonoBehaviour, UIComponent
{
	public const string ID = "private table buy in";
	public const string AUTO_TOP_UP_KEY = "auto top up key";
	public const string AUTO_BUY_IN_KEY = "auto buy in key";
	UIRoot uiRoot;

	public Text bankroll;
	public Text buyInAmountText;
	public Slider buyInSlider;

	PrivateTableBuyInInfo info;

	ChipsStakes selectedChipsStakes;
	long buyInMoney;

	public GameObject buyInPanel;
	public GameObject playBtnPanel;
	public GameObject panel;
	public Toggle autoTopUp, autoBuyIn;

	void Awake()
	{
		uiRoot = GetComponentInParent<UIRoot>();
	}

	public void onWindowFocusGain(bool focus){}

	void OnEnable()
	{
		// A missing key reads as 1, so both options start switched on until the player turns them
		// off.
		if(PlayerPrefs.GetInt(AUTO_TOP_UP_KEY, 1) == 1)
		{
			autoTopUp.isOn = true;
		}
		else
		{
			autoTopUp.isOn = false;
		}

		if(PlayerPrefs.GetInt(AUTO_BUY_IN_KEY, 1) == 1)
		{
			autoBuyIn.isOn = true;
		}
		else
		{
			autoBuyIn.isOn = false;
		}

		iTween.PunchScale(panel, iTween.Hash("x", .1f, "y", .1f, "time", .6f));
	}

	public void OnAutoBuyInToggleChange(bool isOn)
	{
		if(isOn)
		{
			PlayerPrefs.SetInt(AUTO_BUY_IN_KEY, 1);
		}
		else
		{
			PlayerPrefs.SetInt(AUTO_BUY_IN_KEY, 0);
		}
	}
	public void OnAutoTopUpToggleChange(bool isOn)
	{
		if(isOn)
		{
			PlayerPrefs.SetInt(AUTO_TOP_UP_KEY, 1);

		}
		else
		{
			PlayerPrefs.SetInt(AUTO_TOP_UP_KEY, 0);
		}
	}

	public void updateUI(UIInfo uiInfo)
	{
		if(uiInfo is PrivateTableBuyInInfo)
		{
			info = (PrivateTableBuyInInfo)uiInfo;
			// Up to 100,000,000 the full number is shown; larger bankrolls use the million format.
			if(info.bankroll <= 100000000)
			{
				this.bankroll.text = Utils.GetFormatedNumber(info.bankroll); 
			}
			else
			{
				this.bankroll.text = MoneyFormat.toMillionFormat(info.bankroll);
			}

			autoBuyIn.gameObject.SetActive(!info.isOffline);
			autoTopUp.gameObject.SetActive(!info.isOffline);
			ChipsStakes chipsStakeItem = info.chipsStake;

			buyInSlider.minValue = 20;
			buyInSlider.maxValue = 200;
			buyInSlider.value = getMaxBuyInSliderValue(info.bankroll, chipsStakeItem);
			// Called explicitly so the amount text and play panel are refreshed even when the
			// slider value did not change.
			OnBuyInValueChanged(buyInSlider.value);
		}
	}

	public void showUI(UIInfo uiInfo)
	{
		updateUI(uiInfo);
		gameObject.SetActive(true);
		transform.SetAsLastSibling();
	}

	public void hideUI(UIInfo uiInfo)
	{
		gameObject.SetActive(false);
	}


	public void OnBuyInValueChanged(float sliderValue)
	{
		ChipsStakes chipsStakeItem = info.chipsStake;
		if(chipsStakeItem != ChipsStakes.NULL)
		{
			// For example, slider 25.5 with stakesMin 1000 gives 25500; the bankroll check uses
			// this unrounded amount, while the field set below is rounded down to 25000.
			long buyInMoney = (long)((double)sliderValue * chipsStakeItem.stakesMin);
			string buyInColor= "#ffffffff";
			if(buyInMoney > info.bankroll)
			{
				buyInColor= "#ff0000ff";
				playBtnPanel.SetActive(false);
			}
			else
			{
				playBtnPanel.SetActive(true);
			}

			this.buyInMoney = buyInMoney - buyInMoney % chipsStakeItem.stakesMin;

			buyInAmountText.text = string.Format("<color={0}>${1}</color>",buyInColor, Utils.GetFormatedNumber(this.buyInMoney));
		}
	}

	int getMaxBuyInSliderValue(double bankroll, ChipsStakes selectedStake)
	{
		// Below level 5 the slider starts at its minimum of 20 whatever the bankroll.
		if(info.level < 5)
			return 20;

		if(200 * selectedStake.stakesMin < bankroll)
			return 200;

		// Truncates: bankroll 50500 with stakesMin 1000 gives 50. A result below 20 is clamped up
		// to 20 by the slider, and that amount exceeds the bankroll, so the play panel is hidden.
		return (int)(bankroll / selectedStake.stakesMin);
	}

	public void onClickPlay()
	{
		ChipsStakes chipsStakeItem = info.chipsStake;
		PrivateTableBuyInEvent e = new PrivateTableBuyInEvent(
			buyInMoney,
			chipsStakeItem,
			PlayerPrefs.GetInt(AUTO_TOP_UP_KEY, 1) == 1,
			PlayerPrefs.GetInt(AUTO_BUY_IN_KEY, 1) == 1,
			info.notificationType
		);
		if (uiRoot != null)
			uiRoot.invokeEventListener(e);
		// Passing false hides the popup without sending the close event, which is sent only when
		// isCross is true.
		close(false);
	}

	public void close(bool isCross)
	{
		gameObject.SetActive(false);
		if (uiRoot != null && isCross)
			uiRoot.invokeEventListener(new PrivateTableBuyInCloseEvent());
	}

	public void CloseStakesScreen()
	{
		uiRoot.invokeEventListener(new PrivateTableBuyInCloseEvent());
	}
	public void buttonClicDownkAnimation(GameObject obj)
	{
		iTween.ScaleTo (obj, iTween.Hash ("x", .9f, "y", .9f, "time", .5f));
	}

	public void buttonClickUpAnimation(GameObject obj)
	{
		iTween.ScaleTo (obj, iTween.Hash ("x",1, "y", 1, "time", .5f));
	}

	public string Id
	{
		get 
		{
			return ID;
		}
	}
}

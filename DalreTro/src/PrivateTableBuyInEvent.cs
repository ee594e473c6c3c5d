/*
 * Carries the chosen buy-in amount, the stake, and the auto top-up and auto buy-in flags from the
 * buy-in popup to UIRoot's listeners.
 */
using UnityEngine;
using DalreTro.UI;

public struct PrivateTableBuyInEvent:UIEvent 
{
	public const string STAKES_SELECTION_EVENT = "PRIVATE_TABLE_STAKES_SELECTION_EVENT";
	public const string STAKES_BACK_BTN_CLICK = "PRIVATE_TABLE_BUYIN_BACK_BTN_CLICK";
	public const string ON_CLICK_FREE_CHIPS = "PRIVATE_TABLE_BUYIN_FREE_CHIPS";
	public const string ON_CLICK_BUY_CHIPS = "PRIVATE_TABLE_BUYIN_BUY_CHIPS";

	private long mBuyinAmount;
	private ChipsStakes mStakesInfo;

	public bool autoTopUp, autoBuyIn;
	public NotificationType notificationType;

	public PrivateTableBuyInEvent(long mBuyinAmount, ChipsStakes mStakesInfo, bool autoTopUp, bool autoBuyIn, NotificationType notificationType)
	{
		this.mBuyinAmount = mBuyinAmount;
		this.mStakesInfo =  mStakesInfo;
		this.autoTopUp = autoTopUp;
		this.autoBuyIn = autoBuyIn;
		this.notificationType = notificationType;
	}

	public string Id
	{
		get
		{
			// Every instance reports the stakes selection id; the other constants here are never
			// returned by Id.
			return STAKES_SELECTION_EVENT;
		}
	}

	public ChipsStakes stakesInfo
	{
		get
		{
			return mStakesInfo;
		}
	}

	/// <summary>
	/// In chips, already rounded down to a multiple of the stake's minimum by PrivateTableBuyIn.
	/// </summary>
	public long buyinAmount
	{
		get
		{
			return mBuyinAmount;
		}
	}
}

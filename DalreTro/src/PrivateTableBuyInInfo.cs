/*
 * Holds what PrivateTableBuyIn.updateUI needs: bankroll, stake, whether offline (which hides both
 * auto toggles), and level, where below 5 the slider starts at 20.
 */
using UnityEngine;
using DalreTro.UI;

public struct PrivateTableBuyInInfo:UIInfo
{
	public double bankroll;
	public ChipsStakes chipsStake;
	public bool isOffline;
	public int level;
	public NotificationType notificationType;

	public PrivateTableBuyInInfo(double bankroll, ChipsStakes chipsStake, bool isOffline, int level, NotificationType notificationType)
	{
		this.bankroll = bankroll;
		this.chipsStake = chipsStake;
		this.isOffline = isOffline;
		this.level = level;
		this.notificationType = notificationType;
	}

	public string Id
	{
		get
		{
			return "private table buy in";
		}
	}
}

namespace com.zalrenix.dalretro.poker
{
	/// <summary>
	/// Values of PlayerInfo.HSMStatus and UserInfo.tempHSMStatus: whether the hand-strength meter
	/// is on.
	/// </summary>
	public enum HAND_STRENGTH_STATUS
	{
		OFF, ON
	}
}

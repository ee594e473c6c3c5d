namespace com.zalrenix.server.offline
{
	/// <summary>
	/// Status codes of the offline replies (sent as status_code).
	/// </summary>
	public enum Code
	{
		Ok = 0,
		Fail,
		UserNotFound
	}

	/// <summary>
	/// What an ad reward gives, sent as reward_type.
	/// </summary>
	public enum RewardType
	{
		Chips = 0,
		TimeDecuction = 1
	}
}

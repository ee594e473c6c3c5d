namespace com.zalrenix.server.offline
{
	/// <summary>
	/// The first-tier claim bits of a claim status: set when a claim is pending, and when it has
	/// been claimed.
	/// </summary>
	public static class Milestone
	{
		public const int PENDING_FLAG = 0x2;
		public const int CLAIMED_FLAG = 0x4;
	}
}

namespace com.zalrenix.dalretro.ui
{
	/// <summary>
	/// Values of the *Data isServerGoingUndermaintenance flags; 1 means under maintenance.
	/// </summary>
	public static class StatusConstants
	{
		public const int SERVER_IS_ALIVE = 0;
	}
}

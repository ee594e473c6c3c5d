/*
 * Constants for a resource name, a settings path and a no-connection message.
 */
namespace com.zalrenix.dalretro.util {
	
	public class CResrcPath
	{
		public const string ALERT_SCREEN = "alert_screen";
		public const string SETTINGS = "scripts/data";
	}

	public class CMsgs
	{
		public const string NO_INTERNET_CONNECTION = "No Internet Connection .";
	}
}

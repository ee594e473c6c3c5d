/*
 * String values naming the supported sign-in types and the guest-name prefix.
 */
namespace com.zalrenix.dalretro.casino
{
	public class AuthType
	{
		public const string FB = "fb";
		public const string GUEST = "guest";
		public const string OFFLINE="offline";
		public const string GUEST_DEFAULT_PREFIX="Guest";
		public AuthType ()
		{
		}
	}
}

using com.zalrenix.dalretro.data;

namespace com.zalrenix.dalretro.casino
{
	/// <summary>
	/// The sign-in modes AuthManager switches on; the values are CasinoData's game modes.
	/// </summary>
	public static class GameMode
	{
		public const int FB = CasinoData.GAME_MODE_ONLINE_FB;
		public const int GUEST = CasinoData.GAME_MODE_ONLINE_GUEST;
		public const int OFFLINE = CasinoData.GAME_MODE_OFFLINE;
	}
}

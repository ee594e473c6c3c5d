using com.zalrenix.server.command;

namespace com.zalrenix.server.enums
{
	/// <summary>
	/// Game kinds, compared with the client's int game mode. bounce_poker is the offline mode
	/// (CasinoData.GAME_MODE_OFFLINE, 3); the Sit and Go events use their request type codes.
	/// </summary>
	public static class GameType
	{
		public const int bounce_poker = 3;
		public const int sng_millionaire = RequestType.SNG_MILLIONAIRE;
		public const int sng_billionaire = RequestType.SNG_BILLIONAIRE;
		public const int sng_black_tie = RequestType.SNG_BLACK_TIE;
	}
}

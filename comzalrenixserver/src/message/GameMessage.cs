namespace com.zalrenix.server.message
{
	/// <summary>
	/// A message from the game server, as IClientChannelAdaptor receives it.
	/// </summary>
	public class GameMessage
	{
	}
}

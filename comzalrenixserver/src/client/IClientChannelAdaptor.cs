using com.zalrenix.server.message;

namespace com.zalrenix.server.client
{
	/// <summary>
	/// Client side adaptor
	/// This interface is used to observe events of a GameClientOffline instance.
	/// </summary>
	internal interface IClientChannelAdaptor
    {
        void DebugLog(string msg);
        /// <summary>
        /// Reports both outcomes of a connection attempt; false means it failed.
        /// </summary>
        void OnConnect(bool success);
        void onNewGameMessage(GameMessage msg);
        void onSignOutSent();

    }

}

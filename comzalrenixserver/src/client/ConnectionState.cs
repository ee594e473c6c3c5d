namespace com.zalrenix.server.client
{
	
	/// <summary>
    /// State of a connection.
    /// </summary>
    public static class ConnectionState
	{

		/// <summary>
		/// Connented to remote peer
		/// </summary>
		public const byte CONNECTED = 0;

		/// <summary>
		/// Trying to connect to remote peer
		/// </summary>
		public const byte CONNECTING = 1;

		/// <summary>
		/// Not connected and not connecting
		/// </summary>
		public const byte DISCONNECTED = 2;

		/// <summary>
		/// Sent the DISCONNECT message to the client, but remains connected the server did a graceful shutdown.
		/// The client receipt should trigger a singout from server and in the same process a disconnect.
		/// </summary>
		public const byte DISCONNECTING = 3;

		/// <summary>
		/// Reserved: This state should not present in this case
		/// When the connection recovery mode is not complete while the server is not yet aware of the client logging out,
		/// and not yet disconnected.
		/// </summary>
		public const byte RECOVERING = 4;
	}

}

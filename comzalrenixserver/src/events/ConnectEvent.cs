namespace com.zalrenix.server.events
{
	/// <summary>
	/// The result of a connect or disconnect, given to IConnectionRequestListener.
	/// </summary>
	public class ConnectEvent
	{
		private byte result;

		public ConnectEvent(byte result)
		{
			this.result = result;
		}

		public byte getResult()
		{
			return result;
		}
	}
}

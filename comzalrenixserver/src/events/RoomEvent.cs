namespace com.zalrenix.server.events
{
	/// <summary>
	/// The result of a room join or leave, given to IRoomRequestListener.
	/// </summary>
	public class RoomEvent
	{
		private byte result;
		private RoomData data;

		public RoomEvent(byte result, RoomData data)
		{
			this.result = result;
			this.data = data;
		}

		public byte getResult()
		{
			return result;
		}

		public RoomData getData()
		{
			return data;
		}
	}
}

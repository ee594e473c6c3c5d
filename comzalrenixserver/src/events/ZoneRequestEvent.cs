namespace com.zalrenix.server.events
{
	/// <summary>
	/// The result code and the reply text of a zone request, given to IZoneRequestListener.
	/// </summary>
	public class ZoneRequestEvent
	{
		private byte result;
		private string data;

		public ZoneRequestEvent(byte result, string data)
		{
			this.result = result;
			this.data = data;
		}

		public byte getResult()
		{
			return result;
		}

		public string getData()
		{
			return data;
		}
	}
}

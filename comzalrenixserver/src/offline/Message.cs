namespace com.zalrenix.server.offline
{
	/// <summary>
	/// A message envelope: the kind (MessageTypeCode), a reserved byte, the payload encoding
	/// (PayloadTypeCode) and the payload.
	/// </summary>
	public class Message
	{
		private byte type;
		private byte reserved;
		private byte payLoadType;
		private int payLoadSize;
		private byte[] payLoad;

		public Message(byte type, byte reserved, byte payLoadType, int payLoadSize, byte[] payLoad)
		{
			this.type = type;
			this.reserved = reserved;
			this.payLoadType = payLoadType;
			this.payLoadSize = payLoadSize;
			this.payLoad = payLoad;
		}

		public virtual byte[] PayLoad
		{
			get
			{
				return payLoad;
			}
		}
	}
}

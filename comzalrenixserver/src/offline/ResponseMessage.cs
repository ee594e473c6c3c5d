namespace com.zalrenix.server.offline
{
	/// <summary>
	/// A Message that answers a request: it adds the result code and the request type.
	/// </summary>
	public class ResponseMessage : Message
	{
		private byte resultCode;
		private byte requestType;

		public ResponseMessage(byte type, byte resultCode, byte requestType, byte reserved, byte payLoadType, int payLoadSize, byte[] payLoad)
			: base(type, reserved, payLoadType, payLoadSize, payLoad)
		{
			this.resultCode = resultCode;
			this.requestType = requestType;
		}

		public virtual byte ResultCode
		{
			get
			{
				return resultCode;
			}
		}
	}
}

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// Filled in by the handler of a request: the result code (0 is success), the reply text and
	/// whether a notification is to be sent.
	/// </summary>
	public class HandlingResult
	{
		public byte code;
		public string description;
		public bool sendNotification;
	}
}

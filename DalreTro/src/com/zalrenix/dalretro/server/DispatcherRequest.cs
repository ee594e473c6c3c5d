namespace com.zalrenix.dalretro.server
{
	/// <summary>
	/// A request waiting in a dispatcher queue until the server answers with its queryType; sendType
	/// is one of the GCDispatcher send-type codes. time is -1 until the first send, then the seconds
	/// since the last send.
	/// </summary>
	public class DispatcherRequest
	{
		public string queryType;
		public string request;
		public byte sendType;
		public float time = -1f;

		public DispatcherRequest(string queryType, string request, byte sendType)
		{
			this.queryType = queryType;
			this.request = request;
			this.sendType = sendType;
		}

		/// <summary>
		/// For send types whose data the dispatcher builds itself (room joins and leaves).
		/// </summary>
		public DispatcherRequest(string queryType, byte sendType) : this(queryType, string.Empty, sendType)
		{
		}
	}
}

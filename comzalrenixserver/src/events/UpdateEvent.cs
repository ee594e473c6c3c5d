namespace com.zalrenix.server.events
{
	/// <summary>
	/// A peer update (the payload of a server notification), given to INotifyListener.
	/// </summary>
	public class UpdateEvent
	{
		private byte[] update;

		public UpdateEvent(byte[] update)
		{
			this.update = update;
		}

		public byte[] getUpdate()
		{
			return update;
		}
	}
}

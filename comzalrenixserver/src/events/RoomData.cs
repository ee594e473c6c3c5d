namespace com.zalrenix.server.events
{
	/// <summary>
	/// Identifies the room an event is about.
	/// </summary>
	public class RoomData
	{
		private string id;

		public RoomData(string id)
		{
			this.id = id;
		}

		public string getId()
		{
			return id;
		}
	}
}

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// Handles the requests made to a zone: client requests and room creation.
	/// </summary>
	public abstract class BaseZoneAdaptor
	{
		public abstract ResponseMessage onOfflineClientRequest(IUser user, string message);

		public abstract void handleCreateRoomRequest(IUser user, IRoom room, HandlingResult result);

		public abstract void handleCreateBounceRoomRequest(IUser user, IRoom room, HandlingResult result);
	}
}

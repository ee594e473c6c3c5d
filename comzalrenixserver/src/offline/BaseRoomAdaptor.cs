namespace com.zalrenix.server.offline
{
	/// <summary>
	/// Handles the requests made to a room: joins, leaves and peer updates.
	/// </summary>
	public abstract class BaseRoomAdaptor
	{
		public abstract void onUserLeaveRequest();

		public abstract void onUserLeaveRequest(IUser user);

		public abstract void handleUserJoinRequest(IUser user, ref HandlingResult result);

		public abstract void handleUpdatePeersRequest(IUser sender, byte[] update, HandlingResult result);
	}
}

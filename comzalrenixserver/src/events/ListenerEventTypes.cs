namespace com.zalrenix.server.events
{
	// Parameter types of listener callbacks that the offline client never raises; the listeners
	// only name them.
	public class LiveRoomInfoEvent {}

	public class LobbyEvent {}

	public class AllServerEvent {}

	public class MoveEvent {}

	public class LobbyData {}

	public class RPCEvent {}

	public class AllRoomsEvent {}

	public class LiveUserInfoEvent {}

	public class MatchedRoomsEvent {}

	public class AllUsersEvent {}
}

namespace DalreTro.UI
{
	/// <summary>
	/// A private table invitation shown while the player is in the game: who invites, to which
	/// room, its stakes (hold'em) or entry amount (sit and go), and which message to show.
	/// </summary>
	public struct PVTInGameNotificationInfo : UIInfo
	{
		public const string ID = "pvt in game notification";

		public string imageUrl;
		public string inviteeName;
		public string roomName;
		public ChipsStakes stakes;
		public double sngAmount;
		public InGameNotificationMessageType messageType;

		public PVTInGameNotificationInfo(string imageUrl, string inviteeName, string roomName, ChipsStakes stakes, double sngAmount, InGameNotificationMessageType messageType)
		{
			this.imageUrl = imageUrl;
			this.inviteeName = inviteeName;
			this.roomName = roomName;
			this.stakes = stakes;
			this.sngAmount = sngAmount;
			this.messageType = messageType;
		}

		public string Id { get { return ID; } }
	}

	/// <summary>
	/// Raised by the in-game invitation: JOIN accepts it, HIDE dismisses it. messageType tells a
	/// hold'em invitation from a sit and go one.
	/// </summary>
	public struct PVTInGameNotificationInfoEvent : UIEvent
	{
		public const string JOIN = "pvt in game notification join";
		public const string HIDE = "pvt in game notification hide";

		private string mID;
		public InGameNotificationMessageType messageType;

		public PVTInGameNotificationInfoEvent(string mID, InGameNotificationMessageType messageType)
		{
			this.mID = mID;
			this.messageType = messageType;
		}

		public string Id { get { return mID; } }
	}
}

/*
 * Event value that LeaderBoard sends to UIRoot. Its Id is whatever string the constructor
 * received, and LeaderBoard passes strings equal to the three constants here.
 */
namespace DalreTro.UI
{
	public struct NewLeaderboardEvent : UIEvent
	{
		public const string ON_CLICK_HIDE_BUTTON = "on click hide button";
		public const string ON_CLICK_GLOBAL_LEADERBOARD = "on click global leader board";
		public const string ON_CLICK_WEEKLY_LEADERBOARD = "on click weekly leader board";
		private string eventID;
		
		public NewLeaderboardEvent(string eventID)
		{
			this.eventID = eventID;
		}
		public string Id
		{
			get{
				return eventID;
				}
		}
	}
}

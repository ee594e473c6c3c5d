/*
 * Carries leaderboard rows for LeaderBoard.updateUI, where an empty array shows the loading
 * spinner.
 */
namespace DalreTro.UI
{
	public struct NewLeaderboardInfo : UIInfo
	{
		public TabInfo[] tabInfo;
		public NewLeaderboardInfo(TabInfo[] tabInfo)
		{
			this.tabInfo = tabInfo;
		}
		public string Id
		{
			get{
				return "LEADERBOARD";
			}
		}
	}
}

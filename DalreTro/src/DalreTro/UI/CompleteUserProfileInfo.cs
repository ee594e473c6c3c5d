/*
 * Bundles everything CompleteUserProfile.updateUI draws: player details, statistics and milestone
 * values, plus the login flag that picks the Login/Logout label and the online flag that shows the
 * Facebook container. Its Id is the profile screen's ID.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct CompleteUserProfileInfo : UIInfo
    {
        public PlayerInformation pInfo;
        public PlayerStats pStats;
        public PlayerMileStones pMilestones;
        public bool isLogin;
        public bool isOnline;

        public CompleteUserProfileInfo(PlayerInformation pInfo, PlayerStats pStats, PlayerMileStones pMilestones, bool isLogin, bool isOnline)
        {
            this.pInfo = pInfo;
            this.pStats = pStats;
            this.pMilestones = pMilestones;
            this.isLogin = isLogin;
            this.isOnline = isOnline;
        }

        public string Id
        {
            get
            {
                return CompleteUserProfile.ID;
            }
        }
    }
}

/*
 * Forwards the end of an animation to the LeaderBoard found on this object or a parent, which
 * hides the leaderboard.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class LeaderboardAnim : MonoBehaviour {

        LeaderBoard obj;

        void Awake()
        {
            obj = gameObject.GetComponentInParent<LeaderBoard>();
        }

        public void OnAnimComplete()
        {
            obj.HideLeaderBoard();
        }
    }
}

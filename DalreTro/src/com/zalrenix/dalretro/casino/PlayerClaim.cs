/*
 * Holds one claim record: its code, ID, reward amount and count.
 */
using UnityEngine;

namespace com.zalrenix.dalretro.casino
{
    [System.Serializable]
    public struct PlayerClaim
    {
        public string code;
        public int ID;
        public int rewardAmount;
        public int count;

        public PlayerClaim(string code, int ID, int rewardAmount, int count)
        {
            this.code = code;
            this.ID = ID;
            this.rewardAmount = rewardAmount;
            this.count = count;
        }
    }
}

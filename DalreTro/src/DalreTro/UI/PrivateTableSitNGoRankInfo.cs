/*
 * Carries data for a private-table sit-n-go rank popup and names the button events that popup
 * raises. The info struct holds the finishing rank, the amount won and whether the spectator
 * button is shown, under a fixed Id. The event struct carries one of three id strings: start a new
 * game, spectator mode or quit.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct PrivateTableSitNGoRankInfo : UIInfo
    {
        public int rank;
        public double amtWon;
        public bool isSpectatorBtnShow;

        public PrivateTableSitNGoRankInfo(int rank, double amtWon, bool isSpectatorBtnShow)
        {
            this.rank = rank;
            this.amtWon = amtWon;
            this.isSpectatorBtnShow = isSpectatorBtnShow;
        }

        public string Id
        {
            get { return "private table sit n go rank popup"; }
        }
    }

    public struct PrivateTableSitNGoRankEvent : UIEvent
    {
        public const string PRIVATE_TABLE_SIT_N_GO_START_NEW_EVENT = "private table sit n go start new event";
        public const string PRIVATE_TABLE_SIT_N_GO_ON_CLICK_SPECTATOR_MODE = "private table sit n go on click spectator mode";
        public const string PRIVATE_TABLE_SIT_N_GO_ON_CLICK_QUIT = "private table sit n go on click quit";

        public string id;

        public PrivateTableSitNGoRankEvent(string id)
        {
            this.id = id;
        }

        public string Id
        {
            get { return id; }
        }
    }
}

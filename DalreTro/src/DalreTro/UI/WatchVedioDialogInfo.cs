/*
 * Data for the watch-video dialog: the chip amount, the current bankroll and whether to show the
 * post-reward text, which is off unless asked for. Its Id string equals WatchVedioDialog.ID.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct WatchVedioDialogInfo : UIInfo
    {
        public  double amount;
        public double bankroll;
        public bool isUpdate;

        public WatchVedioDialogInfo(double amount, double bankroll, bool isUpdate = false)
        {
            this.amount = amount;
            this.bankroll = bankroll;
            this.isUpdate = isUpdate;
        }

        public string Id
        {
            get
            {
                return "watch vedio";
            }
        }
    }
}

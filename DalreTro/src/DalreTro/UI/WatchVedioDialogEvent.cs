/*
 * Button event from the watch-video dialog; Id is the string passed in, which the dialog sets to
 * its CLOSE or WATCH constant.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct WatchVedioDialogEvent : UIEvent
    {

        private string whichBtn;

        public WatchVedioDialogEvent(string whichBtn)
        {
            this.whichBtn = whichBtn;
        }

        public string Id
        {
            get
            {
                return whichBtn;
            }
        }
    }
}

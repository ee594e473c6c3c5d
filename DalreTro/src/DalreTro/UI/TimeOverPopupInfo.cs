/*
 * Time-over popup data and its single play-again event. The info carries nothing but a fixed Id,
 * and the event echoes the id it was built with.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct TimeOverPopupInfo : UIInfo
    {
        public string Id { get { return "time over popup"; } }
    }

    public struct TimeOverPopupEvent : UIEvent
    {
        public const string PLAY_AGAIN = "time over play again";

        private string id;

        public TimeOverPopupEvent(string id)
        {
            this.id = id;
        }

        public string Id
        {
            get { return id; }
        }

    }
}

using UnityEngine;

namespace DalreTro.UI
{
    public struct RejoinInsufficientChipsInfo : UIInfo
    {
        public string Id { get { return "rejoin insufficient chips"; } }
    }

    /// <summary>
    /// Listeners compare ids by exact string, so the leading space in BUY is part of its value and
    /// must be matched as written.
    /// </summary>
    public struct RejoinInsufficientChipsEvent : UIEvent
    {
        public const string GET_FREE = "rejoin get free chips";
        public const string BUY = " rejoin buy chips";

        private string id;

        public RejoinInsufficientChipsEvent(string id)
        {
            this.id = id;
        }

        public string Id
        {
            get { return id; }
        }
    }
}

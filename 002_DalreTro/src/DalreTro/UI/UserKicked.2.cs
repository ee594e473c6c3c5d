using UnityEngine;

namespace DalreTro.UI
{
    /// <summary>
    /// Selects which kicked-player variant to show through type.
    /// </summary>
    public struct UserKickedInfo : UIInfo
    {
        public USER_KICKED_POPUP_TYPE type;

        public UserKickedInfo(USER_KICKED_POPUP_TYPE type)
        {
            this.type = type;
        }

        public string Id { get { return "user kicked"; } }
    }

    /// <summary>
    /// The type is carried back so the listener knows which kicked variant the player acted on.
    /// </summary>
    public struct UserKickedEvent : UIEvent
    {
        public const string PLAY_AGAIN = "play again";

        private string id;
        public USER_KICKED_POPUP_TYPE type;

        public UserKickedEvent(string id,USER_KICKED_POPUP_TYPE type)
        {
            this.id = id;
            this.type = type;
        }

        public string Id
        {
            get { return id; }
        }
    }
}

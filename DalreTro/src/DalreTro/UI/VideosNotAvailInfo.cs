/*
 * Info with no fields whose Id equals VideosNotAvailPopup.ID, the popup it describes.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct VideosNotAvailInfo : UIInfo
    {
        public string Id { get { return "videos not available popup"; } }
    }
}

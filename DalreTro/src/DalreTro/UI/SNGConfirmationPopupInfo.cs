/*
 * Info with no fields, identified only by its fixed sng confirmation popup Id.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct SNGConfirmationPopupInfo : UIInfo
    {
        public string Id
        {
            get { return "sng confirmation popup"; }
        }
    }
}

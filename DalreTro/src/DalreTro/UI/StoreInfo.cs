/*
 * UI descriptor whose Id always returns the fixed in-app store identifier.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct StoreInfo : UIInfo
    {
        public string Id
        {
            get { return "inapp_store"; }
        }
    }
}

/*
 * Carries no data; its Id only addresses SelectAvatarScreen.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct SelectAvatarInfo : UIInfo
    {
        public string Id
        {
            get
            {
                return SelectAvatarScreen.ID;
            }
        }
    }
}

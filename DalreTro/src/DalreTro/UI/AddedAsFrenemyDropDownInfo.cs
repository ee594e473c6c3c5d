/*
 * Carries the name of whoever added the player; its Id returns the heads-up display identifier
 * rather than one of its own.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct AddedAsFrenemyDropDownInfo : UIInfo
    {
        public string addedBy;

        public AddedAsFrenemyDropDownInfo(string addedBy)
        {
            this.addedBy = addedBy;
        }

        public string Id
        {
            get
            {
                return "HEADS_UP_DISPLAY";
            }
        }
    }
}

/*
 * Reports the avatar the player chose; SelectAvatarScreen passes MALE or FEMALE as the Id, so
 * listeners compare Id to those constants.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct SelectAvatarEvent : UIEvent
    {
        public const string MALE = "male avatar";
        public const string FEMALE = "female avatar";

        string mID;

        public SelectAvatarEvent(string id)
        {
            mID = id;
        }

        public string Id
        {
            get
            {
                return mID;
            }
        }
    }
}

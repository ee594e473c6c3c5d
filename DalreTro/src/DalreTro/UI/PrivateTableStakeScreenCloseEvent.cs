/*
 * Carries no data; its Id is always "close", the same Id as StakeScreenCloseEvent.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct PrivateTableStakeScreenCloseEvent : UIEvent
    {
        public const string CLOSE = "close";

        public string Id
        {
            get { return CLOSE; }
        }
    }
}

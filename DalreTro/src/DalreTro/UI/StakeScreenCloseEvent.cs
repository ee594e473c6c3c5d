/*
 * Carries no data; StakesScreen sends it, and its Id is always "close".
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct StakeScreenCloseEvent : UIEvent
    {
        public const string CLOSE = "close";

        public string Id
        {
            get { return CLOSE; }
        }
    }
}

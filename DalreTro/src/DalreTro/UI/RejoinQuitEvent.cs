/*
 * Raised when the player leaves the rejoin offer, either by the quit button or when the countdown
 * ends; its Id never changes.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct RejoinQuitEvent : UIEvent
    {
        public const string QUIT_REJOIN = "quit rejoin";

        public string Id
        {
            get
            {
                return QUIT_REJOIN;
            }
        }
    }
}

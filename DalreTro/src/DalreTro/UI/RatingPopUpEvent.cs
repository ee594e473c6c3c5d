/*
 * Event raised by the rating popup; Id returns whatever string the constructor got, normally one
 * of the two constants below.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct RatingPopUpEvent : UIEvent
    {
        public const string ON_CLICK_RATE_US = "on_click_rate_us";
        public const string ON_CLICK_LATER = "on_click_later";

        private string id;

        public RatingPopUpEvent(string id)
        {
            this.id = id;
        }

        public string Id { get { return id; } }
    }
}

/*
 * Defines the data and event types for the millionaire/billionaire buy-in popup. Both info structs
 * return the same Id, so a full open and a bankroll-only refresh reach the same popup. The popup
 * type travels with each click event, so one handler can serve both tables.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public struct MBBuyInInfo : UIInfo
    {
        public MB_POPUP_TYPE type;
        public double bankroll;

        public MBBuyInInfo(MB_POPUP_TYPE type, double bankroll)
        {
            this.type = type;
            this.bankroll = bankroll;
        }

        public string Id
        {
            get
            {
                return "millionare billionare popup";
            }
        }
    }

    /// <summary>
    /// Carries only a new bankroll, so the open popup can refresh its balance without changing its
    /// table type.
    /// </summary>
    public struct MBBuyInBankrollUpdateInfo : UIInfo
    {
        public double bankroll;

        public MBBuyInBankrollUpdateInfo(double bankroll)
        {
            this.bankroll = bankroll;
        }

        public string Id
        {
            get
            {
                return "millionare billionare popup";
            }
        }
    }

    public struct MBBuyInEvent : UIEvent
    {
        public const string MB_ON_CLICK_PLAY = "millionare billionare popup on click play";
        public const string MB_ON_CLICK_GET_FREE_CHIPS = "millionare billionare get free chips";
        public const string MB_ON_CLICK_BUY_CHIPS = "millionare billionare buy chips";

        private string eventID;
        /// <summary>
        /// Copied into each event, so the listener knows which table the play or chips click was
        /// for.
        /// </summary>
        public MB_POPUP_TYPE type;

        public MBBuyInEvent(string eventID,MB_POPUP_TYPE type)
        {
            this.eventID = eventID;
            this.type = type;
        }
        public string Id
        {
            get
            {
                return eventID;
            }
        }
    }
}

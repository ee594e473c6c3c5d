/*
 * Declares two message carriers. HandHistoryInfo wraps a text for a screen whose id it reports as
 * a literal string, and ChatMessageEvent wraps chat text under its CHAT_MSG_EVENT id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public struct HandHistoryInfo : UIInfo
    {
        public string msg;
        public HandHistoryInfo(string msg)
        {
            this.msg = msg;
        }
        public string Id
        {
            // A literal rather than a shared constant, so it must exactly match the receiving
            // screen's id.
            get { return "HEADS_UP_DISPLAY"; }
        }
    }

    public struct ChatMessageEvent : UIEvent
    {
        public string msg;
        public ChatMessageEvent(string msg)
        {
            this.msg = msg;
        }

        public string Id
        {
            get { return CHAT_MSG_EVENT; }
        }

        public const string CHAT_MSG_EVENT = "chat msg event";
           
    }

}

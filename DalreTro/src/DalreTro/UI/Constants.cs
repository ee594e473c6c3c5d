/*
 * Shared enums name bet sizes, game and table modes, room states, popup, dialog and notification
 * kinds, and button choices, and UIComponent is the contract for UI parts that are shown, updated
 * and hidden with a UIInfo and told about window focus.
 */
using UnityEngine;
namespace DalreTro.UI
{
    public enum BET_TYPE
    {
        quarter,
        half,
        all_in,
    }
    public enum SNG_TYPE
    {
        normal_sng,
        private_table_sng,
    }

    public enum CREATE_PRIVATE_TABLE_POPUP_TYPE
    {
        OUTSIDE_HUD,
        INDISE_HUD,
        NORMAL,
    }
    public enum HudDialogType
    {
        CHAT_DIALOG,
        HELP_DIALOG
    }

    public enum MODE_TYPE
    {
        normal_holdem,
        private_table_holdem,
        private_table_sng,
        normal_sng
    }

    public enum ROOM_STATUS
    {
        room_full,
        room_destroyed,
        room_started
    }
    public enum USER_KICKED_POPUP_TYPE
    {
        holdem, doubleornothing, sitAndGo, none,
        /// <summary>
        /// poker and poker_sng share the values of holdem and sitAndGo, so they compare equal, and
        /// a switch cannot have a case for both an alias and its target.
        /// </summary>
        poker = holdem, poker_sng = sitAndGo
    }

    public enum DropDownState
    {
        NONE, OPEN, STAY, CLOSE
    }

     /// <summary>
     /// Implementers are identified by Id; onWindowFocusGain gets the focus flag.
     /// </summary>
     public interface UIComponent
    {
        string Id { get; }
        void updateUI(UIInfo uiInfo);
        void showUI(UIInfo uiInfo);
        void hideUI(UIInfo uiInfo);
        void onWindowFocusGain(bool focus);
    }

    public enum NotificationType
    {
        inGame, FB, inGameOnTable, none
    }
    public enum MB_POPUP_TYPE
    {
        millionare, billionare
    }
    public enum PopupType
    {
        PLAY_AFTER_SOME_TIME,
        PLAY_OTHER_GAMES,
        loading
    }

    public enum BTN_TO_SHOW
    {
        invite, remove,
        /// <summary>
        /// The uppercase names are aliases with the same values as the lowercase ones.
        /// </summary>
        INVITE = invite, REMOVE = remove
    }
    public enum GAME_TYPE
    {
        SPIN_AND_WIN, DOUBLE_OR_NOTHING, WATCH_VIDEOS, SIT_N_GO, SUITE_UP, IAP_OFFERS, CASH_GAME,
        /// <summary>
        /// Free_Wheel_Spin equals SPIN_AND_WIN and SNG equals SIT_N_GO, so parsing either name
        /// gives the same value.
        /// </summary>
        Free_Wheel_Spin = SPIN_AND_WIN, SNG = SIT_N_GO
    }

    public enum InGameNotificationMessageType
    {
        Holdem,
        SnG,
        SnGLessBuyIn,
        SnGFull,
        SnGStarted
    }
}

/*
 * Enumerates eight button click kinds, logout first at 0 and in_game_help last at 7.
 */
using com.zalrenix.dalretro.util;

namespace DalreTro.UI
{
    public enum BUTTON_CLICK_EVENT
    {
        logout, handle_rank, how_to_play, back, sound, vibrate, music, in_game_help
    }
}

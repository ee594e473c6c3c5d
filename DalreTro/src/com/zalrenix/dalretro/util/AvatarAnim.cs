/*
 * Lists four avatar states, IDLE as 0 through MANNEQUIN as 3.
 */
namespace com.zalrenix.dalretro.util
{
    public enum AvatarAnim
    {
        IDLE, DEALER, PLAYER, MANNEQUIN
    }
}

/*
 * Lists five listener kinds, ZONE through CONNECTION, numbered 0 to 4.
 */
namespace com.zalrenix.dalretro.server {
    public enum GCListener {
        ZONE, JOIN_ROOM, NOTIFY, CHAT, CONNECTION
    }
}

/*
 * Extends Message with one extra byte, the update type, and passes the remaining header fields and
 * the payload to the base constructor; the update type can be read and changed afterwards.
 */
using com.zalrenix.server.offline.meerkat;


using UnityEngine;
using com.zalrenix.server.offline;

namespace com.zalrenix.server.offline
{
public class NotifyMessage : Message {
    private byte updateType;

    public NotifyMessage(byte updateType, byte type, byte reserved,
			byte payLoadType, int payLoadSize, byte[] payLoad)
        : base(type, reserved, payLoadType, payLoadSize, payLoad) {
        this.updateType = updateType;
    }

    /**
     * @return the updateType
     */
    public virtual byte UpdateType {
        get {
            return updateType;
        }
        set {
            this.updateType = value;
        }
    }

}
}

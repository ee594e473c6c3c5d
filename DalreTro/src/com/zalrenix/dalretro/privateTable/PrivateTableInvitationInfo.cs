/*
 * Holds one shared, lazily created store of private-table invitation data: the current table's
 * settings, a list of received invitations keyed by notification ID, and two loose temporary
 * values. Callers reach it through Instance, add entries to fBInvitations directly, then look up a
 * room by notification ID or delete the entry.
 */
using System.Collections.Generic;
using System;
using com.zalrenix.dalretro.data;

namespace com.zalrenix.dalretro.privateTable
{
    public class PrivateTableInvitationInfo
    {
        public struct PrivateTableProperties
        {
            /// <summary>
            /// Both constructors must assign every field of the struct; this one takes the
            /// invitee's ID and name from the caller.
            /// </summary>
            public PrivateTableProperties(string roomName, string roomId, int maxUsers, Stake stakes, double sngAmount, string inviteeFbID, string inviteeName)
            {
                this.roomName = roomName;
                this.maxUsers = maxUsers;
                this.stakes = stakes;
                this.roomId = roomId;
                this.sngAmount = sngAmount;
                this.inviteeFbID = inviteeFbID;
                this.inviteeName = inviteeName;
            }

            /// <summary>
            /// Used when there is no invitee; the invitee fields become empty strings rather than
            /// null.
            /// </summary>
            public PrivateTableProperties(string roomName, string roomId, int maxUsers, Stake stakes, double sngAmount)
            {
                this.roomName = roomName;
                this.maxUsers = maxUsers;
                this.stakes = stakes;
                this.roomId = roomId;
                this.sngAmount = sngAmount;
                this.inviteeFbID = string.Empty;
                this.inviteeName = string.Empty;
            }

            public string roomName;
            public string roomId;
            public string inviteeFbID;
            public string inviteeName;
            public int maxUsers;
            public Stake stakes;
            public double sngAmount;
        }

        public struct FBPrivateTableInviteInfo
        {
            public FBPrivateTableInviteInfo(string notificationID, string roomID,
                string gameType, string inviteeName, string inviteeFBID, DateTime dateTime) {

                this.notificationID = notificationID;
                this.roomID = roomID;
                this.gameType = gameType;
                this.inviteeName = inviteeName;
                this.inviteeFBID = inviteeFBID;
                this.dateTime = dateTime;
            }

            public string notificationID;
            public string roomID;
            public string gameType;
            public string inviteeName;
            public string inviteeFBID;
            public DateTime dateTime;
        }

        /// <summary>
        /// Used only as the list's starting capacity; nothing here stops the list from growing past
        /// four entries.
        /// </summary>
        public const int FB_INVITE_NOTIFICATION_LIMIT = 4;
        private static PrivateTableInvitationInfo _Instance;

        public PrivateTableProperties privateTableProperties;
        public List<FBPrivateTableInviteInfo> fBInvitations = new List<FBPrivateTableInviteInfo>(FB_INVITE_NOTIFICATION_LIMIT);

        public string tempFCMRoomData;
        public int tempPVTroomStatus;

        public static PrivateTableInvitationInfo Instance
        {
            get
            {
                // The instance is created on first access and then reused by every later caller.
                if (_Instance == null) {
                    _Instance = new PrivateTableInvitationInfo();
                }

                return _Instance;
            }
        }

        public void DeleteFBInvitation(string notificationID)
        {
            // Only the first entry with a matching ID is removed, and an unknown ID changes
            // nothing.
            foreach (FBPrivateTableInviteInfo fBPrivateTableInfo in fBInvitations) {
                if (fBPrivateTableInfo.notificationID == notificationID) {
                    fBInvitations.Remove(fBPrivateTableInfo);
                    // The loop must stop right after Remove, because the next step of a foreach
                    // over a changed List throws InvalidOperationException.
                    break;
                }
            }
        }

        public string GetRoomID(string notificationID)
        {
            foreach (FBPrivateTableInviteInfo fBPrivateTableInfo in fBInvitations) {
                if (fBPrivateTableInfo.notificationID == notificationID) {
                    return fBPrivateTableInfo.roomID;
                }
            }

            // An empty string means no stored invitation has this notification ID.
            return string.Empty;
        }
    }
}

/*
 * Lets the user join a room chosen from the other-agency room list, and defines the small
 * list-item wrappers and delegate signatures the messaging pane uses. The join button inspects the
 * selected room's runtime type and sends chat rooms and incident rooms to separate join helpers.
 * Each helper opens the room's pane through the message manager, joins the Jabber room through the
 * CMM, then clears the pane's room status message. ListViewUser and ListViewGroup build their
 * display text from API profile objects through chained constructors.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using log4net;
using log4net.Core;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.gui;
using org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.client.common;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.ws;
using ChatRoom = org.fentetix.client.ws.ChatRoomAPI.ChatRoom;
using ChatRoomAPI = org.fentetix.client.ws.ChatRoomAPI;
using ProfileAPI = org.fentetix.client.ws.ProfileAPI;

namespace org.fentetix.client.messaging
{
    public partial class frmMessaging : frmWorkPane
    {
        #region No Auto Generated Code Begin

        /// <summary>
        /// Logger named after the declaring type, found by reflection at static initialisation.
        /// </summary>
        private static readonly ILog myLog =
            LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private void mybtnJoinOtherAgenRoom_Click(object sender, EventArgs e)
        {
            // SelectedRoom is untyped, so the kind of room is found by casting below; a null
            // selection or any other type matches neither branch and the click does nothing.
            object thisRoom = myrlcOtherAgenGeneralList.SelectedRoom;

            ChatRoom thisChatRoom = thisRoom as ChatRoom;
            IncidentRoomExtendedProfile thisIncidentRoom = thisRoom as IncidentRoomExtendedProfile;

            if (thisChatRoom != null)
            {
                JoinOtherAgenChatRoom(thisChatRoom);
            }
            else if (thisIncidentRoom != null)
            {
                JoinOtherAgenIncidentRoom(thisIncidentRoom);
            }
        }


        private void JoinOtherAgenChatRoom(ChatRoom chatRoom)
        {
            if (chatRoom != null)
            {
                // The pane is opened before the Jabber join, so the returned control is not needed
                // here.
                ChatRoomControl myChatRoomControl =
                    MessageManager.GetInstance().OpenChatRoomPane(chatRoom);
                CMCFManager.GetInstance().CMM.JabberJoinRoom(chatRoom.roomJid);
                // An empty, non-error message clears any earlier status text once the join has
                // been requested.
                InvokeUpdateRoomsMessage(string.Empty, false);
                myLog.Debug("Joined chat room " + chatRoom.roomName);
            }
        }


        private void JoinOtherAgenIncidentRoom(IncidentRoomExtendedProfile incidentRoomProfile)
        {
            if (incidentRoomProfile != null)
            {
                ChatRoomControl myIncidentRoomControl =
                    MessageManager.GetInstance().OpenIncidentRoomPane(incidentRoomProfile);
                // The incident room id is passed where the chat-room path passes roomJid, so it
                // serves as the Jabber room identifier.
                CMCFManager.GetInstance().CMM.JabberJoinRoom(incidentRoomProfile.IncidentRoom.incidentRoomId);
                InvokeUpdateRoomsMessage(string.Empty, false);
                // Logs the display id, not the incident room id used for the join.
                myLog.Debug("Joined incident room " + incidentRoomProfile.IncidentRoomDisplayID);
            }
        }


        private void myrlcOtherAgenGeneralList_Load(object sender, EventArgs e)
        {
        }
        #endregion No Auto Generated Code End

        #region List View Item Classes
        /// <summary>
        /// Wraps a user so a list control shows "last first  id" while the id stays readable
        /// through UserID.
        /// </summary>
        internal class ListViewUser
        {
            private readonly string myUserID;
            private readonly string myFirstName;
            private readonly string myLastName;
            private readonly string myStringOutput;

            /// <summary>
            /// Example: ("u7", "First", "Last") gives the display text "Last First  u7", with two
            /// spaces before the id; the text is built once and cached.
            /// </summary>
            public ListViewUser(string userID, string firstName, string lastName)
            {
                myUserID = userID;
                myFirstName = firstName;
                myLastName = lastName;
                StringBuilder sb = new StringBuilder();
                sb.Append(lastName);
                sb.Append(" ");
                sb.Append(firstName);
                sb.Append("  ");
                sb.Append(userID);
                myStringOutput = sb.ToString();
            }
            public ListViewUser(UserSearchProfile profile) :
                this(profile.userId, profile.firstName, profile.lastName) { }

            public ListViewUser(ChatRoomAPI.User user) :
                this(user.userId, user.firstName, user.lastName) { }

            public ListViewUser(ProfileAPI.User user) :
                this(user.userId, user.firstName, user.lastName) { }

            /// <summary>
            /// Chains to whichever constructor matches the type of profile.Profile.user.
            /// </summary>
            public ListViewUser(ContactProfile profile) :
                this(profile.Profile.user) { }

            public string UserID
            {
                get { return myUserID; }
            }

            public override string ToString()
            {
                return myStringOutput;
            }
        }


        /// <summary>
        /// Wraps a group or global group for list display; ToString returns only the group name.
        /// </summary>
        internal class ListViewGroup
        {
            private readonly string myGroupID;
            private readonly string myGroupName;
            private readonly string myAgencyID;

            /// <summary>
            /// Global groups use this overload, so they carry no agency id.
            /// </summary>
            public ListViewGroup(string groupID, string groupName)
            {
                myGroupID = groupID;
                myGroupName = groupName;
                myAgencyID = null;
            }
            public ListViewGroup(string groupID, string groupName, string agencyID)
            {
                myGroupID = groupID;
                myGroupName = groupName;
                myAgencyID = agencyID;
            }
            public ListViewGroup(ChatRoomAPI.Group group) :
                this(group.groupId, group.groupName, group.groupAgencyId) { }

            public ListViewGroup(Group group) :
                this(group.groupId, group.groupName, group.groupAgencyId) { }

            public ListViewGroup(GlobalGroup group) :
                this(group.globalGroupId, group.globalGroupName) { }

            public ListViewGroup(ChatRoomAPI.GlobalGroup group) :
                this(group.globalGroupId, group.globalGroupName) { }

            public string GroupID
            {
                get { return myGroupID; }
            }

            public string AgencyID
            {
                get {
                    // Reading AgencyID on a group built without an agency id, or with a null one,
                    // throws instead of returning null, so callers must know the group's origin
                    // first.
                    if (myAgencyID == null)
                    {
                        throw new NullReferenceException("Agency ID not valid for given ListViewGroup object.");
                    }
                    else
                    {
                        return myAgencyID; 
                    }
                }
            }

            public override string ToString()
            {
                return myGroupName;
            }
        }
        #endregion


        #region Delegates

        /// <summary>
        /// Delegate signatures for opening rooms and updating status text, each matching the
        /// parameters of the operation it names.
        /// </summary>
        delegate ChatRoomControl
            OpenMUChatRoomDelegate(JabberEntity roomEntity, ChatRoom room);


        delegate ChatRoomControl
            OpenMUIncidentRoomDelegate(JabberEntity roomEntity, IncidentRoomExtendedProfile room);


        delegate ChatRoomControl
            OpenOneToOneChatRoomDelegate(JabberEntity fromEntity);


        /// <summary>
        /// Status-text delegate: the message and an error flag.
        /// </summary>
        delegate void
            UpdateMessageDelegate(string message, bool error);


        /// <summary>
        /// Same as above, with tooltip text added.
        /// </summary>
        delegate void
            UpdateMessageWithTooltipDelegate(string message, string tooltipText, bool error);
        #endregion
    }
}

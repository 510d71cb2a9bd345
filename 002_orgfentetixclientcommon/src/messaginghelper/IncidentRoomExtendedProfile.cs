using org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.messaginghelper
{
    /// <summary>An incident's chat room with the names the messaging panes show for it.</summary>
    public class IncidentRoomExtendedProfile
    {
        #region Instance Variables
        private readonly IncidentRoom myIncidentRoom;
        private readonly string myIncidentRoomDisplayID;
        private readonly string myAssociatedIncidentName;
        #endregion

        #region Public Interface
        public IncidentRoomExtendedProfile(IncidentRoom incidentRoom, string incidentRoomDisplayID, string associatedIncidentName)
        {
            myIncidentRoom = incidentRoom;
            myIncidentRoomDisplayID = incidentRoomDisplayID;
            myAssociatedIncidentName = associatedIncidentName;
        }

        /// <summary>The room as the server gave it.</summary>
        public IncidentRoom IncidentRoom
        {
            get { return myIncidentRoom; }
        }

        /// <summary>The room's name as shown in room lists.</summary>
        public string IncidentRoomDisplayID
        {
            get { return myIncidentRoomDisplayID; }
        }

        /// <summary>The name of the incident the room belongs to.</summary>
        public string AssociatedIncidentName
        {
            get { return myAssociatedIncidentName; }
        }
        #endregion
    }
}

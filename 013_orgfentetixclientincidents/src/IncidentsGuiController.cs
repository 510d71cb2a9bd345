using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using log4net;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.ws.IncidentAPI;

using org.fentetix.client.incidents.workItems;
using org.fentetix.cmcf.cmm;
using C1.Win.C1Command;
using org.fentetix.cmcf;
using System.Drawing.Drawing2D;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.messaginghelper;

namespace org.fentetix.client.incidents
{
    //The following enumeration provides information about the state that the
    /// incident textbox is in regarding edit mode.  An incident can be changed
    /// either by a user manually editing the incident text in the textbox and
    /// saving it back to the IQ system, or by it being modified as the result of
    /// a system-defined message such as when the incident room participants join
    /// or leave the room or when the room expires.
    /// 
    /// For instance, it is not appropriate in order to have user-entered edits in
    /// the textbox to be replaced with a system-entered change in the same textbox.
    /// This enumeration provides a means for determing the current status of the
    /// textbox.
    public enum IncidentDisplayStatus
    {
        ReadOnly,
        Edit,
        Saving,
        Read,
        Summary,
        View
    }

    //This is merely a value type for holding some temporary rendering information
    //that is shooe-horned into the gmap as that process is being worked and
    //defined.
    public struct IncidentRenderHelper
    {
        public System.Drawing.Point Point;
        public bool IsMyIncident;
        public DateTime CreateDate;
    }

    /// This is an enumeration providing information about how to draw the
    /// current incident's region on the map.  In the map currently a gray area
    /// signifies the current region the incident is located in and a gray dashed
    /// outline around the perimeter signifies the region that was the incidents
    /// post-edit once a user saved an edited incident back to the IQ system
    /// again.
    public enum IncidentSelectionType
    {
        Regular,
        Dashed
    }
    /// Enumeration providing hints about the "join status" of a user's connection
    /// to a particular incident.  This is checked within the GetJoinStatus function
    /// where the state of the GUI is checked in order to determine if a user is able
    /// to perform subsequent actions, such as saving, etc, on an incident.
    public enum JoinStatus
    {
        Unknown,
        NotJoined,
        Join,
        Joined,
        Leave,
        None,
        Connectionlost
    }
    /// <summary>
    /// Enumeration providing hints as to what the current state of the mini map
    /// information for an incident currently is.  Since mini map information is
    /// retrieved across the network this is used to keep track of its status
    /// in order to optimize network traffic in addebtion to providing run-time
    /// diagnostic information.
    /// </summary>
    public enum MiniMapRetrievalStatus
    {
        Unknown,
        Requested,
        Received,
        NotSet,
        Error
    }
    /// <summary>
    /// Enumeration providing hints as to what the current state of the Lane
    /// information for an incident currently is.  Since Lane information is
    /// retrieved across the network this is used to keep track of its status
    /// in order to optimize network traffic in addebtion to providing run-time
    /// diagnostic information.
    /// </summary>
    public enum LanesRetrievalStatus
    {
        Unknown,
        Requested,
        Received,
        NotSet,
        Error
    }
}

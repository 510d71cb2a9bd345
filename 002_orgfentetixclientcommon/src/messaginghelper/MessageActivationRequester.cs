using System.Windows.Forms;
using org.fentetix.client.ws.ChatRoomAPI;

namespace org.fentetix.client.messaginghelper
{
    public delegate void OneToOneMessagingActivationRequestedDelegate(string userID);
    public delegate void ChatRoomActivationRequestedDelegate(ChatRoom chatRoom);
    public delegate void IncidentRoomActivationRequestedDelegate(IncidentRoomExtendedProfile incidentRoomProfile);
    public delegate void IncidentRoomCloseRequestedDelegate(string incidentRoomID);

    /// <summary>
    /// Lets any part ask for a messaging pane (one-to-one, chat room, incident room) without
    /// knowing the messaging part; the messaging part subscribes to the requests.
    /// </summary>
    public static class MessageActivationRequester
    {
        #region Instance Variables
        private static Form myForm = null;
        #endregion

        #region Public Interface
        public static event OneToOneMessagingActivationRequestedDelegate OneToOneMessagingActivationRequested;
        public static event ChatRoomActivationRequestedDelegate ChatRoomActivationRequested;
        public static event IncidentRoomActivationRequestedDelegate IncidentRoomActivationRequested;
        public static event IncidentRoomCloseRequestedDelegate IncidentRoomCloseRequested;

        /// <summary>The main form: requests reach the subscribers on its thread.</summary>
        public static Form Form
        {
            set { myForm = value; }
        }

        /// <summary>Asks for the one-to-one messaging pane with the user.</summary>
        public static void RequestActivation(string userId)
        {
            OneToOneMessagingActivationRequestedDelegate handlers = OneToOneMessagingActivationRequested;
            if (handlers == null)
            {
                return;
            }
            Form form = myForm;
            if (form != null && !form.IsDisposed && form.IsHandleCreated && form.InvokeRequired)
            {
                form.BeginInvoke(handlers, userId);
            }
            else
            {
                handlers(userId);
            }
        }

        /// <summary>Asks for the chat pane of an incident's room.</summary>
        public static void RequestActivation(IncidentRoomExtendedProfile incidentRoomProfile)
        {
            IncidentRoomActivationRequestedDelegate handlers = IncidentRoomActivationRequested;
            if (handlers == null)
            {
                return;
            }
            Form form = myForm;
            if (form != null && !form.IsDisposed && form.IsHandleCreated && form.InvokeRequired)
            {
                form.BeginInvoke(handlers, incidentRoomProfile);
            }
            else
            {
                handlers(incidentRoomProfile);
            }
        }
        #endregion
    }
}

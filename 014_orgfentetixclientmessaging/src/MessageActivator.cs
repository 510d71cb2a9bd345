/*
 * Routes activation requests, raised as static events on MessageActivationRequester, to the
 * MessageManager singleton, which opens one-to-one, chat room or incident room panes or closes an
 * incident room. Constructing an instance subscribes its handlers, and each handler only forwards
 * its single argument unchanged.
 */
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws.ChatRoomAPI;

namespace org.fentetix.client.messaging
{
    public class MessageActivator
    {
        /// <summary>
        /// Each construction adds another full set of subscriptions, so two instances would send
        /// every request to MessageManager twice.
        /// </summary>
        public MessageActivator()
        {
            registerActivationRequester();
        }
        
        /// <summary>
        /// The static events keep references to this instance, which keeps it alive, and no code
        /// here removes these handlers.
        /// </summary>
        private void registerActivationRequester()
        {
            MessageActivationRequester.OneToOneMessagingActivationRequested +=
                new OneToOneMessagingActivationRequestedDelegate(requester_OneToOneMessagingActivationRequested);

            MessageActivationRequester.ChatRoomActivationRequested +=
                new ChatRoomActivationRequestedDelegate(MessageActivationRequester_ChatRoomActivationRequested);

            MessageActivationRequester.IncidentRoomActivationRequested +=
                new IncidentRoomActivationRequestedDelegate(MessageActivationRequester_IncidentRoomActivationRequested);

            MessageActivationRequester.IncidentRoomCloseRequested +=
                new IncidentRoomCloseRequestedDelegate(MessageActivationRequester_IncidentRoomCloseRequested);
        }

        private void requester_OneToOneMessagingActivationRequested(string userID)
        {
            MessageManager.GetInstance().OpenOneToOneMessagingPane(userID);
        }

        private void MessageActivationRequester_ChatRoomActivationRequested(ChatRoom chatRoom)
        {
            MessageManager.GetInstance().OpenChatRoomPane(chatRoom);
        }

        private void MessageActivationRequester_IncidentRoomActivationRequested(IncidentRoomExtendedProfile incidentRoomProfile)
        {
            MessageManager.GetInstance().OpenIncidentRoomPane(incidentRoomProfile);
        }

        /// <summary>
        /// Closing uses only the room's ID, while opening passes the full profile.
        /// </summary>
        private void MessageActivationRequester_IncidentRoomCloseRequested(string incidentRoomID)
        {
            MessageManager.GetInstance().CloseIncidentRoom(incidentRoomID);
        }
    }
}

// Built only while the messaging part (014, which declares ChatRoomType in Messages.cs) is not in
// the build: the chat room types WICreateIncidentRoom names. Once 014 is built this file is left out.
namespace org.fentetix.client.messaging
{
	public enum ChatRoomType { Public = 0, Private = 1, DeletingPublic = 2, DeletingPrivate = 2, Incident = 3, DeletingIncident = 4, PrivateIncident = 5, INCIDENT = 6 };
}

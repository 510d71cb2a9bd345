/*
 * Asks the incident web service to create a chat room for an incident, then wraps the outcome in
 * an IncidentRoomsProfile. The profile holds a single IncidentRoom built on the client: its id is
 * the server's room id, completed to a conference address when needed, its owner is the current
 * user, its activation time is the current UTC time and its type is INCIDENT. On a SoapException
 * the fault is logged and handed to RetryWorkItem as an IncidentException, and null is returned.
 */
using System;
using System.Reflection;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.messaging;
using ClientWS = org.fentetix.client.ws.IncidentAPI;
using log4net;

namespace org.fentetix.client.incidents.workItems
{
	/// <summary>
	/// WICreateIncidentRoom generates a room that is consistent with that of the jabber channel specifications.
	/// </summary>
	internal class WICreateIncidentRoom : NetworkWorkItem
	{
		#region Fields (4) 

		CMMController myCmm;
		string myIncidentId; 
		string myRoomName;
		private static readonly ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Fields 

		#region Constructors (1) 

		public WICreateIncidentRoom(string incidentId, string roomName, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval )
		{
			myIncidentId = incidentId;
			myRoomName = roomName;
			myCmm = cmm;
		}

		#endregion Constructors 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return CreateIncidentRoom();
		} // End of method 


		// Private Methods (1) 

		private Object CreateIncidentRoom()
		{
			// Create the server object and query the server using an Web service
			try
			{
				ClientWS.IncidentAPIService myClientWS = new ClientWS.IncidentAPIService();
				org.fentetix.cmcf.Util.FixUpWebSvc(myClientWS);
				string roomId = myClientWS.createIncidentRoom(myIncidentId, myRoomName,  myCmm.SecurityToken);
				ClientWS.IncidentRoom room = new ClientWS.IncidentRoom();
				room.incidentRoomName = myRoomName;
				if( roomId.Contains("@conference.") == true )
				{
					room.incidentRoomId = roomId;
				}
				else
				{
					room.incidentRoomId = roomId + "@conference." + myCmm.JabberServerName;
				}
				room.roomOwnerId = myCmm.Username;
				room.roomActivationTime = System.DateTime.UtcNow;
				room.roomType = ChatRoomType.INCIDENT.ToString();

				ClientWS.IncidentRoom[] incidentRooms = new ClientWS.IncidentRoom[]{room};

				IncidentRoomsProfile profile =  new IncidentRoomsProfile(myIncidentId, incidentRooms, string.Empty);
				return profile;
			} // End of try 
			catch (System.Web.Services.Protocols.SoapException e)
			{
				if (e.Code.IsEmpty == false)
				{
					string str = e.Code.Name;
				}
				myLog.Error( e.Message, e );
				// The fault detail's inner text is preferred over e.Message for both the exception
				// and the retry reason; e.Message is used only when Detail is null.
				IncidentException ie = new IncidentException( myIncidentId, e.Detail != null ? e.Detail.InnerText : e.Message );
				RetryWorkItem( ie, e.Detail != null ? e.Detail.InnerText : e.Message );
				return null;
			} // End of catch
		} // End of method CreateIncidentRoom
		
		#endregion Methods 
	}
}

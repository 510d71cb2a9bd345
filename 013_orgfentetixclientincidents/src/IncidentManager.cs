using System;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using log4net;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.common;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.incidents.workItems;
using org.fentetix.client.ws.IncidentAPI;
using IncidentWS = org.fentetix.client.ws.IncidentWebServiceAPI;

namespace org.fentetix.client.incidents
{
	/// <summary>
	/// The incidents of the signed-in user's session: the active incidents, the joined ones with
	/// their profiles, participants, rooms and logs, and the incident types. Every server call is
	/// an incident work item on the CMCF queue; the results come back as this manager's events
	/// (a Control's handlers run on its UI thread). The server's pub-sub incident messages refresh
	/// what they name.
	/// </summary>
	public class IncidentManager
	{
		#region Delegates and events

		public delegate void IncidentsRefreshedEventHandler(object sender, EventArgs e);
		public delegate void SingleIncidentRefreshedEventHandler(object sender, IncidentProfileEventArgs e);
		public delegate void IncidentLogRefreshedEventHandler(object sender, WorkItemEventArgs e);
		public delegate void IncidentParticipantsRefreshedEventHandler(object sender, IncidentParticipantsEventArgs e);
		public delegate void IncidentRoomsRefreshedEventHandler(object sender, IncidentRoomsEventArgs e);
		public delegate void GetIncidentSubmittedEventHandler(object sender, IncidentProfileEventArgs e);
		public delegate void GetParticipantsSubmittedEventHandler(object sender, IncidentProfileEventArgs e);
		public delegate void GetRoomsSubmittedEventHandler(object sender, IncidentProfileEventArgs e);
		public delegate void JoinIncidentCompletedEventHandler(object sender, IncidentProfileEventArgs e);
		public delegate void JoinIncidentFailedEventHandler(object sender, IncidentProfileEventArgs e);
		public delegate void LeaveIncidentCompletedEventHandler(object sender, IncidentProfileEventArgs e);
		public delegate void LeaveIncidentFailedEventHandler(object sender, IncidentProfileEventArgs e);
		public delegate void ModifyIncidentCompletedEventHandler(object sender, IncidentProfileEventArgs e);
		public delegate void ModifyIncidentFailedEventHandler(object sender, IncidentProfileEventArgs e);
		public delegate void RemoveIncidentFailedEventHandler(object sender, IncidentProfileEventArgs e, IncidentException iex);
		public delegate void RemoveIncidentRoomFailedEventHandler(object sender, IncidentRoomsEventArgs e);
		public delegate void PubSubIncidentMgrMessageEventHandler(object sender, string incidentId, PubSubMessageTypes messageType);

		/// <summary>The active incidents (Incidents) were reloaded or one of them changed.</summary>
		public event IncidentsRefreshedEventHandler IncidentsRefreshed;
		/// <summary>An incident's profile came in.</summary>
		public event SingleIncidentRefreshedEventHandler SingleIncidentRefreshed;
		/// <summary>An incident's log came in: the work item's result is an IncidentLogProfile.</summary>
		public event IncidentLogRefreshedEventHandler IncidentLogRefreshed;
		public event IncidentParticipantsRefreshedEventHandler IncidentParticipantsRefreshed;
		public event IncidentRoomsRefreshedEventHandler IncidentRoomsRefreshed;
		/// <summary>An incident's profile was asked for.</summary>
		public event GetIncidentSubmittedEventHandler GetIncidentSubmitted;
		/// <summary>An incident's participants were asked for.</summary>
		public event GetParticipantsSubmittedEventHandler GetParticipantsSubmitted;
		/// <summary>An incident's rooms were asked for.</summary>
		public event GetRoomsSubmittedEventHandler GetRoomsSubmitted;
		public event JoinIncidentCompletedEventHandler JoinIncidentCompleted;
		public event JoinIncidentFailedEventHandler JoinIncidentFailed;
		public event LeaveIncidentCompletedEventHandler LeaveIncidentCompleted;
		public event LeaveIncidentFailedEventHandler LeaveIncidentFailed;
		public event ModifyIncidentCompletedEventHandler ModifyIncidentCompleted;
		public event ModifyIncidentFailedEventHandler ModifyIncidentFailed;
		/// <summary>The server refused to remove an incident; the IncidentException says why.</summary>
		public event RemoveIncidentFailedEventHandler RemoveIncidentFailed;
		/// <summary>The server refused to remove a room; the profile's Message says why.</summary>
		public event RemoveIncidentRoomFailedEventHandler RemoveIncidentRoomFailed;
		/// <summary>A pub-sub message named an incident as new, changed or removed.</summary>
		public event PubSubIncidentMgrMessageEventHandler OnPubSubIncidentMgrMessage;

		#endregion Delegates and events

		#region Fields

		private const uint PRIORITY_ACTION = 5;
		private const uint PRIORITY_REFRESH = 3;
		private const uint REFRESH_INTERVAL = 60;

		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private static readonly object myInstanceLock = new object();
		private static IncidentManager myInstance;

		private readonly object myLock = new object();
		private CMMController myCmm;
		private string myActiveIncidentId = string.Empty;
		/// <summary>Incident id → IncidentAPI.Incident, the active incidents.</summary>
		private Hashtable myIncidents = new Hashtable();
		/// <summary>Incident id → IncidentProfile, the last profile of every incident asked for.</summary>
		private Hashtable myProfiles = new Hashtable();
		/// <summary>Ids of the joined incidents.</summary>
		private ArrayList myJoinedIncidentIds = new ArrayList();
		/// <summary>Incident id → IncidentRoomsProfile, the last rooms of every incident asked for.</summary>
		private Hashtable myRooms = new Hashtable();
		private IncidentType[] myIncidentTypes;

		#endregion Fields

		#region Constructor and instance

		private IncidentManager()
		{
			myCmm = CMCFManager.GetInstance().CMM;
			myCmm.OnJabberPubSubMessage += new CMMController.JabberPubSubMessageEventHandler(myCmm_OnJabberPubSubMessage);

			Queue(new WIGetActiveIncidents(myCmm, PRIORITY_REFRESH, true, REFRESH_INTERVAL), null,
				wiGetActiveIncidents_OnWorkItemComplete, wi_OnWorkItemFailed);
			Queue(new WIGetJoinedIncidents(myCmm, PRIORITY_REFRESH, true, REFRESH_INTERVAL), null,
				wiGetJoinedIncidents_OnWorkItemComplete, wi_OnWorkItemFailed);

			Queue(new WIGetAllIncidentTypes(string.Empty, myCmm, PRIORITY_REFRESH, 3, 5), null,
				wiGetAllIncidentTypes_OnWorkItemComplete, wi_OnWorkItemFailed);

			// The joined incidents and the active one are refreshed every minute as well, in case a pub-sub message was missed.
			Queue(new WIRefreshJoinedIncidentsInfo(null, myCmm, PRIORITY_REFRESH, true, REFRESH_INTERVAL), null, null, wi_OnWorkItemFailed);
			Queue(new WIRefreshActiveIncidentInfo(null, myCmm, PRIORITY_REFRESH, true, REFRESH_INTERVAL), null, null, wi_OnWorkItemFailed);
		}

		/// <summary>The manager of the signed-in user's incidents; the first call loads them.</summary>
		public static IncidentManager GetInstance()
		{
			lock (myInstanceLock)
			{
				if (myInstance == null)
				{
					myInstance = new IncidentManager();
				}
				return myInstance;
			}
		}

		#endregion Constructor and instance

		#region Properties

		/// <summary>Gets or sets the id of the incident the user works on; empty for none.</summary>
		public string ActiveIncidentId
		{
			get { return myActiveIncidentId; }
			set { myActiveIncidentId = value ?? string.Empty; }
		}

		/// <summary>Gets a copy of the active incidents: incident id → IncidentAPI.Incident.</summary>
		public Hashtable Incidents
		{
			get
			{
				lock (myLock)
				{
					return (Hashtable)myIncidents.Clone();
				}
			}
		}

		#endregion Properties

		#region Incidents

		/// <summary>Reloads the active incidents now; IncidentsRefreshed follows.</summary>
		public void RefreshIncidents()
		{
			Queue(new WIGetActiveIncidents(myCmm, PRIORITY_ACTION, false, 0), null,
				wiGetActiveIncidents_OnWorkItemComplete, wi_OnWorkItemFailed);
		}

		/// <summary>
		/// Asks for an incident's profile, participants, rooms and log (the *Submitted events, then
		/// SingleIncidentRefreshed, IncidentParticipantsRefreshed, IncidentRoomsRefreshed and IncidentLogRefreshed).
		/// </summary>
		public void RefreshSingleIncidentInfo(string incidentId)
		{
			IncidentProfileEventArgs args = new IncidentProfileEventArgs(ProfileOf(incidentId));

			ControlEventInvoker.Fire(GetIncidentSubmitted, this, args);
			Queue(new WIGetSingleIncident(incidentId, myCmm, PRIORITY_REFRESH, 1, 2), null,
				wiGetSingleIncident_OnWorkItemComplete, wi_OnWorkItemFailed);

			ControlEventInvoker.Fire(GetParticipantsSubmitted, this, args);
			Queue(new WIGetIncidentParticipants(incidentId, myCmm, PRIORITY_REFRESH, 1, 2), null,
				wiGetIncidentParticipants_OnWorkItemComplete, wi_OnWorkItemFailed);

			RefreshIncidentRooms(incidentId);

			Queue(new WIIncidentLogReader(incidentId, myCmm, PRIORITY_REFRESH, 1, 2), null,
				wiIncidentLogReader_OnWorkItemComplete, wi_OnWorkItemFailed);
		}

		/// <summary>Keeps a changed incident among the active ones, or drops a closed one; IncidentsRefreshed follows.</summary>
		public void SetIncident(Incident incident)
		{
			lock (myLock)
			{
				if (incident.status == "closed")
				{
					myIncidents.Remove(incident.incidentId);
					myJoinedIncidentIds.Remove(incident.incidentId);
				}
				else
				{
					myIncidents[incident.incidentId] = incident;
				}
			}
			ControlEventInvoker.Fire(IncidentsRefreshed, this, EventArgs.Empty);
		}

		/// <summary>Moves an active incident to a new place until it is saved; IncidentsRefreshed follows.</summary>
		public void UpdateIncidentLocation(string incidentId, string latitude, string longitude)
		{
			lock (myLock)
			{
				Incident incident = myIncidents[incidentId] as Incident;
				if (incident == null)
				{
					return;
				}
				incident.latitude = latitude;
				incident.longitude = longitude;
			}
			ControlEventInvoker.Fire(IncidentsRefreshed, this, EventArgs.Empty);
		}

		/// <summary>The active incident nearest to the point, if one lies within limit degrees; else null.</summary>
		public Incident FindClosestIncident(double latitude, double longitude, double limit)
		{
			Incident closest = null;
			double closestDistance = limit;
			foreach (Incident incident in Incidents.Values)
			{
				double incidentLatitude, incidentLongitude;
				if (!double.TryParse(incident.latitude, out incidentLatitude) || !double.TryParse(incident.longitude, out incidentLongitude))
				{
					continue;
				}
				double distance = Math.Sqrt(Math.Pow(incidentLatitude - latitude, 2) + Math.Pow(incidentLongitude - longitude, 2));
				if (distance <= closestDistance)
				{
					closest = incident;
					closestDistance = distance;
				}
			}
			return closest;
		}

		/// <summary>
		/// The active incidents that pass the filter: of any of its Type ids (types or sub-types), of
		/// any of its Status values, and with Mine "true" those the user originated or joined. A
		/// criterion with no values lets every incident pass.
		/// </summary>
		internal Incident[] FilterIncidents(IncidentsFilter filter)
		{
			string[] types = filter.GetFilter(FilterCriteria.Type);
			string[] statuses = filter.GetFilter(FilterCriteria.Status);
			string[] mine = filter.GetFilter(FilterCriteria.Mine);
			ArrayList result = new ArrayList();
			foreach (Incident incident in Incidents.Values)
			{
				if (types.Length > 0 && (incident.incidentTypes == null || Array.Find(incident.incidentTypes, t => Array.IndexOf(types, t) >= 0) == null))
				{
					continue;
				}
				if (statuses.Length > 0 && Array.IndexOf(statuses, incident.status) < 0)
				{
					continue;
				}
				if (Array.IndexOf(mine, "true") >= 0 && incident.ownerId != myCmm.Username && !IsJoinedIncident(incident.incidentId))
				{
					continue;
				}
				result.Add(incident);
			}
			return (Incident[])result.ToArray(typeof(Incident));
		}

		/// <summary>Modifies an incident (types: ids of its types and sub-types); ModifyIncidentCompleted or ModifyIncidentFailed follows.</summary>
		public void ModifyIncident(string incidentId, IncidentForm incidentForm, string[] incidentTypes)
		{
			Queue(new WIModifyIncident(incidentId, incidentForm, incidentTypes, myCmm, PRIORITY_ACTION, 0, 1), incidentId,
				wiModifyIncident_OnWorkItemComplete, wiModifyIncident_OnWorkItemFailed);
		}

		/// <summary>Removes an incident; IncidentsRefreshed, or RemoveIncidentFailed with the server's reason, follows.</summary>
		public void RemoveIncident(string incidentId)
		{
			Queue(new WIRemoveIncident(incidentId, myCmm, PRIORITY_ACTION, 0, 1), incidentId,
				wiRemoveIncident_OnWorkItemComplete, wiRemoveIncident_OnWorkItemFailed);
		}

		/// <summary>The incident types with their sub-types, as the server gave them; null until they are in.</summary>
		public IncidentType[] GetIncidentTypesFromXML()
		{
			return myIncidentTypes;
		}

		/// <summary>
		/// Breaks a text into lines at spaces so that each fits the width of the grid's column.
		/// </summary>
		public string WrapGridText(string text, int column, C1FlexGrid grid)
		{
			if (string.IsNullOrEmpty(text) || column >= grid.Cols.Count)
			{
				return text;
			}
			int width = grid.Cols[column].WidthDisplay;
			StringBuilder wrapped = new StringBuilder();
			string line = string.Empty;
			foreach (string word in text.Split(' '))
			{
				string longer = line.Length == 0 ? word : line + " " + word;
				if (line.Length > 0 && TextRenderer.MeasureText(longer, grid.Font).Width > width)
				{
					wrapped.Append(line).Append(Environment.NewLine);
					line = word;
				}
				else
				{
					line = longer;
				}
			}
			return wrapped.Append(line).ToString();
		}

		#endregion Incidents

		#region Joined incidents

		/// <summary>Whether the user has joined the incident.</summary>
		public bool IsJoinedIncident(string incidentId)
		{
			lock (myLock)
			{
				return myJoinedIncidentIds.Contains(incidentId);
			}
		}

		/// <summary>The profiles of the joined incidents (the last ones asked for).</summary>
		public IncidentProfile[] GetJoinedIncidents()
		{
			lock (myLock)
			{
				IncidentProfile[] result = new IncidentProfile[myJoinedIncidentIds.Count];
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = ProfileOf((string)myJoinedIncidentIds[i]);
				}
				return result;
			}
		}

		/// <summary>Joins an incident and its main room; JoinIncidentCompleted or JoinIncidentFailed follows.</summary>
		public void JoinIncident(IncidentProfile incidentProfile)
		{
			lock (myLock)
			{
				myProfiles[incidentProfile.incident.incidentId] = incidentProfile;
			}
			Queue(new WIJoinIncident(incidentProfile.incident.incidentId, myCmm, PRIORITY_ACTION, 0, 1), incidentProfile.incident.incidentId,
				wiJoinIncident_OnWorkItemComplete, wiJoinIncident_OnWorkItemFailed);
		}

		/// <summary>Leaves an incident; LeaveIncidentCompleted or LeaveIncidentFailed follows.</summary>
		public void LeaveIncident(string incidentId)
		{
			Queue(new WILeaveIncident(incidentId, myCmm, PRIORITY_ACTION, 0, 1), incidentId,
				wiLeaveIncident_OnWorkItemComplete, wiLeaveIncident_OnWorkItemFailed);
		}

		#endregion Joined incidents

		#region Incident rooms

		/// <summary>The incident's rooms as last asked for; null if never.</summary>
		public IncidentRoomsProfile GetSingleJoinedIncidentRoomsProfile(string incidentId)
		{
			lock (myLock)
			{
				return myRooms[incidentId] as IncidentRoomsProfile;
			}
		}

		/// <summary>Adds a room to the incident; IncidentRoomsRefreshed follows.</summary>
		public void CreateIncidentRoom(string incidentId, string roomName)
		{
			Queue(new WICreateIncidentRoom(incidentId, roomName, myCmm, PRIORITY_ACTION, 0, 1), incidentId,
				wiIncidentRoomChange_OnWorkItemDone, wiIncidentRoomChange_OnWorkItemDone);
		}

		/// <summary>Adds a room to the incident; the server keeps no private incident rooms, so it is the same as CreateIncidentRoom.</summary>
		public void CreatePrivateIncidentRoom(string incidentId, string roomName)
		{
			CreateIncidentRoom(incidentId, roomName);
		}

		/// <summary>Removes an incident's room; IncidentRoomsRefreshed, or RemoveIncidentRoomFailed with the server's reason, follows.</summary>
		public void RemoveIncidentRoom(string incidentId, string incidentRoomId, string incidentRoomName, string roomType)
		{
			Queue(new WIRemoveIncidentRoom(incidentId, incidentRoomId, incidentRoomName, roomType, myCmm, PRIORITY_ACTION, 0, 1), incidentId,
				wiIncidentRoomChange_OnWorkItemDone, wiRemoveIncidentRoom_OnWorkItemFailed);
		}

		/// <summary>Asks the messaging part for the chat pane of an incident's room.</summary>
		public void OpenIncidentRoomPane(IncidentRoom incidentRoom, Incident incident)
		{
			MessageActivationRequester.RequestActivation(new IncidentRoomExtendedProfile(incidentRoom, incidentRoom.incidentRoomName, incident.incidentName));
		}

		private void RefreshIncidentRooms(string incidentId)
		{
			ControlEventInvoker.Fire(GetRoomsSubmitted, this, new IncidentProfileEventArgs(ProfileOf(incidentId)));
			Queue(new WIGetIncidentRooms(incidentId, myCmm, PRIORITY_REFRESH, 1, 2), null,
				wiGetIncidentRooms_OnWorkItemComplete, wi_OnWorkItemFailed);
		}

		#endregion Incident rooms

		#region Work item events

		private void wiGetActiveIncidents_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			IncidentWS.incident[] incidents = e.Result as IncidentWS.incident[];
			if (incidents == null)
			{
				return;
			}
			Hashtable refreshed = new Hashtable();
			foreach (IncidentWS.incident i in incidents)
			{
				Incident incident = new Incident();
				incident.incidentId = i.incidentId;
				incident.incidentName = i.incidentName;
				incident.incidentDisplayId = i.incidentDisplayId;
				incident.incidentStateId = i.incidentStateId;
				incident.defaultRoomId = i.defaultRoomId;
				incident.ownerId = i.ownerId;
				incident.incidentLocationId = i.incidentLocationId;
				incident.status = i.status;
				incident.latitude = i.latitude;
				incident.longitude = i.longitude;
				incident.incidentActivationTime = i.incidentActivationTime;
				incident.incidentTypes = i.incidentTypes;
				refreshed[incident.incidentId] = incident;
			}
			lock (myLock)
			{
				myIncidents = refreshed;
			}
			ControlEventInvoker.Fire(IncidentsRefreshed, this, EventArgs.Empty);
		}

		private void wiGetJoinedIncidents_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			Incident[] joined = e.Result as Incident[];
			if (joined == null)
			{
				return;
			}
			lock (myLock)
			{
				myJoinedIncidentIds.Clear();
				foreach (Incident incident in joined)
				{
					myJoinedIncidentIds.Add(incident.incidentId);
				}
			}
		}

		private void wiGetAllIncidentTypes_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			IncidentTypesProfile profile = e.Result as IncidentTypesProfile;
			if (profile != null)
			{
				myIncidentTypes = profile.incidentTypesArray;
			}
		}

		private void wiGetSingleIncident_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			IncidentProfile profile = e.Result as IncidentProfile;
			if (profile == null)
			{
				return;
			}
			lock (myLock)
			{
				myProfiles[profile.incident.incidentId] = profile;
			}
			ControlEventInvoker.Fire(SingleIncidentRefreshed, this, new IncidentProfileEventArgs(profile));
			SetIncident(profile.incident);
		}

		private void wiGetIncidentParticipants_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			IncidentParticipantsProfile profile = e.Result as IncidentParticipantsProfile;
			if (profile != null)
			{
				ControlEventInvoker.Fire(IncidentParticipantsRefreshed, this, new IncidentParticipantsEventArgs(profile));
			}
		}

		private void wiGetIncidentRooms_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			IncidentRoomsProfile profile = e.Result as IncidentRoomsProfile;
			if (profile == null)
			{
				return;
			}
			lock (myLock)
			{
				myRooms[profile.RequesterIncidentId] = profile;
			}
			ControlEventInvoker.Fire(IncidentRoomsRefreshed, this, new IncidentRoomsEventArgs(profile));
		}

		private void wiIncidentLogReader_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			ControlEventInvoker.Fire(IncidentLogRefreshed, this, e);
		}

		private void wiJoinIncident_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			string incidentId = (string)e.Result;
			IncidentProfile profile = ProfileOf(incidentId);
			lock (myLock)
			{
				if (!myJoinedIncidentIds.Contains(incidentId))
				{
					myJoinedIncidentIds.Add(incidentId);
				}
			}
			JoinMainRoom(profile.incident.defaultRoomId);
			ControlEventInvoker.Fire(JoinIncidentCompleted, this, new IncidentProfileEventArgs(profile));
			RefreshSingleIncidentInfo(incidentId);
		}

		private void wiJoinIncident_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Joining an incident failed: " + e.ErrorDescr, e.Exception);
			ControlEventInvoker.Fire(JoinIncidentFailed, this, new IncidentProfileEventArgs(ProfileOf(((WorkItem)sender).Key)));
		}

		private void wiLeaveIncident_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			string incidentId = (string)e.Result;
			lock (myLock)
			{
				myJoinedIncidentIds.Remove(incidentId);
			}
			ControlEventInvoker.Fire(LeaveIncidentCompleted, this, new IncidentProfileEventArgs(ProfileOf(incidentId)));
			RefreshSingleIncidentInfo(incidentId);
		}

		private void wiLeaveIncident_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Leaving an incident failed: " + e.ErrorDescr, e.Exception);
			ControlEventInvoker.Fire(LeaveIncidentFailed, this, new IncidentProfileEventArgs(ProfileOf(((WorkItem)sender).Key)));
		}

		private void wiModifyIncident_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			string incidentId = (string)e.Result;
			ControlEventInvoker.Fire(ModifyIncidentCompleted, this, new IncidentProfileEventArgs(ProfileOf(incidentId)));
			RefreshSingleIncidentInfo(incidentId);
		}

		private void wiModifyIncident_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Modifying an incident failed: " + e.ErrorDescr, e.Exception);
			ControlEventInvoker.Fire(ModifyIncidentFailed, this, new IncidentProfileEventArgs(ProfileOf(((WorkItem)sender).Key)));
		}

		private void wiRemoveIncident_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			string incidentId = ((WorkItem)sender).Key;
			lock (myLock)
			{
				myIncidents.Remove(incidentId);
				myJoinedIncidentIds.Remove(incidentId);
			}
			ControlEventInvoker.Fire(IncidentsRefreshed, this, EventArgs.Empty);
		}

		private void wiRemoveIncident_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error("Removing an incident failed: " + e.ErrorDescr, e.Exception);
			ControlEventInvoker.Fire(RemoveIncidentFailed, this, new IncidentProfileEventArgs(ProfileOf(((WorkItem)sender).Key)), e.Exception as IncidentException);
		}

		private void wiIncidentRoomChange_OnWorkItemDone(object sender, WorkItemEventArgs e)
		{
			if (e.Exception != null)
			{
				myLog.Error("Changing an incident's rooms failed: " + e.ErrorDescr, e.Exception);
			}
			RefreshIncidentRooms(((WorkItem)sender).Key);
		}

		private void wiRemoveIncidentRoom_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			string incidentId = ((WorkItem)sender).Key;
			IncidentException iex = e.Exception as IncidentException;
			IncidentRoomsProfile rooms = GetSingleJoinedIncidentRoomsProfile(incidentId);
			IncidentRoomsProfile profile = new IncidentRoomsProfile(incidentId, rooms != null ? rooms.IncidentRoomsArray : null,
				iex != null ? iex.ErrorMessage : e.ErrorDescr);
			ControlEventInvoker.Fire(RemoveIncidentRoomFailed, this, new IncidentRoomsEventArgs(profile));
		}

		private void wi_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			myLog.Error(sender.GetType().Name + " failed: " + e.ErrorDescr, e.Exception);
		}

		#endregion Work item events

		#region Pub-sub

		private void myCmm_OnJabberPubSubMessage(object sender, JabberPubSubMessageEventArgs e)
		{
			try
			{
				PubSubMessageTypes messageType = PubSubMsgParser.GetMessageType(e.MessageXml);
				foreach (string incidentId in PubSubMsgParser.GetAffectedIncidentIDs(e.MessageXml, messageType))
				{
					ControlEventInvoker.Fire(OnPubSubIncidentMgrMessage, this, incidentId, messageType);
					if (messageType == PubSubMessageTypes.UpdateMod)
					{
						RefreshSingleIncidentInfo(incidentId);
					}
				}
				if (messageType == PubSubMessageTypes.NewMod || messageType == PubSubMessageTypes.DeleteMod)
				{
					RefreshIncidents();
				}
			}
			catch (Exception ex)
			{
				myLog.Error("A pub-sub incident message could not be read: " + e.MessageXml, ex);
			}
		}

		#endregion Pub-sub

		#region Helpers

		/// <summary>Queues a work item with its handlers; a key names the incident the handlers read it from.</summary>
		private static void Queue(WorkItem workItem, string key, WorkItem.WorkItemCompleteEventHandler complete, WorkItem.WorkItemFailedEventHandler failed)
		{
			if (key != null)
			{
				workItem.Key = key;
			}
			workItem.OnWorkItemComplete += complete;
			workItem.OnWorkItemFailed += failed;
			CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
		}

		/// <summary>The last profile of the incident, else one holding just its id.</summary>
		private IncidentProfile ProfileOf(string incidentId)
		{
			lock (myLock)
			{
				IncidentProfile profile = myProfiles[incidentId] as IncidentProfile;
				if (profile == null)
				{
					profile = new IncidentProfile();
					profile.incident = myIncidents[incidentId] as Incident ?? new Incident();
					profile.incident.incidentId = incidentId;
				}
				return profile;
			}
		}

		private void JoinMainRoom(string roomId)
		{
			try
			{
				if (!string.IsNullOrEmpty(roomId))
				{
					myCmm.JabberJoinRoom(roomId);
				}
			}
			catch (Exception ex)
			{
				myLog.Warn("Could not enter the incident's main room " + roomId, ex);
			}
		}

		#endregion Helpers
	}
}

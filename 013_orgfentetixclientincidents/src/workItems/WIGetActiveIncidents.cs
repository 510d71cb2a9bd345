/*
 * A family of NetworkWorkItem subclasses, each wrapping one incident web-service call. Most
 * ExecNetworkWorkItem overrides hand off to a private method that builds a new service proxy, runs
 * it through Util.FixUpWebSvc, calls the service with the CMMController's SecurityToken and
 * returns either the raw result, a profile object pairing the result with an incident id, or the
 * incident id itself. The items that take an incident id catch SoapException, log it, wrap the
 * fault text in an IncidentException, pass it to RetryWorkItem and return null. Several
 * constructors also set myKey from the type name, plus the incident id where one is given.
 */
using System;
using System.Reflection;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.IncidentWebServiceAPI;
using ClientWS = org.fentetix.client.ws.IncidentAPI;

using log4net;

namespace org.fentetix.client.incidents.workItems
{
	#region Summary Classes

	public class WIGetActiveIncidents : NetworkWorkItem
	{
		#region Constructors (1) 

		/// <summary>
		/// Uses the base constructor that takes a retryInfinitely flag rather than a maximum retry
		/// count.
		/// </summary>
		public WIGetActiveIncidents(CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval)
			: base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			// The key is the full type name alone,
			// "org.fentetix.client.incidents.workItems.WIGetActiveIncidents", so every instance of
			// this item gets the same key.
			myKey = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
		}

		#endregion Constructors 

		#region Fields (1) 

		CMMController myCmm;

		#endregion Fields 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return GetActiveIncidents();
		} // End of method 


		// Private Methods (1) 

		private Object GetActiveIncidents()
		{
			// Create the server object and query the server using an Web service
			IncidentServices incidentServices = new IncidentServices();
			Util.FixUpWebSvc( incidentServices );
			// Both a null and an empty token take this path, so no getIncidentListLive call is
			// made and the caller gets null rather than an array.
			if (myCmm.SecurityToken == null || myCmm.SecurityToken == string.Empty)
			{
				return (null);
			} // End of if (myCmm.SecurityToken == null || myCmm.SecurityToken == string.Empty)
			// The incident array goes back unwrapped; no SoapException is caught here, so a fault
			// leaves this method as an exception.
			incident[] result = incidentServices.getIncidentListLive( myCmm.SecurityToken );
			return result;
		} // End of method GetActiveIncidents
		
		#endregion Methods 
	}

	internal class WIGetAllIncidentTypes : NetworkWorkItem
	{
		#region Constructors (1) 

		public WIGetAllIncidentTypes(string requesterIncidentId, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval )
		{
			// The requester id is only carried through to tag the result; getIncidentTypes is
			// called with the token alone.
			myCmm = cmm;
			myRequesterIncidentId = requesterIncidentId;
			
		}

		#endregion Constructors 

		#region Fields (2) 

		CMMController myCmm;
		string myRequesterIncidentId;

		#endregion Fields 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return GetIncidentTypes();
		}


		// Private Methods (1) 

		private Object GetIncidentTypes()
		{
			// Create the server object and query the server using an Web service
			ClientWS.IncidentAPIService myClientWS = new ClientWS.IncidentAPIService();
			org.fentetix.cmcf.Util.FixUpWebSvc(myClientWS);
			ClientWS.IncidentType[] result = myClientWS.getIncidentTypes(myCmm.SecurityToken);
			// The type list is returned inside an IncidentTypesProfile together with the requester
			// id. Service faults are not caught in this method.
			IncidentTypesProfile profile = new IncidentTypesProfile(myRequesterIncidentId, result);
			return profile;
		}

		#endregion Methods 
	}

	/// <summary>
	/// Retrieves the members of an incident
	/// </summary>
	internal class WIGetIncidentParticipants : NetworkWorkItem
	{
		#region Constructors (1) 

		public WIGetIncidentParticipants(string incidentId, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myIncidentId = incidentId;
			// The incident id is appended after a bar, giving for example
			// "org.fentetix.client.incidents.workItems.WIGetIncidentParticipants|42", so requests
			// for different incidents get different keys.
			myKey = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString() + "|" + myIncidentId;
		}

		#endregion Constructors 

		#region Fields (3) 

		CMMController	myCmm;
		string			myIncidentId;
		private static readonly ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Fields 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return GetIncidentMembers();
		} // End of method 


		// Private Methods (1) 

		private Object GetIncidentMembers()
		{
			// Create the server object and query the server using an Web service
			try
			{
				ClientWS.IncidentAPIService myClientWS = new ClientWS.IncidentAPIService();
				org.fentetix.cmcf.Util.FixUpWebSvc(myClientWS);
				ClientWS.UserActiveProfile[] members = myClientWS.getIncidentMembers2(myIncidentId, true, false, myCmm.SecurityToken);
				// The member array is paired with the incident id it was requested for, so the
				// receiver of the profile can tell which incident the members belong to.
				IncidentParticipantsProfile profile = new IncidentParticipantsProfile(myIncidentId, members);
				return profile;
			} // End of try
			catch (System.Web.Services.Protocols.SoapException e)
			{
				if (e.Code.IsEmpty == false)
				{
					string str = e.Code.Name;
				}
				myLog.Error( e.Message, e );
				// As in the other catch blocks here, Detail's inner text is used when present,
				// otherwise e.Message, and null is returned after RetryWorkItem.
				IncidentException ie = new IncidentException( myIncidentId, e.Detail != null ? e.Detail.InnerText : e.Message );
				RetryWorkItem( ie, e.Detail != null ? e.Detail.InnerText : e.Message );
				return null;
			} // End of catch
		} // End of method GetIncidentMembers
		
		#endregion Methods 
	}

	internal class WIGetIncidentRooms : NetworkWorkItem
	{
		#region Constructors (1) 

		public WIGetIncidentRooms(string requesterIncidentId, CMMController cmm,
			uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval )
		{
			myCmm = cmm;
			myRequesterIncidentId = requesterIncidentId;
			// Keyed by type name and requester incident id, like WIGetIncidentParticipants.
			myKey = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString() + "|" + requesterIncidentId;
		}

		#endregion Constructors 

		#region Fields (3) 

		CMMController	myCmm;
		string			myRequesterIncidentId;
		private static readonly ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Fields 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return GetIncidentRooms();
		} // End of method 


		// Private Methods (1) 

		private Object GetIncidentRooms()
		{
			// Create the server object and query the server using an Web service
			try
			{
				ClientWS.IncidentAPIService myClientWS = new ClientWS.IncidentAPIService();
				org.fentetix.cmcf.Util.FixUpWebSvc(myClientWS);
				ClientWS.IncidentRoom[] results = myClientWS.getIncidentRooms(myRequesterIncidentId, myCmm.SecurityToken);
				if( results != null )
				{
					foreach( ClientWS.IncidentRoom room in results )
					{
						// Each room name has the XML entity for an apostrophe turned back into the
						// character, so "Team&apos;s room" becomes "Team's room". Other entities
						// are left untouched.
						room.incidentRoomName = room.incidentRoomName.Replace("&apos;","'");
					} // End of foreach( ClientWS.IncidentRoom room in results )
				}
				// When the service returns null the loop is skipped and the profile is still
				// built, carrying a null room array and an empty string as its third argument.
				IncidentRoomsProfile profile = new IncidentRoomsProfile(myRequesterIncidentId, results, string.Empty);
				return profile;
			} // End of try
			catch (System.Web.Services.Protocols.SoapException e)
			{
				if (e.Code.IsEmpty == false)
				{
					string str = e.Code.Name;
				}
				myLog.Error( e.Message, e );
				IncidentException ie = new IncidentException( myRequesterIncidentId, e.Detail != null ? e.Detail.InnerText : e.Message );
				RetryWorkItem( ie, e.Detail != null ? e.Detail.InnerText : e.Message );
				return null;
			} // End of catch
		} // End of method GetIncidentRooms
		
		#endregion Methods 
	}

	#region Network Classes

	internal class WIGetJoinedIncidents : NetworkWorkItem
	{
		#region Constructors (1) 

		/// <summary>
		/// Uses the retryInfinitely form of the base constructor, like WIGetActiveIncidents.
		/// </summary>
		public WIGetJoinedIncidents(CMMController cmm,
			uint priority, bool retryInfinitely, uint retryInterval)
			: base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			// Key is the type name alone, so all instances share it.
			myKey = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();
		}

		#endregion Constructors 

		#region Fields (1) 

		CMMController myCmm;

		#endregion Fields 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return GetJoinedIncidents();
		}


		// Private Methods (1) 

		private Object GetJoinedIncidents()
		{
			// Create the server object and query the server using an Web service
			ClientWS.IncidentAPIService myClientWS = new ClientWS.IncidentAPIService();
			org.fentetix.cmcf.Util.FixUpWebSvc(myClientWS);
			// Returns the service's Incident array directly; no SoapException handling exists in
			// this method.
			ClientWS.Incident[] results = myClientWS.getJoinedIncidents(myCmm.SecurityToken);
			return results;
		}


		#endregion Methods 
	}

	internal class WIGetSingleIncident : NetworkWorkItem
	{
		#region Constructors (1) 

		public WIGetSingleIncident(string incidentId, CMMController cmm,
			uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myIncidentId = incidentId;
			// Key combines type name and incident id after a bar, so each incident gets its own
			// key.
			myKey = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString() + "|" + myIncidentId;
		}

		#endregion Constructors 

		#region Fields (3) 

		CMMController	myCmm;
		string			myIncidentId;
		private static readonly ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Fields 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return GetSingelIncident();
		} // End of method 


		// Private Methods (1) 

		private Object GetSingelIncident()
		{
			// Create the server object and query the server using an Web service
			try
			{
				ClientWS.IncidentAPIService myClientWS = new ClientWS.IncidentAPIService();
				org.fentetix.cmcf.Util.FixUpWebSvc(myClientWS);
				// The service's IncidentProfile is returned as is, without a wrapper; a fault
				// yields null through the catch below.
				ClientWS.IncidentProfile profile =  myClientWS.getIncident(myIncidentId, myCmm.SecurityToken);
				return profile;

			} // End of try
			catch (System.Web.Services.Protocols.SoapException e)
			{
				if (e.Code.IsEmpty == false)
				{
					string str = e.Code.Name;
				}
				myLog.Error( e.Message, e );
				IncidentException ie = new IncidentException( myIncidentId, e.Detail != null ? e.Detail.InnerText : e.Message );
				RetryWorkItem( ie, e.Detail != null ? e.Detail.InnerText : e.Message );
				return null;
			} // End of catch
		} // End of method GetSingelIncident
		
		#endregion Methods 
	}

	internal class WIJoinIncident : NetworkWorkItem
	{
		#region Constructors (1) 

		public WIJoinIncident(string incidentId, CMMController cmm,
			uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval )
		{
			// This item sets no myKey, unlike the fetch items above.
			myIncidentId = incidentId;
			myCmm = cmm;
		}

		#endregion Constructors 

		#region Fields (3) 

		CMMController	myCmm;
		string			myIncidentId; 
		private static readonly ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Fields 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return JoinIncident();
		}


		// Private Methods (1) 

		private Object JoinIncident()
		{
			// Create the server object and query the server using an Web service
			try
			{
				ClientWS.IncidentAPIService myClientWS = new ClientWS.IncidentAPIService();
				org.fentetix.cmcf.Util.FixUpWebSvc(myClientWS);
				// Whatever joinIncident returns is not used; success is reported by returning the
				// incident id, and null marks a SOAP fault.
				myClientWS.joinIncident(myIncidentId, myCmm.SecurityToken);
				return (myIncidentId);
			} // End of try
			catch (System.Web.Services.Protocols.SoapException e)
			{
				if (e.Code.IsEmpty == false)
				{
					string str = e.Code.Name;
				}
				myLog.Error( e.Message, e );
				IncidentException ie = new IncidentException( myIncidentId, e.Detail != null ? e.Detail.InnerText : e.Message );
				RetryWorkItem( ie, e.Detail != null ? e.Detail.InnerText : e.Message );
				return null;
			} // End of catch
		} // End of method JoinIncident


		#endregion Methods 
	}

	internal class WILeaveIncident : NetworkWorkItem
	{
		#region Constructors (1) 

		public WILeaveIncident(string incidentId, CMMController cmm,
			uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval )
		{
			// This item sets no myKey, unlike the fetch items above.
			myIncidentId = incidentId;
			myCmm = cmm;
		}

		#endregion Constructors 

		#region Fields (3) 

		CMMController	myCmm;
		string			myIncidentId;
		private static readonly ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Fields 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return LeaveIncident();
		}


		// Private Methods (1) 

		private Object LeaveIncident()
		{
			// Create the server object and query the server using an Web service
			try
			{
				ClientWS.IncidentAPIService myClientWS = new ClientWS.IncidentAPIService();
				org.fentetix.cmcf.Util.FixUpWebSvc(myClientWS);
				// Whatever leaveIncident returns is not used; the incident id is returned on
				// success and null after a SOAP fault.
				myClientWS.leaveIncident(myIncidentId, myCmm.SecurityToken);
				return (myIncidentId);
			} // End of try
			catch (System.Web.Services.Protocols.SoapException e)
			{
				if (e.Code.IsEmpty == false)
				{
					string str = e.Code.Name;
				}
				myLog.Error( e.Message, e );
				IncidentException ie = new IncidentException( myIncidentId, e.Detail != null ? e.Detail.InnerText : e.Message );
				RetryWorkItem( ie, e.Detail != null ? e.Detail.InnerText : e.Message );
				return null;
			} // End of catch
		} // End of method LeaveIncident


		#endregion Methods 
	}

	/// <summary>
	/// Call upon this work item to modify the incident.
	/// </summary>
	internal class WIModifyIncident : NetworkWorkItem
	{
		#region Constructors (1) 

		public WIModifyIncident(string incidentId, ClientWS.IncidentForm incidentForm, string[] incidentTypes, CMMController cmm,
			uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval )
		{
			myIncidentId = incidentId;
			myIncidentForm = incidentForm;
			// The type ids are stored as strings and later sent to modifyIncident as is, whereas
			// WICreateIncident converts string ids through
			// IncidentUtils.PrimaryIncidentTypeIDsToIncidentTypes first.
			myIncidentTypes = incidentTypes;
			myCmm = cmm;
		}

		#endregion Constructors 

		#region Fields (5) 

		CMMController	myCmm;
		string			myIncidentId;
		static private  log4net.ILog				myLog = log4net.LogManager.GetLogger(typeof(WIModifyIncident));
		ClientWS.IncidentForm myIncidentForm;
		string[]		myIncidentTypes;

		#endregion Fields 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return ModifyIncident();
		} // End of method 


		// Private Methods (1) 


		private object ModifyIncident()
		{
			// Create the server object and query the server using an Web service
			try
			{
				ClientWS.IncidentAPIService myClientWS = new ClientWS.IncidentAPIService();
				org.fentetix.cmcf.Util.FixUpWebSvc(myClientWS);
				
				// Normalize smart quote characters
				myIncidentForm.incidentDescription = org.fentetix.client.gui.Utils.NormalizeQuotationChars(myIncidentForm.incidentDescription);
				
				// The form sent here carries the description as rewritten by
				// NormalizeQuotationChars just above; the incident id is returned on success and
				// null after a fault.
				myClientWS.modifyIncident(myIncidentId, myIncidentForm, myCmm.SecurityToken, myIncidentTypes);
				return (myIncidentId);
			} // End of try
			catch (System.Web.Services.Protocols.SoapException e)
			{
				if (e.Code.IsEmpty == false)
				{
					string str = e.Code.Name;
				}
				myLog.Error( e.Message, e );
				IncidentException ie = new IncidentException( myIncidentId, e.Detail != null ? e.Detail.InnerText : e.Message );
				RetryWorkItem( ie, e.Detail != null ? e.Detail.InnerText : e.Message );
				return null;
			} // End of catch
		} // End of method ModifyIncident
		
		#endregion Methods 
	}

	#endregion Network Classes

	/// <summary>
	/// This work item is used to perform prioritized refresh of the active incident.
	/// </summary>
	internal class WIRefreshActiveIncidentInfo : NetworkWorkItem
	{
		#region Constructors (1) 

		/// <summary>
		/// Uses the retryInfinitely base constructor; the activeIncidentId argument is not kept in
		/// a field.
		/// </summary>
		public WIRefreshActiveIncidentInfo(string activeIncidentId, CMMController cmm,
			uint priority, bool retryInfinitely, uint retryInterval)
			: base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
		}

		#endregion Constructors 

		#region Fields (2) 

		CMMController myCmm;
		private static readonly ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Fields 

		#region Methods (2) 

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return RefreshActiveIncidentInfo();
		}


		// Private Methods (1) 

		private Object RefreshActiveIncidentInfo()
		{
			// The id is read from the IncidentManager instance when the item runs, not when it is
			// created, so the refresh targets whichever incident is active at run time.
			string currentActiveIncident = org.fentetix.client.incidents.IncidentManager.GetInstance().ActiveIncidentId;
			myLog.Debug("\r\n--------------------------------------------------------->>>>Refreshing ACTIVE: " + currentActiveIncident);
			// Null, empty and whitespace-only ids are skipped; "  " trims to length 0, so nothing
			// is refreshed.
			if( currentActiveIncident != null && currentActiveIncident.Trim().Length > 0 )
			{
				org.fentetix.client.incidents.IncidentManager.GetInstance().RefreshSingleIncidentInfo(currentActiveIncident);
			} // End of if( currentActiveIncident != null && currentActiveIncident.Trim().Length > 0 )
			// The result is always null; any refreshed data comes through
			// RefreshSingleIncidentInfo rather than this return value.
			return null;
		}

		#endregion Methods 
	}

	#endregion Summary Classes
} // End of namespace

using System;
using System.Reflection;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.IncidentWebServiceAPI;

using log4net;

namespace org.fentetix.client.incidents.workItems
{
	/// <summary>
	/// WICreateIncident submits the primary incident form and returns the id of the created incident.
	/// </summary>
	internal class WICreateIncident : NetworkWorkItem
	{
		#region Fields (3)

		CMMController	myCmm;
		incidentFragment myIncidentForm;
		private static readonly ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Fields

		#region Constructors (2)

		public WICreateIncident(incidentFragment incidentForm, string[] incidentTypes, CMMController cmm,
			uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval )
		{
			myIncidentForm = incidentForm;
			myIncidentForm.incidentTypes = IncidentUtils.PrimaryIncidentTypeIDsToIncidentTypes(incidentTypes);
			myCmm = cmm;
		}

		public WICreateIncident(incidentFragment incidentForm, incidentType[] incidentTypes, CMMController cmm,
			uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval)
		{
			myIncidentForm = incidentForm;
			myIncidentForm.incidentTypes = incidentTypes;
			myCmm = cmm;
		}

		#endregion Constructors

		#region Methods (2)

		// Protected Methods (1) 

		protected override object ExecNetworkWorkItem()
		{
			return CreateIncident();
		}

		// Private Methods (1) 

		private Object CreateIncident()
		{
			// Create the server object and query the server using an Web service
			string incidentId = "";
			IncidentServices incidentServices = new IncidentServices();
			Util.FixUpWebSvc( incidentServices );
			incident submittedIncident = incidentServices.createIncident( myIncidentForm,  myCmm.SecurityToken.ToString());
			if( submittedIncident != null )
			{
				incidentId = submittedIncident.incidentId;
			} // End of if( submittedIncident != null )
			else
			{
				myLog.Error( "ERROR: [WICreateIncident][CreateIncident]  submittedIncident is null" );
			} // End of else
			return incidentId;
		} // End of method CreateIncident
		
		#endregion Methods
	}
}

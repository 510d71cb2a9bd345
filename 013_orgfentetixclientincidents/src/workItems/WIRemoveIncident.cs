/*
 * Work item that asks the incident web service to remove one incident by id, using the security
 * token of the CMM controller it was given. ExecNetworkWorkItem delegates to RemoveIncident, which
 * returns the service reply. On a SOAP fault it logs the error, wraps the fault detail text (or
 * the message when there is no detail) in an IncidentException, passes it to RetryWorkItem and
 * returns null.
 */
using System.Reflection;
using log4net;
using org.fentetix.client.common;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.incidents.workItems
{
	/// <summary>
	/// Removes a specified Incident.
	/// </summary>
	internal class WIRemoveIncident : NetworkWorkItem
	{
		private static readonly ILog myLog
			= LogManager.GetLogger(MethodBase.GetCurrentMethod()
				.DeclaringType);

		private CMMController myCmm;
		private string myIncidentId;

        public WIRemoveIncident(string incidentId, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval)
		{
			myIncidentId = incidentId;
			myCmm = cmm;
		}

		protected override object ExecNetworkWorkItem()
		{
			return RemoveIncident();
		}

		private object RemoveIncident()
		{
			IncidentAPIService iSvc;

			try
			{
				iSvc = new IncidentAPIService();
				Util.FixUpWebSvc(iSvc);
                return iSvc.removeIncident(myIncidentId, myCmm.SecurityToken);
			}

			catch (System.Web.Services.Protocols.SoapException ex)
			{
				myLog.Error(ex.Message, ex);

				IncidentException ie = new IncidentException(myIncidentId, ex.Detail != null ? ex.Detail.InnerText : ex.Message);
				RetryWorkItem(ie, ex.Detail != null ? ex.Detail.InnerText : ex.Message);
				return null;
			}
		}
	}
}

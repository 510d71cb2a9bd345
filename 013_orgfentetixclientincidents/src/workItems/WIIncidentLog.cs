using System;
using System.Reflection;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.IncidentWebServiceAPI;

using log4net;

namespace org.fentetix.client.incidents.workItems
{
	/// <summary>
	/// WIIncidentLogWriter adds an entry to an incident's log; its result is true once the server took it.
	/// </summary>
	public class WIIncidentLogWriter : NetworkWorkItem
	{
		#region Fields (5)

		string myIncidentId;
		string myResourceName;
		string myEntryType;
		string myText;
		private static readonly ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Fields

		#region Constructors (1)

		/// <param name="incidentId">The incident.</param>
		/// <param name="resourceName">Who writes: user/resource.</param>
		/// <param name="entryType">"user" for a user's comment.</param>
		/// <param name="text">The entry.</param>
		public WIIncidentLogWriter(string incidentId, string resourceName, string entryType, string text,
			uint priority, uint maxRetries, uint retryInterval)
			: base(priority, maxRetries, retryInterval)
		{
			myIncidentId = incidentId;
			myResourceName = resourceName;
			myEntryType = entryType;
			myText = text;
		}

		#endregion Constructors

		#region Methods (1)

		/// <summary>
		/// Runs from the work item queue. Only SoapException is caught; it schedules a retry and
		/// returns null, and any other exception leaves this method.
		/// </summary>
		protected override object ExecNetworkWorkItem()
		{
			try
			{
				IncidentServices incidentServices = new IncidentServices();
				Util.FixUpWebSvc( incidentServices );
				// The result is the value addIncidentLog returns, passed on as the work item's
				// result.
				return incidentServices.addIncidentLog( myIncidentId, myResourceName, myEntryType, myText, CMCFManager.GetInstance().CMM.SecurityToken );
			} // End of try
			catch (System.Web.Services.Protocols.SoapException e)
			{
				myLog.Error( e.Message, e );
				// The server's fault detail text is preferred; the exception message is used when
				// the fault has no detail.
				IncidentException ie = new IncidentException( myIncidentId, e.Detail != null ? e.Detail.InnerText : e.Message );
				RetryWorkItem( ie, e.Detail != null ? e.Detail.InnerText : e.Message );
				return null;
			} // End of catch
		} // End of method ExecNetworkWorkItem

		#endregion Methods
	}

	/// <summary>
	/// WIIncidentLogReader retrieves an incident's log as an IncidentLogProfile.
	/// </summary>
	internal class WIIncidentLogReader : NetworkWorkItem
	{
		#region Fields (3)

		CMMController myCmm;
		string myIncidentId;
		private static readonly ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

		#endregion Fields

		#region Constructors (1)

		public WIIncidentLogReader(string incidentId, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
			: base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myIncidentId = incidentId;
			// The key is the type name plus the incident id, e.g.
			// "org.fentetix.client.incidents.workItems.WIIncidentLogReader|42". Two reads of one
			// incident therefore share a key, while reads of different incidents do not.
			myKey = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString() + "|" + myIncidentId;
		}

		#endregion Constructors

		#region Methods (1)

		protected override object ExecNetworkWorkItem()
		{
			try
			{
				IncidentServices incidentServices = new IncidentServices();
				Util.FixUpWebSvc( incidentServices );
				// The profile pairs the incident id with the raw log the service returned.
				return new IncidentLogProfile( myIncidentId, incidentServices.getIncidentLog( myIncidentId, myCmm.SecurityToken ) );
			} // End of try
			catch (System.Web.Services.Protocols.SoapException e)
			{
				myLog.Error( e.Message, e );
				IncidentException ie = new IncidentException( myIncidentId, e.Detail != null ? e.Detail.InnerText : e.Message );
				RetryWorkItem( ie, e.Detail != null ? e.Detail.InnerText : e.Message );
				return null;
			} // End of catch
		} // End of method ExecNetworkWorkItem

		#endregion Methods
	}
}

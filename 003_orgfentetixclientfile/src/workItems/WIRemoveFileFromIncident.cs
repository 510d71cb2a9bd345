/*
 * Detaches a file from its owning incident through the incident web service and returns the file
 * id on success. RemoveFromIncident makes one call. A SOAP fault is logged, wrapped in a
 * FileException with the fault detail or message, handed to RetryWorkItem, and null is returned.
 */
using System;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.ws.FileAPI;

using org.fentetix.cmcf.cmm;
using org.fentetix.client.gui;
using log4net;
using org.fentetix.cmcf;
using System.Reflection;
using System.Web.Services.Protocols;
using org.fentetix.client.ws.IncidentAPI;

namespace org.fentetix.client.file.workItems
{
    public class WIRemoveFileFromIncident : NetworkWorkItem
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
				private CMMController myCmm;
				private FenteTixFile myFile;

				public WIRemoveFileFromIncident(FenteTixFile file, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) 
						: base(ref cmm, priority, maxRetries, retryInterval)
				{
						myFile = file;
						myCmm = cmm;
				}

				protected override object ExecNetworkWorkItem()
				{
						return this.RemoveFromIncident();
				}

				private object RemoveFromIncident()
				{
						try
						{
								IncidentAPIService api= new IncidentAPIService();
								Util.FixUpWebSvc(api);

								// OwnerResourceId names the incident and FileId names the attached
								// resource. Both come from the FenteTixFile given to the
								// constructor.
								api.removeResourceFromIncident(myFile.OwnerResourceId, myFile.FileId, myCmm.SecurityToken);
								// The id is returned rather than the file object, so callers get
								// just the removed resource's id.
								return myFile.FileId;
						}
						catch (SoapException ex)
						{
								String Reason="";
								if (!ex.Code.IsEmpty)
								{
										Reason= ex.Code.Name;
								}
								myLog.Error(ex.Message, ex);
								String detailText= ex.Detail != null ? ex.Detail.InnerText : ex.Message;
								FileException fe= new FileException(myFile, detailText);
								RetryWorkItem(fe, detailText);	
								return null;				
						}
				}
		}
}

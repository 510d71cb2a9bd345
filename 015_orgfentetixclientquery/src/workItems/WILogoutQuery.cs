/*
 * Logs a query system out through the LEQueryAPI web service as a network work item.
 * ExecNetworkWorkItem sends the query login id and the CMM security token. A completed call
 * returns a QueryLogoutProfile holding the service's boolean result and the query system. On a
 * WebException or SoapException the error is logged, wrapped in a QueryLogoutException and passed
 * to RetryWorkItem.
 */
namespace org.fentetix.client.query.workItems
{
	using System;
	using org.fentetix.cmcf.cmm;
	using org.fentetix.cmcf;
	using System.Reflection;
	using log4net;
    using System.Net;
	using org.fentetix.client.ws;
	using org.fentetix.client.ws.LEQueryAPI;
	using System.Web.Services.Protocols;
		
	public class WILogoutQuery : NetworkWorkItem
	{
        private readonly CMMController myCmm;
        private readonly LoggedinQuerySystem myQuerySystem;
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    
		public WILogoutQuery(LoggedinQuerySystem querySystem, CMMController cmm, uint priority, uint maxRetries, uint retryInterval):base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myQuerySystem = querySystem;
		}
        
        protected override Object ExecNetworkWorkItem()
        {
            return LogoutQuery();
        }

        private Object LogoutQuery()
        {
            QueryLogoutProfile queryLogout = null;
            try
            {
                LEQueryAPIService queryApiSvc = new LEQueryAPIService();
                Util.FixUpWebSvc(queryApiSvc);

                // The service's boolean is stored in the profile unchanged, so a false reply still
                // produces a profile rather than a retry.
                bool result = queryApiSvc.queryLogOff(myQuerySystem.QueryLoginId, myCmm.SecurityToken);
                queryLogout = new QueryLogoutProfile(result, myQuerySystem.QuerySystem);
            }
            catch (WebException exception)
            {
                string tempError =  this.GetType().Name + " NetworkWorkItem ERROR: ";
                tempError += exception.Message;
                myLog.Error(tempError, exception);
                QueryLogoutException queryLogoutException = new QueryLogoutException(myQuerySystem, tempError);
                this.RetryWorkItem(queryLogoutException, tempError);
            }
            catch (SoapException exception)
            { 
                string sErrorCode = "";
                if (!exception.Code.IsEmpty)
                {
                    sErrorCode = exception.Code.Name;
                }
                myLog.Error(exception.Message, exception);

                // Prefers the SOAP fault's detail text and falls back to the exception message
                // when there is no detail. The same text goes to RetryWorkItem.
                QueryLogoutException queryLogoutException = new QueryLogoutException(myQuerySystem, exception.Detail != null ? exception.Detail.InnerText : exception.Message);
                this.RetryWorkItem(queryLogoutException, exception.Detail != null ? exception.Detail.InnerText : exception.Message);
            }
            // Stays null when either catch block ran.
            return queryLogout;
        }
	}
}

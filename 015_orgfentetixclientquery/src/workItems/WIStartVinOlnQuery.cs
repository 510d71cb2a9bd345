/*
 * Starts a VIN or OLN query on the LEQuery web service and returns the query token the service
 * sends back. The constructor hands its arguments to the base work item and keeps the criteria and
 * CMM controller in fields. The StartQuery override then builds a service proxy and picks the call
 * that matches the criteria's query type.
 */
using System.Diagnostics.CodeAnalysis;


using System.Xml.Serialization;
using System.Xml.XPath;
using System.Windows.Forms;

using log4net;

using C1.Win.C1List;
using C1.Win.C1Command;


using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.file;
using org.fentetix.client.common;
using org.fentetix.client.query;
using org.fentetix.client.ws.LEQueryJAXWSAPI;




namespace org.fentetix.client.query.workItems
{
	// ======================================================
	// ======================================================
	public class WIStartVinOlnQuery : StartQueryWorkItem
	{
		
		/// <summary>
		/// The controller goes to the base constructor by ref and is also kept here for its
		/// security token.
		/// </summary>
		public WIStartVinOlnQuery(QueryCriteria queryCriteria, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
			: base(queryCriteria, ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myQueryCriteria = queryCriteria;
		}

		protected override object StartQuery()
		{
			return StartVinOlnQuery();
		}

		private string StartVinOlnQuery()
		{
			// If the query type is neither VIN nor OLN, this empty string is what gets returned.
			string queryToken = "";		
			
		
			LEQueryAPIJAXWSService myService = new LEQueryAPIJAXWSService();
			// The proxy is adjusted by Util.FixUpWebSvc before either start call is made.
			Util.FixUpWebSvc(myService);

			// The VIN call sends the parsed source database before the purpose code.
			if (myQueryCriteria.TypeOfQuery == QueryType.VIN)
			{
				queryToken = myService.startVinQuery(myQueryCriteria.VinOln, myQueryCriteria.State,
															 QueryManager.ParseQuerySystemToUserState(myQueryCriteria.SourceDB), 
															 myQueryCriteria.PurposeCode, myQueryCriteria.ClientQueryId, 
															 myCmm.SecurityToken);
						
			}
	
			// The OLN call sends the purpose code before the parsed source database.
			if (myQueryCriteria.TypeOfQuery == QueryType.OLN)
			{
				queryToken = myService.startOlnQuery(myQueryCriteria.VinOln, myQueryCriteria.State,
															  
															  myQueryCriteria.PurposeCode, 
															  QueryManager.ParseQuerySystemToUserState(myQueryCriteria.SourceDB),														 
															  myQueryCriteria.ClientQueryId, myCmm.SecurityToken);				
			}
			
			return queryToken;
		} // end StartVinOLNQuery()




		
		
	} // end class WIStartVinOlnQuery
}

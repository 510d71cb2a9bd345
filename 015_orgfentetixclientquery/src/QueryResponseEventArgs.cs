using System;
using log4net;
using System.Reflection;

namespace org.fentetix.client.query
{
	/// <summary>
	/// Holds the information (recieved from query
	/// server) which was to be displayed to the
	/// user
	/// </summary>
	public class QueryResponseEventArgs : EventArgs
	{
		public readonly QueryResponse QueryResponse;
		public readonly QueryCriteria QueryCriteria;
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
     


		public QueryResponseEventArgs(QueryCriteria queryCriteria, QueryResponse queryResponse)
		{
			QueryResponse = queryResponse;
			QueryCriteria = queryCriteria;
		}
	}
}

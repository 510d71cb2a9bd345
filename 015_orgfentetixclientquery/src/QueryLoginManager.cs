using System.Web.Services;
using org.fentetix.client.ws;
using org.fentetix.client.ws.LEQueryService;

namespace org.fentetix.client.query
{
	/// <summary>
	/// Contains all functions needed to log into all query systems
	/// </summary>
	internal class QueryLoginManager
	{
        /// <summary>
        /// Logs into the Miles system
        /// </summary>
        /// <param name="queryUserId">login</param>
        /// <param name="queryPassword">password </param>
        /// <param name="uniqueId">unique id </param>
        /// <param name="queryAgencyOri">agency ORI</param>
        /// <param name="securityToken">session security token to identify user</param>
        /// <returns>QueryLoginResult</returns>
        public QueryLoginResult LoginMiles(string queryUserId, string queryPassword, string uniqueId, string queryAgencyOri, string securityToken)
        {
            return LoginQuerySystem("MD", queryUserId, queryPassword, uniqueId, queryAgencyOri, securityToken);
        }

        /// <summary>
        /// Logs into the VA DMV system
        /// </summary>
        /// <param name="queryUserId">login</param>
        /// <param name="uniqueId">unique id</param>
        /// <param name="securityToken">session security token to identify user</param>
        /// <returns>QueryLoginResult</returns>
        public QueryLoginResult LoginVA(string queryUserId, string uniqueId, string securityToken)
        {
            return LoginQuerySystem("VA", queryUserId, null, uniqueId, null, securityToken);
        }

        /// <summary>
        /// Logs into the WALES system
        /// </summary>
        /// <param name="queryUserId">login</param>
        /// <param name="queryPassword">password</param>
        /// <param name="securityToken">session security token to identify user</param>
        /// <returns>QueryLoginResult</returns>
        public QueryLoginResult LoginWALES(string queryUserId, string queryPassword, string securityToken)
        {
            return LoginQuerySystem("DC", queryUserId, queryPassword, null, null, securityToken);
        }

        /// <summary>
        /// Logs into the LINX NCR system
        /// </summary>
        /// <param name="queryUserId">login</param>
        /// <param name="queryPassword">password</param>
        /// <param name="securityToken">session security token to identify user</param>
        /// <returns>QueryLoginResult</returns>
        public QueryLoginResult LoginLINXNCR(string queryUserId, string queryPassword, string securityToken)
        {
            return LoginQuerySystem("LIX", queryUserId, queryPassword, null, null, securityToken);
        }

        /// <summary>
        /// Logs into the LINX VA system
        /// </summary>
        /// <param name="queryUserId">login</param>
        /// <param name="queryPassword">password</param>
        /// <param name="securityToken">session security token to identify user</param>
        /// <returns>QueryLoginResult</returns>
        public QueryLoginResult LoginLINXVA(string queryUserId, string queryPassword, string securityToken)
        {
            return LoginQuerySystem("LINXHR", queryUserId, queryPassword, null, null, securityToken);
        }

		QueryLoginResult LoginQuerySystem(string systemid, string queryUserId, string queryPassword, string uniqueId, string queryAgencyOri, string securityToken)
		{
			LEQueryServices service = new LEQueryServices();

			org.fentetix.cmcf.Util.FixUpWebSvc(service);

			queryLoginProperties[] props = new queryLoginProperties[1];
			props[0] = new queryLoginProperties();
			props[0].queryUserId = queryUserId;
			props[0].queryPassword = System.Security.SecurityElement.Escape(queryPassword);
			props[0].queryAgencyOri = queryAgencyOri;
			props[0].uniqueId = uniqueId;
			props[0].querySystemId = systemid;

			queryLoginStatus[] res = service.startQueryLogin(props, securityToken);
			queryLoginStatus status = res[0];
			string queryLoginId = status.queryLoginId;
		
			for(int i=0; i<195; i++)
			{
				status = service.getQueryLoginStatus(queryLoginId, securityToken);
			
				System.Threading.Thread.Sleep(3000);
				if (status.result)
				{
					QueryLoginResult qlr = new QueryLoginResult();
					qlr.QueryResult = status.queryResult;
					qlr.QueryLoginId = status.queryLoginId;
					qlr.QueryResultMessage = status.queryResultMessage;

					return qlr;
				}
			}

			throw new QueryLoginException(systemid, "Unable to get response from: " + systemid);
		}
	}

	internal class QueryLoginResult
	{
		private bool myQueryResult = false;
		private string myQueryLoginId;
		private string myQueryResultMessage;

		public string QueryLoginId
		{
			get
			{
				return myQueryLoginId;
			}
			set
			{
				myQueryLoginId = value;
			}
		}

		public bool QueryResult
		{
			get
			{
				return myQueryResult;
			}
			set
			{
				myQueryResult = value;
			}
		}

		public string QueryResultMessage
		{
			get
			{
				return myQueryResultMessage;
			}
			set
			{
				myQueryResultMessage = value;
			}
		}

		public QueryLoginResult()
		{
		}
	}
}

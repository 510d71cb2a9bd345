using System;

namespace org.fentetix.client.query
{
	/// <summary>
	/// Summary description for QueryLogoutException.
	/// </summary>
	public class QueryLogoutException : Exception
	{
		public readonly string ErrorMessage;
		public readonly LoggedinQuerySystem QuerySystem;
	
		/// <summary>
		/// QueryLogoutException Constructor
		/// </summary>
		/// <param name="querySystem">querySystem</param>
		/// <param name="errorMessage">error message</param>
		public QueryLogoutException(LoggedinQuerySystem querySystem, string errorMessage)
		{
			QuerySystem = querySystem;
			ErrorMessage = errorMessage;
		}
	}
}

namespace org.fentetix.client.query
{
	/// <summary>
	/// Summary description for QueryLogoutProfile.
	/// </summary>
	public class QueryLogoutProfile
	{
		public readonly bool Result;
		public readonly QuerySource QuerySystem;

		/// <summary>
		/// Query Logut Profile
		/// </summary>
		/// <param name="result">result</param>
		/// <param name="querySystem">querySystem</param>
		public QueryLogoutProfile(bool result, QuerySource querySystem)
		{
			Result = result;
			QuerySystem = querySystem;
		}
	}
}

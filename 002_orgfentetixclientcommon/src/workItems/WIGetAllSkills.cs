/*
 * Fetches skills from the SystemAdminAPI web service as a network work item and returns the Skill
 * array as the result.
 */
using org.fentetix.client.ws.SystemAdminAPI;
using org.fentetix.cmcf;

namespace org.fentetix.client.common.workItems
{
	public class WIGetAllSkills : NetworkWorkItem
	{
		// Instance fields
		private bool myIncludeInactive;

		public WIGetAllSkills(bool includeInactive,
			uint priority, uint maxRetries, uint retryInterval)
			: base(priority, maxRetries, retryInterval)
		{
			// Passed as is to getAllSkills as its first argument, ahead of the shared CMM
			// instance's security token.
			myIncludeInactive = includeInactive;
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetAllSkills();
		}

		private object GetAllSkills()
		{
			SystemAdminAPIService systemAdminAPI = new SystemAdminAPIService();
			Util.FixUpWebSvc(systemAdminAPI);

			Skill[] skills = null;

			// make the call to get the active skills
			skills = systemAdminAPI.getAllSkills(
				myIncludeInactive, CMCFManager.GetInstance().CMM.SecurityToken);
			return skills;
		}
	}
}

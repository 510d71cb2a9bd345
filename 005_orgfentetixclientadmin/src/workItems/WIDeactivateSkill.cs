/*
 * Work item that deactivates a skill through removeSkill on the system admin service and returns
 * null when done.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIDeactivateSkill : NetworkWorkItem
    {
        private string mySkillId;

        public WIDeactivateSkill(string skillId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            mySkillId = skillId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.DeactivateSkill();
        }

        private object DeactivateSkill()
        {
            // New proxy each run, passed through Util.FixUpWebSvc before use.
            org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService systemAdminAPI =
                new org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(systemAdminAPI);

            // The token is read at execution time; any exception propagates.
            systemAdminAPI.removeSkill(mySkillId,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}

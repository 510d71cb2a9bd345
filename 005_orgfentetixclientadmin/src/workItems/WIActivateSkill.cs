/*
 * Work item that activates one skill through the system admin service and returns null on
 * completion.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIActivateSkill : NetworkWorkItem
    {
        private string mySkillId;

        public WIActivateSkill(string skillId,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            mySkillId = skillId;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.ActivateSkill();
        }

        private object ActivateSkill()
        {
            // New proxy each run, passed through Util.FixUpWebSvc before the call.
            org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService systemAdminAPI =
                new org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(systemAdminAPI);

            // The token is read at execution time; a thrown service error propagates to the caller
            // of ExecNetworkWorkItem.
            systemAdminAPI.activateSkill(mySkillId,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}

/*
 * Retrieves one skill profile by id from the SystemAdminAPI service as a network work item. The
 * proxy is created and prepared with Util.FixUpWebSvc on each execution. The returned SkillProfile
 * is passed back as the result.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetSkill : NetworkWorkItem
    {
        private string mySkillID;
        public WIGetSkill
        (
            string skillID,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            mySkillID = skillID;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return GetSkill();
        }


        private object
        GetSkill
        (
        )
        {
            ws.SystemAdminAPI.SystemAdminAPIService wsService =
                new ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(wsService);

            ws.SystemAdminAPI.SkillProfile result = null;
            // The token is read from CMCFManager at execution time; service exceptions are not
            // caught.
            result =  wsService.getSkill(mySkillID, CMCFManager.GetInstance().CMM.SecurityToken);
            return result;
        }
    }
}

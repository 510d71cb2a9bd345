/*
 * Updates a skill's name and description through the SystemAdminAPI modifySkill operation. The
 * skill id and new text are fixed at construction. The current security token is read at
 * execution. The method always returns null.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIUpdateSkill : NetworkWorkItem
    {
        private string mySkillName;
        private string mySkillDescr;
        private string mySkillId;

        public WIUpdateSkill
        (
            string skillId,
            string skillName,
            string skillDescr,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            mySkillId = skillId;
            mySkillDescr = skillDescr;
            mySkillName = skillName;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return UpdateSkill();
        }


        private object
        UpdateSkill
        (
        )
        {
            ws.SystemAdminAPI.SystemAdminAPIService wsService =
                   new ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(wsService);

            // A service exception passes straight to the invoker; there is no catch or logging in
            // this class.
            wsService.modifySkill(mySkillId,
                                mySkillName,
                                mySkillDescr,
                                CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}

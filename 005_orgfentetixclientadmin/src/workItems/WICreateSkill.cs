/*
 * Work item that creates a skill from a name and a description through the system admin service.
 * It returns the new skill's ID string.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WICreateSkill : NetworkWorkItem
    {
        private string mySkillName;
        private string mySkillDescr;

        public WICreateSkill(string skillName, string skillDescr,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            mySkillName = skillName;
            mySkillDescr = skillDescr;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.CreateAgencySkill();
        }

        /// <summary>
        /// Skills go through SystemAdminAPIService, not the agency service, despite the method
        /// name.
        /// </summary>
        private object CreateAgencySkill()
        {
            org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService systemAdminAPI =
                new org.fentetix.client.ws.SystemAdminAPI.SystemAdminAPIService();

            Util.FixUpWebSvc(systemAdminAPI);

            // string.Empty is overwritten by the reply before it is returned; a thrown service
            // error leaves this method with no result.
            string skillId = string.Empty;
            skillId = systemAdminAPI.createSkill(mySkillName, mySkillDescr,
                    CMCFManager.GetInstance().CMM.SecurityToken);
            return skillId;
        }
    }
}

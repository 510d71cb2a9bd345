using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    /// <summary>
    /// Sends the list of skill ids for an agency to the AgencyAdminAPI setAgencySkills operation.
    /// Both values are captured in the constructor, and the current security token is added when
    /// the item executes. The method always returns null, so only an exception signals failure.
    /// </summary>
    public class WISetAgencySkills : NetworkWorkItem
    {
        private string myAgencyId;
        /// <summary>
        /// The caller's array is kept by reference; its contents are read only when the call is
        /// made.
        /// </summary>
        private string[] mySkillIds;

        public WISetAgencySkills
        (
            string agencyId,
            string[] skillIds,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myAgencyId = agencyId;
            mySkillIds = skillIds;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return SetAgencySkills();
        }


        private object
        SetAgencySkills
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                new ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(wsService);

            wsService.setAgencySkills(myAgencyId,
                                  mySkillIds,
                                  CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }
}

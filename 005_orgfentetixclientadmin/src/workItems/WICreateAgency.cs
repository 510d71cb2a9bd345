/*
 * Work item that creates an agency through createAgency2. It unpacks the stored Agency object into
 * individual field values and adds role and skill ID arrays. It derives an agency ID string
 * locally and returns the ID string the service replies with.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WICreateAgency : NetworkWorkItem
    {
        /// <summary>
        /// Agency object read field by field only when the item runs, so later edits to it before
        /// execution are included.
        /// </summary>
        private org.fentetix.client.ws.AgencyAdminAPI.Agency myAgency;
        /// <summary>
        /// Role and skill ID arrays are forwarded by reference, with no local null or empty check.
        /// </summary>
        private string[] myRoleIds;
        private string[] mySkillIds;

        public WICreateAgency(org.fentetix.client.ws.AgencyAdminAPI.Agency agency,
            string[] roleIds, string[] skillIds, 
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myAgency = agency;
            myRoleIds = roleIds;
            mySkillIds = skillIds;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.CreateAgency();
        }

        private object CreateAgency()
        {
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdminAPI =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdminAPI);

            // The short name and jurisdiction state are joined with a dot. For example, "ABC" and
            // "XY" give "ABC.XY". A null part becomes empty under string concatenation, so a null
            // short name with "XY" gives ".XY".
            string agencyId = myAgency.agencyShortName + "." + myAgency.jurisdictionState;

            // The derived agencyId sits between disciplineId and faxNumber in the argument list;
            // moving it shifts every later string argument without a compile error.
            string theAgencyId = agencyAdminAPI.createAgency2(myAgency.agencyName, myAgency.agencyShortName, myAgency.agencyDiscription,
                myAgency.agencyPhone, myAgency.agencyAlternatePhone, myAgency.addressStreet, myAgency.addressCity, myAgency.addressState, myAgency.addressZip,
                myAgency.jurisdictionState, myAgency.jurisdiction, myAgency.disciplineId, agencyId,  
                myAgency.faxNumber, myRoleIds, mySkillIds, CMCFManager.GetInstance().CMM.SecurityToken);

            // The result is the ID returned by the service, which need not equal the locally built
            // agencyId.
            return theAgencyId;
        }
    }
}

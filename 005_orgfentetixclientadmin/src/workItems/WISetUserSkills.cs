/*
 * Sends a user's skill assignments within an agency to the UserAdminAPI setUserSkills operation.
 * The constructor records separate remove and add lists of skill ids. The call sends the user id,
 * the agency id and the add list, together with the security token read at execution time. The
 * result is always null.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WISetUserSkills : NetworkWorkItem
    {
        private string myUserId;
        private string myAgencyId;
        /// <summary>
        /// Kept from the constructor but not sent by the setUserSkills call below.
        /// </summary>
        private string[] myRemoveSkillIds;
        private string[] myAddSkillIds;

        public WISetUserSkills
        (
            string userId,
            string agencyId,
            string[] removeSkillIds,
            string[] addSkillIds,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myUserId = userId;
            myAgencyId = agencyId;
            myRemoveSkillIds = removeSkillIds;
            myAddSkillIds = addSkillIds;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return AddUserSkills();
        }


        private object
        AddUserSkills
        (
        )
        {
            ws.UserAdminAPI.UserAdminAPIService wsService =
                new ws.UserAdminAPI.UserAdminAPIService();

            Util.FixUpWebSvc(wsService);

            // The add array is passed by reference as stored, so edits the caller made to it after
            // construction are included.
            wsService.setUserSkills(myUserId,
                                  myAgencyId,
                                  myAddSkillIds,
                                  CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }

}

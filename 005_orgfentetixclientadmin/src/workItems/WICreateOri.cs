/*
 * Work item that creates an ORI record for an agency through the agency admin service. It sends
 * the code, its description and its type, and returns the ORI object the service sends back.
 */
using org.fentetix.cmcf;
using org.fentetix.client.gui;
using org.fentetix.client.ws.AgencyAdminAPI;

namespace org.fentetix.client.admin.workItems
{
    public class WICreateOri : NetworkWorkItem
    {
        private string myAgencyId;
        private string myOri;
        private string myOriDescr;
        private string myOriType;

        /// <summary>
        /// Constructor order is agency ID, ori, description, type, matching the order passed to
        /// createORI.
        /// </summary>
        public WICreateOri(string agencyId, string ori, string oriDescription, string oriType,
            uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myAgencyId = agencyId;
            myOri = ori;
            myOriDescr = oriDescription;
            myOriType = oriType;
        }

        protected override object ExecNetworkWorkItem()
        {
            return this.CreateOri();
        }

        private object CreateOri()
        {
            // New proxy per execution, passed through Util.FixUpWebSvc before use.
            org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService agencyAdminAPI =
                new org.fentetix.client.ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(agencyAdminAPI);

            // The null start value is replaced by the service reply, so a normal return always
            // yields what createORI gave.
            ORI newOri = null;
            newOri = agencyAdminAPI.createORI(myAgencyId, myOri, myOriDescr, myOriType,
                CMCFManager.GetInstance().CMM.SecurityToken);
            return newOri;
        }
    }
}

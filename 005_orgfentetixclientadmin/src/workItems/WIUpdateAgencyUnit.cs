/*
 * Modifies an agency unit's name and description through the AgencyAdminAPI modifyAgencyUnit
 * operation. The unit id and agency id identify the unit, and all four values are captured at
 * construction. The security token is read when the item executes. The method always returns null,
 * so failure appears only as an exception.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIUpdateAgencyUnit : NetworkWorkItem
    {
        private string myUnitName;
        private string myUnitDescr;
        private string myUnitId;
        private string myAgencyID;

        public WIUpdateAgencyUnit
        (
            string unitId,
            string agencyId,
            string unitName,
            string unitDescr,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myAgencyID = agencyId;
            myUnitId = unitId;
            myUnitDescr = unitDescr;
            myUnitName = unitName;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return UpdateAgencyUnit();
        }


        private object
        UpdateAgencyUnit
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                new ws.AgencyAdminAPI.AgencyAdminAPIService();

            Util.FixUpWebSvc(wsService);

            // The argument order is unit id first, then agency id, matching how the constructor
            // receives them.
            wsService.modifyAgencyUnit(myUnitId,
                                  myAgencyID,
                                  myUnitName,
                                  myUnitDescr,
                                  CMCFManager.GetInstance().CMM.SecurityToken);
            return null;
        }
    }

}

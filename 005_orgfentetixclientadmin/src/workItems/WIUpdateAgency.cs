/*
 * Pushes every editable field of an Agency object to the AgencyAdminAPI updateAgency2 operation in
 * one call. The agency object is stored at construction and read field by field only when the item
 * executes. One argument is derived from the object rather than copied from it. The method always
 * returns null.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIUpdateAgency : NetworkWorkItem
    {
        /// <summary>
        /// Refers to the caller's object, not a snapshot, so field changes made after construction
        /// but before execution are sent.
        /// </summary>
        private ws.AgencyAdminAPI.Agency myAgency;

        public WIUpdateAgency
        (
            ws.AgencyAdminAPI.Agency agency,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myAgency = agency;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return UpdateAgency();
        }


        private object
        UpdateAgency
        (
        )
        {
            ws.AgencyAdminAPI.AgencyAdminAPIService wsService =
                new ws.AgencyAdminAPI.AgencyAdminAPIService();
            
            
            Util.FixUpWebSvc(wsService);

            // Joins the short name and jurisdiction state with a dot; for example, short name
            // "ABC" and state "TX" give "ABC.TX". A null field contributes an empty string under
            // C# concatenation, so null state gives "ABC.". The value goes in the argument slot
            // after disciplineId.
            string str=myAgency.agencyShortName+"."+myAgency.jurisdictionState;
            wsService.updateAgency2(myAgency.agencyId,
                                    myAgency.agencyName,
                                    myAgency.agencyShortName,
                                    myAgency.agencyDiscription,
                                    myAgency.agencyPhone,
                                    myAgency.agencyAlternatePhone,
                                    myAgency.addressStreet,
                                    myAgency.addressCity,
                                    myAgency.addressState,
                                    myAgency.addressZip,
                                    myAgency.jurisdictionState,
                                    myAgency.jurisdiction,
                                    myAgency.disciplineId,
                                    str,
                                    myAgency.faxNumber,
                                    CMCFManager.GetInstance().CMM.SecurityToken);

            // Nothing from updateAgency2 is passed on; failure is reported only by an exception.
            return null;
        }
    }
}

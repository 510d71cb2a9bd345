/*
 * Internal work item that starts a gun query by serial number, manufacturer and caliber through
 * the LEQueryAPIJAXWSService proxy and returns the service's string reply.
 */
namespace org.fentetix.client.query.workItems
{
    using org.fentetix.cmcf;
    using org.fentetix.cmcf.cmm;

    internal class WIStartGunQuery : StartQueryWorkItem
    {
        public WIStartGunQuery(QueryCriteria queryCriteria, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) : base(queryCriteria, ref cmm, priority, maxRetries, retryInterval)
        {
            this.myCmm = cmm;
            base.myQueryCriteria = queryCriteria;
        }

        protected override object StartQuery()
        {
            return this.StartGunQuery();
        }

        private string StartGunQuery()
        {
            string str = "";
            org.fentetix.client.ws.LEQueryJAXWSAPI.LEQueryAPIJAXWSService service = new org.fentetix.client.ws.LEQueryJAXWSAPI.LEQueryAPIJAXWSService();
            Util.FixUpWebSvc(service);
            string serialNumber = myQueryCriteria.SerialNumber;
            string manufacturer = myQueryCriteria.Manufacturer;
            string caliber = myQueryCriteria.Caliber;
            // Unlike the boat query, no State from the criteria is sent; the only state argument
            // is the one derived from SourceDB.
            var state = QueryManager.ParseQuerySystemToUserState(myQueryCriteria.SourceDB);
            string clientQueryId = myQueryCriteria.ClientQueryId;
            string securityToken = myCmm.SecurityToken;
            // The argument order must match the proxy's parameters; the first three are all
            // strings, so a swap would still compile.
            str = service.startGunQuery(serialNumber, manufacturer, caliber, state, clientQueryId, securityToken);
            return str;
        }
    }
}

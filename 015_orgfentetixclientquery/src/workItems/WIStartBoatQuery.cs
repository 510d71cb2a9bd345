/*
 * Internal work item that starts a boat query through the LEQueryAPIJAXWSService proxy and returns
 * the service's string reply; the proxy is rebuilt and passed through Util.FixUpWebSvc on each
 * run.
 */
namespace org.fentetix.client.query.workItems
{
    using org.fentetix.cmcf;
    using org.fentetix.cmcf.cmm;

    internal class WIStartBoatQuery : StartQueryWorkItem
    {
        public WIStartBoatQuery(QueryCriteria queryCriteria, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) : base(queryCriteria, ref cmm, priority, maxRetries, retryInterval)
        {
            this.myCmm = cmm;
            base.myQueryCriteria = queryCriteria;
        }

        protected override object StartQuery()
        {
            return this.StartBoatQuery();
        }

        private string StartBoatQuery()
        {
            string str = "";
            org.fentetix.client.ws.LEQueryJAXWSAPI.LEQueryAPIJAXWSService service = new org.fentetix.client.ws.LEQueryJAXWSAPI.LEQueryAPIJAXWSService();
            Util.FixUpWebSvc(service);
            string boatRegistration = myQueryCriteria.BoatRegistration;
            string boatHullNumber = myQueryCriteria.BoatHullNumber;
            string ownerAppliedNumber = myQueryCriteria.OwnerAppliedNumber;
            // Two state values go out: the criteria's own State and, next, the one
            // QueryManager.ParseQuerySystemToUserState derives from SourceDB.
            string state = myQueryCriteria.State;
            var state1 = QueryManager.ParseQuerySystemToUserState(myQueryCriteria.SourceDB);
            string clientQueryId = myQueryCriteria.ClientQueryId;
            string securityToken = myCmm.SecurityToken;
            // The locals are listed in the proxy's parameter order; most are strings, so
            // reordering them would still compile but send the wrong fields.
            str = service.startBoatQuery(boatRegistration, boatHullNumber, ownerAppliedNumber, state, state1, clientQueryId, securityToken);
            return str;
        }

    }
}

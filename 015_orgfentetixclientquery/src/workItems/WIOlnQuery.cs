/*
 * Query work item that starts an OLN query: StartQuery builds the request from the shared
 * QueryCriteria and sends it through the LEQueryServices proxy, returning the service's string
 * reply.
 */
namespace org.fentetix.client.query.workItems
{
    using org.fentetix.cmcf.cmm;

    public class WIOlnQuery : StartQueryWorkItem
    {
        public WIOlnQuery(QueryCriteria queryCriteria, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(queryCriteria, ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            base.myQueryCriteria = queryCriteria;
        }

        protected override object StartQuery()
        {
            return this.StartOlnQuery();
        }

        private string StartOlnQuery()
        {
            // A fresh proxy is built on every run and passed to Util.FixUpWebSvc before any
            // request is sent.
            org.fentetix.client.ws.LEQueryService.LEQueryServices svc = new org.fentetix.client.ws.LEQueryService.LEQueryServices();
            org.fentetix.cmcf.Util.FixUpWebSvc(svc);
            org.fentetix.client.ws.LEQueryService.olnQueryProperties oln = new org.fentetix.client.ws.LEQueryService.olnQueryProperties();
            oln.oln = myQueryCriteria.Oln;
            oln.state = myQueryCriteria.State;
            oln.purposeCode = myQueryCriteria.PurposeCode;
            oln.userKey = myQueryCriteria.ClientQueryId;
            oln.requestPicture = myQueryCriteria.RequestPicture;
            // IsTranscript maps to requestTranscript; getQuerySystems, from the base class,
            // supplies the target systems.
            oln.requestTranscript = myQueryCriteria.IsTranscript;
            oln.systems = getQuerySystems(myQueryCriteria);
            oln.justification = myQueryCriteria.Justification;
            return svc.olnQuery(oln, myCmm.SecurityToken);
        }
    }
}

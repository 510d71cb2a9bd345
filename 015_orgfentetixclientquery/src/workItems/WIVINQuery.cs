/*
 * Work item that starts a VIN query: it fills a vinQueryProperties request from QueryCriteria and
 * returns the string reply of LEQueryServices.vinQuery.
 */
namespace org.fentetix.client.query.workItems
{
    using org.fentetix.cmcf.cmm;

    public class WIVINQuery : StartQueryWorkItem
    {
        public WIVINQuery(QueryCriteria queryCriteria, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(queryCriteria, ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            base.myQueryCriteria = queryCriteria;
        }

        protected override object StartQuery()
        {
            return this.StartVinQuery();
        }

        private string StartVinQuery()
        {
            org.fentetix.client.ws.LEQueryService.LEQueryServices svc = new org.fentetix.client.ws.LEQueryService.LEQueryServices();
            org.fentetix.cmcf.Util.FixUpWebSvc(svc);
            org.fentetix.client.ws.LEQueryService.vinQueryProperties v = new org.fentetix.client.ws.LEQueryService.vinQueryProperties();
            // The vin field is read from the VinOln property; no purpose code or transcript flag
            // is sent.
            v.vin = myQueryCriteria.VinOln;
            v.state = myQueryCriteria.State;
            v.requestPicture = myQueryCriteria.RequestPicture;
            v.userKey = myQueryCriteria.ClientQueryId;
            v.justification = myQueryCriteria.Justification;
            // getQuerySystems from the base class supplies the target systems; the token is read
            // from the controller when the query runs.
            v.systems = getQuerySystems(myQueryCriteria);
            return svc.vinQuery(v, myCmm.SecurityToken);
        }
    }
}

/*
 * Work item that starts a license plate query. It copies plate, state, expiration year, car type,
 * purpose code, picture request, client query id and justification from QueryCriteria into a
 * plateQueryProperties request and returns the LEQueryServices string reply.
 */
namespace org.fentetix.client.query.workItems
{
    using log4net;
    using org.fentetix.cmcf.cmm;
    using System.Reflection;

    public class WIStartPlateQuery : StartQueryWorkItem
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public WIStartPlateQuery(QueryCriteria queryCriteria, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(queryCriteria, ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myQueryCriteria = queryCriteria;
        }

        protected override object StartQuery()
        {
            return this.StartPlateQuery();
        }

        private string StartPlateQuery()
        {
            // A new proxy is built on each run and passed through Util.FixUpWebSvc before the
            // request is sent.
            org.fentetix.client.ws.LEQueryService.LEQueryServices svc = new org.fentetix.client.ws.LEQueryService.LEQueryServices();
            org.fentetix.cmcf.Util.FixUpWebSvc(svc);
            org.fentetix.client.ws.LEQueryService.plateQueryProperties p = new org.fentetix.client.ws.LEQueryService.plateQueryProperties();
            p.licensePlate = myQueryCriteria.LicensePlate;
            p.state = myQueryCriteria.State;
            p.expirationYear = myQueryCriteria.ExpirationYear;
            p.carType = myQueryCriteria.CarType;
            p.purposeCode = myQueryCriteria.PurposeCode;
            p.requestPicture = myQueryCriteria.RequestPicture;
            p.userKey = myQueryCriteria.ClientQueryId;
            p.justification = myQueryCriteria.Justification;
            // getQuerySystems from the base class picks the target systems from the same criteria;
            // no transcript flag is set for plates.
            p.systems = getQuerySystems(myQueryCriteria);
            return svc.plateQuery(p, myCmm.SecurityToken);
        }
    }
}

/*
 * Work item that starts a person query. It copies name, sex, race, purpose, transcript, picture
 * and state settings from the shared QueryCriteria into a personQueryProperties request, adds the
 * date of birth and target systems, and returns the LEQueryServices string reply.
 */
namespace org.fentetix.client.query.workItems
{
    using log4net;
    using org.fentetix.cmcf.cmm;
    using System;

    public class WIStartPersonQuery : StartQueryWorkItem
    {
        public WIStartPersonQuery(QueryCriteria queryCriteria, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(queryCriteria, ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myQueryCriteria = queryCriteria;
        }

        protected override object StartQuery()
        {
            return this.StartPersonQuery();
        }

        private string StartPersonQuery()
        {
            org.fentetix.client.ws.LEQueryService.LEQueryServices svc = new org.fentetix.client.ws.LEQueryService.LEQueryServices();
            org.fentetix.cmcf.Util.FixUpWebSvc(svc);
            org.fentetix.client.ws.LEQueryService.personQueryProperties p = new org.fentetix.client.ws.LEQueryService.personQueryProperties();
            p.lastName = myQueryCriteria.LastName;
            p.firstName = myQueryCriteria.FirstName;
            p.middleName = myQueryCriteria.MiddleName;
            p.sex = myQueryCriteria.Sex;
            p.race = myQueryCriteria.Race;
            p.purposeCode = myQueryCriteria.PurposeCode;
            p.userKey = myQueryCriteria.ClientQueryId;
            p.requestTranscript = myQueryCriteria.IsTranscript;
            p.justification = myQueryCriteria.Justification;
            p.requestPicture = myQueryCriteria.RequestPicture;
            p.state = myQueryCriteria.State;
            // The date of birth is joined as year-month-day and parsed: 1980, 7 and 4 give
            // 1980-7-4, which is July 4 1980. A missing or non-numeric part makes DateTime.Parse
            // throw FormatException before anything is sent.
            p.date = DateTime.Parse(myQueryCriteria.DobYear + "-" + myQueryCriteria.DobMonth + "-" + myQueryCriteria.DobDay);
            // Without this flag the generated proxy leaves the date out of the request.
            p.dateSpecified = true;
            p.systems = getQuerySystems(myQueryCriteria);
            return svc.personQuery(p, myCmm.SecurityToken);
        }
    }
}

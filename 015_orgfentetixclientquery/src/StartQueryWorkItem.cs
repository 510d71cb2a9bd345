using log4net;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Web.Services.Protocols;

namespace org.fentetix.client.query
{
    public abstract class StartQueryWorkItem : NetworkWorkItem
    {
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected CMMController myCmm;
        protected QueryCriteria myQueryCriteria;

        protected abstract Object StartQuery();

        public StartQueryWorkItem(QueryCriteria queryCriteria, ref CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myQueryCriteria = queryCriteria;
        }

        protected override object ExecNetworkWorkItem()
        {
            Object returnValObj = null;

            try
            {
                returnValObj = this.StartQuery();
            }
            catch (WebException e)
            {
                string errMsg = this.GetType().Name + " NetworkWorkItem ERROR: ";
                errMsg += e.Message;
                myLog.Error(errMsg, e);

                QueryStartException e2 = new QueryStartException(myQueryCriteria, errMsg);
                //We don't want to throw the same exception back because we cannot identify the
                //type of a WebException. Instead, we return a QueryStartException exception that has all
                //of the underlying information.
                this.RetryWorkItem(e2, errMsg);
            }
            catch (SoapException e)
            {
                string queryErrorCode = "";

                if (!e.Code.IsEmpty)
                {
                    queryErrorCode = e.Code.Name;
                }

                myLog.Error(e.Message, e);

                string detailText = e.Detail != null ? e.Detail.InnerText : e.Message;
                QueryStartException e2 = new QueryStartException(myQueryCriteria, detailText);
                //We don't want to throw the same exception back because we cannot identify the
                //type of a WebException. Instead, we return a QueryStartException exception that has all
                //of the underlying information.
                this.RetryWorkItem(e2, detailText);
            }

            return returnValObj;
        }

        protected ws.LEQueryService.querySystem[] getQuerySystems(QueryCriteria myQueryCriteria)
        {
            List<ws.LEQueryService.querySystem> sqs = new List<ws.LEQueryService.querySystem>();
            ws.LEQueryService.querySystem sq1 = new ws.LEQueryService.querySystem();
            sq1.id = QueryManager.ParseQuerySystemToUserState(myQueryCriteria.SourceDB);

            sqs.Add(sq1);

            if (myQueryCriteria.IsLINXNCR)
            {
                ws.LEQueryService.querySystem sq2 = new ws.LEQueryService.querySystem();
                sq2.id = "LINX";
                sqs.Add(sq2);
            }
            if (myQueryCriteria.IsLINXVA)
            {
                ws.LEQueryService.querySystem sq2 = new ws.LEQueryService.querySystem();
                sq2.id = "LINXHR";
                sqs.Add(sq2);
            }

            return sqs.ToArray();
        }
    }
}

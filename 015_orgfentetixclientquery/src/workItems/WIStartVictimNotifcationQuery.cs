/*
 * Work item that starts a victim notification query through the LEQueryAPIJAXWSService proxy. It
 * passes the VPO_ fields of QueryCriteria, the state derived from SourceDB, the client query id
 * and the current token, and returns the string reply.
 */
namespace org.fentetix.client.query.workItems
{
    using org.fentetix.cmcf.cmm;
    using System;

    public class WIStartVictimNotifcationQuery : StartQueryWorkItem
    {
        public WIStartVictimNotifcationQuery(QueryCriteria queryCriteria, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(queryCriteria, ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myQueryCriteria = queryCriteria;
        }

        protected override object StartQuery()
        {
            return this.StartVictimNotifcationQuery();
        }

        private string StartVictimNotifcationQuery()
        {
            bool vpo_service_dateSpecified = false;
            org.fentetix.client.ws.LEQueryJAXWSAPI.LEQueryAPIJAXWSService leQueryService = new org.fentetix.client.ws.LEQueryJAXWSAPI.LEQueryAPIJAXWSService();
            org.fentetix.cmcf.Util.FixUpWebSvc(leQueryService);
            // DateTime.MinValue stands for no service date; in that case the flag stays false and
            // the date is marked as not specified.
            if (myQueryCriteria.VPO_ServiceDate != DateTime.MinValue)
            {
                vpo_service_dateSpecified = true;
            }
            // Twelve positional arguments, mostly strings, must stay in the proxy's order.
            return leQueryService.startVictimNotifcationQuery(myQueryCriteria.VPO_OrderNumber, myQueryCriteria.VPO_ORI, myQueryCriteria.VPO_RespondentsName, myQueryCriteria.VPO_OfficersName, myQueryCriteria.VPO_OfficersID, myQueryCriteria.VPO_OfficersPhoneNumber, myQueryCriteria.VPO_ServiceORI, myQueryCriteria.VPO_ServiceDate, vpo_service_dateSpecified, QueryManager.ParseQuerySystemToUserState(myQueryCriteria.SourceDB), myQueryCriteria.ClientQueryId, myCmm.SecurityToken);
        }

    }
}

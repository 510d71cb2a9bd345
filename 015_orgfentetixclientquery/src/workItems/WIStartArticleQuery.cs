/*
 * Internal work item that starts an article query through the LEQueryAPIJAXWSService proxy and
 * returns the service's string reply.
 */
namespace org.fentetix.client.query.workItems
{
    using org.fentetix.client.ws.LEQueryJAXWSAPI;
    using org.fentetix.cmcf;
    using org.fentetix.cmcf.cmm;

    internal class WIStartArticleQuery : StartQueryWorkItem
    {
        public WIStartArticleQuery(QueryCriteria queryCriteria, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) : base(queryCriteria, ref cmm, priority, maxRetries, retryInterval)
        {
            this.myCmm = cmm;
            base.myQueryCriteria = queryCriteria;
        }

        protected override object StartQuery()
        {
            return this.StartArticleQuery();
        }

        private string StartArticleQuery()
        {
            string str = "";
            LEQueryAPIJAXWSService service = new LEQueryAPIJAXWSService();
            Util.FixUpWebSvc(service);
            // The arguments are positional: article type, serial number, owner-applied number, the
            // state that QueryManager.ParseQuerySystemToUserState derives from SourceDB, the
            // client query id and the current token. Several are strings, so a swapped pair would
            // still compile.
            str = service.startArticleQuery(myQueryCriteria.ArticleType, myQueryCriteria.SerialNumber, myQueryCriteria.OwnerAppliedNumber, QueryManager.ParseQuerySystemToUserState(myQueryCriteria.SourceDB), myQueryCriteria.ClientQueryId, myCmm.SecurityToken);
            return str;
        }

    }
}

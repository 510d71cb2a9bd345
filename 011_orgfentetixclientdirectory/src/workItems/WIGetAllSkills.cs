/*
 * Work item that fetches the full skill list from the search service when it runs. It
 * authenticates with the token of the CMM held by the CMCFManager singleton, and returns the
 * service's Skill array unchanged as an object.
 */
using System;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.SearchAPI;

namespace org.fentetix.client.directory.workItems
{
    public class WIGetAllSkills : NetworkWorkItem
    {
        public WIGetAllSkills(uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
        }

        protected override object ExecNetworkWorkItem()
        {
            return GetAllSkills();
        }

        private Object GetAllSkills()
        {
            SearchAPIService searchAPI = new SearchAPIService();
            org.fentetix.cmcf.Util.FixUpWebSvc(searchAPI);

            Skill[] returnValue = null;
            returnValue = searchAPI.getAllSkills(CMCFManager.GetInstance().CMM.SecurityToken);

            return returnValue;
        }
    }
}

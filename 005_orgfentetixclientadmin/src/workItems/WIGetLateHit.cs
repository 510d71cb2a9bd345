/*
 * Runs the getLateHit query on the LEQueryAPI service with a search string plus an hours and
 * minutes pair, and returns the QueryReturnProfile array it produces. All three values are fixed
 * at construction; the token is read when the query runs.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
    public class WIGetLateHit : NetworkWorkItem
    {
        private string mySearchcriteria;
        /// <summary>
        /// Hours and minutes are stored exactly as given, with no range or sign check in this
        /// class.
        /// </summary>
        private int myHours;
        private int myMinutes;
       

        public WIGetLateHit
        (
            string search,
            int hours,
            int min,
            uint priority,
            uint maxRetries,
            uint retryInterval
         )
            :
            base(priority, maxRetries, retryInterval)
        {
            mySearchcriteria = search;
            myHours = hours;
            myMinutes = min;

        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            return Search();
        }


        private object
        Search
        (
        )
        {
            ws.LEQueryAPI.LEQueryAPIService wsService =
                new ws.LEQueryAPI.LEQueryAPIService();

            Util.FixUpWebSvc(wsService);

           ws.LEQueryAPI.QueryReturnProfile[] result = null;
            // The pre-assigned null is always overwritten here, so the result is whatever the
            // service returns.
            result = wsService.getLateHit(
                                  mySearchcriteria,
				  myHours,
				  myMinutes,
                                  CMCFManager.GetInstance().CMM.SecurityToken);

            return result;

        }
    }
}

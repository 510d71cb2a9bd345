using System.Reflection;
using log4net;
using org.fentetix.client.common;
using org.fentetix.client.ws.SearchAPI;

namespace org.fentetix.client.admin
{
    /// <summary>
    /// Summary description for AdminManager.
    /// </summary>
    public class AdminManager
    {
        // must be the first singleton attribute read to prevent circular loops
        private static AdminManager myInstance = null;

        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private object myLockObject = new object();

        private AdminManager()
        {
        }

        public static AdminManager GetInstance()
        {
            if (myInstance == null)
            {
                myInstance = new AdminManager();
            }
            return myInstance;
        }
    }
}

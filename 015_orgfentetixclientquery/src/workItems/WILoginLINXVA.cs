/*
 * Follows the same flow as the LINXNCR login but calls QueryLoginManager.LoginLINXVA; the result
 * comes back unchanged as an object.
 */
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.query.workItems
{
    public class WILoginLINXVA : QuerySystemLoginWorkItem
    {
        private readonly string myQueryPassword;

        /// <summary>
        /// cmm arrives by value and is then passed by ref to the base constructor, which can only
        /// rebind this local parameter.
        /// </summary>
        public WILoginLINXVA(string queryUserId, string queryPassword, CMMController cmm)
            : base(ref cmm)
        {
            myQueryUserId = queryUserId;
            myQueryPassword = queryPassword;
        }

        protected override object ExecNetworkWorkItem()
        {
            return LoginLINXVA();
        }

        private object LoginLINXVA()
        {
            QueryLoginManager queryLoginManager = new QueryLoginManager();
            return queryLoginManager.LoginLINXVA(myQueryUserId, myQueryPassword, myCmm.SecurityToken);
        }

    }
}

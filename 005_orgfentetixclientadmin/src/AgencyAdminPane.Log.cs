/*
 * Gives every instance of the agency admin pane one shared log4net logger.
 */
namespace org.fentetix.client.admin {
    using System.Windows.Forms;
    using org.fentetix.cmcf.dwm;
    using org.fentetix.cmcf;
    using log4net;
    using org.fentetix.cmcf.cmm;
    using MessageCarrier = org.fentetix.cmcf.cmm.MessageCarrier;

    public partial class AgencyAdminPane : AdminPane {
        /// <summary>
        /// In this static initializer, DeclaringType resolves to AgencyAdminPane, so log output is
        /// named after this class.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}

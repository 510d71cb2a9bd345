/*
 * Extends the partial UserAdminPane with a logger for the class and a three-state status enum.
 */
using System.Windows.Forms;
using log4net;
using System.Reflection;


namespace org.fentetix.client.admin
{
    public partial class UserAdminPane : AdminPane
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region public nested classes

        /// <summary>
        /// NotFinished is pinned to 0, so a default-initialised CompletionStatus reads as
        /// NotFinished; Completed follows as 1 and Failed as 2.
        /// </summary>
        public enum CompletionStatus
        {
            NotFinished = 0,
            Completed,
            Failed
        };

        #endregion

    }
}

using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Lets code that has no hold of the control center ask for a pane to come up: the control
    /// center handles ActivationRequested by showing (and, if needed, creating) the pane of the
    /// button type. The request is handled before RequestActivation returns, on the control
    /// center's thread.
    /// </summary>
    public static class WorkPaneControlRequester
    {
        #region Delegates and Events
        public delegate void ActivationRequestedDelegate(ButtonTypes buttonType);

        /// <summary>Raised for every request; the control center shows the pane of the button type.</summary>
        public static event ActivationRequestedDelegate ActivationRequested;
        #endregion

        #region Private Member Variables
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Public Methods
        public static void RequestActivation(ButtonTypes buttonType)
        {
            ActivationRequestedDelegate handler = ActivationRequested;
            if (handler == null)
            {
                myLog.Warn("No one shows the pane of " + buttonType);
                return;
            }
            try
            {
                Form controlCenter = WorkPaneManager.GetInstance().ControlCenterForm;
                if (controlCenter != null && controlCenter.IsHandleCreated && controlCenter.InvokeRequired)
                {
                    controlCenter.Invoke(handler, new object[] { buttonType });
                }
                else
                {
                    handler(buttonType);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error activating the pane of " + buttonType, ex);
            }
        }
        #endregion
    }
}

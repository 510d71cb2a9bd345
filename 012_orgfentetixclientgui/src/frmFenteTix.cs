using System;
using System.Windows.Forms;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Base form of the program. Its static part applies the current colour scheme and font to
    /// forms and controls (frmFenteTix.ColorScheme.cs).
    /// </summary>
    public partial class frmFenteTix : Form
    {
        #region Constructors
        public frmFenteTix()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Flashes the form's caption until StopFlashing is called on the FlashManager or, if
        /// stopWhenActivated, until the user activates the form. May be called from any thread.
        /// </summary>
        public void StartFlashingUntilStopped(bool stopWhenActivated)
        {
            FlashManager.StartFlashing(this, true, stopWhenActivated);
        }
        #endregion

        #region Public Properties
        /// <summary>The lanes a lane editor dialog (part 004) returns to its caller; none for other forms.</summary>
        public virtual org.fentetix.client.common.LaneConfigData LanesLayoutAndStatusInfo
        {
            get { return null; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// A modal form that is hidden ends its dialog (as on .NET): under Mono only a dialog result
        /// closes it, and so enables again the windows its ShowDialog disabled.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Modal && !Visible && DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.Cancel;
            }
        }
        #endregion
    }
}

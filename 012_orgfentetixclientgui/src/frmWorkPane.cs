using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.common;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Base of every work pane: a window that the WorkPaneManager shows, docks beside the control
    /// center or lets float.
    /// </summary>
    public class frmWorkPane : frmFenteTix
    {
        #region Private Member Variables
        private bool myIsDocked;
        private bool myIsModalDialog;
        private bool myHideOnClose;
        private bool myIsPlacedDocked;
        private Rectangle myFloatingBounds;
        private FormBorderStyle myFloatingBorderStyle;
        private bool myFloatingShowInTaskbar;
        private Rectangle myDockedBounds;
        #endregion

        #region Constructors
        /// <summary>A floating work pane that shows in the taskbar.</summary>
        public frmWorkPane()
            : this(false, true, false, false, false)
        {
        }

        /// <param name="doZOrder">Workpane should implement its own z-order manager if true.</param>
        /// <param name="showInTaskBar">Workpane should appear in the taskbar and be in the Alt-Tab dialog box.</param>
        /// <param name="isDocked">Workpane is docked beside the control center if true.</param>
        /// <param name="isModalDialog">Workpane will be 'sited' on its owner and cannot be moved outside the owner's bounds.</param>
        /// <param name="hideOnClose">Workpane is hidden, not closed, when the user closes it (the pane is kept for reuse).</param>
        public frmWorkPane(bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog, bool hideOnClose)
        {
            myIsDocked = isDocked;
            myIsModalDialog = isModalDialog;
            myHideOnClose = hideOnClose;
            ShowInTaskbar = showInTaskBar;
            // The panes are laid out for this font (their designers' AutoScaleBaseSize 9x22 and
            // AutoScaleDimensions 11x24 are its size): they are scaled only as much as a substitute
            // font's size differs from it.
            Font = new Font("Microsoft Sans Serif", 14.25F);
            // The way back from full screen (Esc, Shift+F11) works wherever the focus is.
            KeyPreview = true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// True when the pane sits beside the control center. Changing it on a shown pane docks or
        /// undocks it at once.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDocked
        {
            get { return myIsDocked; }
            set
            {
                if (myIsDocked == value)
                {
                    return;
                }
                myIsDocked = value;
                if (Visible && !IsDisposed)
                {
                    WorkPaneManager.GetInstance().DockingChanged(this);
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>Flashes the pane's caption; if untilStopped, until StopFlashing, else a few times.</summary>
        public void StartFlashing(bool untilStopped)
        {
            FlashManager.StartFlashing(this, untilStopped, false);
        }

        public void StopFlashing()
        {
            FlashManager.StopFlashing(this);
        }

        /// <summary>Anchors the pane's panels so they follow its size; called when the pane loads.</summary>
        public virtual void AnchorPanels()
        {
        }
        #endregion

        #region Internal Methods
        /// <summary>Puts the pane, borderless and out of the taskbar, on the given bounds beside the control center.</summary>
        internal void PlaceDocked(Rectangle bounds)
        {
            if (!myIsPlacedDocked)
            {
                myFloatingBounds = Bounds;
                myFloatingBorderStyle = FormBorderStyle;
                myFloatingShowInTaskbar = ShowInTaskbar;
                myIsPlacedDocked = true;
            }
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            // A pane not yet shown takes this place once loaded (scaled, panels anchored): its anchored controls then follow it.
            myDockedBounds = bounds;
            if (Created)
            {
                Bounds = bounds;
            }
        }

        /// <summary>Gives an undocked pane back the border, taskbar entry and bounds it had before it was docked.</summary>
        internal void RestoreFloating()
        {
            if (!myIsPlacedDocked)
            {
                return;
            }
            myIsPlacedDocked = false;
            FormBorderStyle = myFloatingBorderStyle;
            ShowInTaskbar = myFloatingShowInTaskbar;
            Bounds = myFloatingBounds;
        }
        #endregion

        #region Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AnchorPanels();
            if (myIsPlacedDocked)
            {
                Bounds = myDockedBounds;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A modal pane is hidden by its dialog's end; cancelling would keep its dialog from ending.
            if (myHideOnClose && !Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// In full screen, Esc or Shift+F11 shows the control center again with this pane docked
        /// beside it, unless the pane's own KeyDown handler has left full screen already (or has
        /// just entered it).
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool wasFullScreen = WindowMode.fullscreen.Equals(Session.GetInstance()[Session.WINDOW_MODE]);
            base.OnKeyDown(e);
            if ((e.KeyData == Keys.Escape || e.KeyData == (Keys.F11 | Keys.Shift))
                && wasFullScreen && WindowMode.fullscreen.Equals(Session.GetInstance()[Session.WINDOW_MODE])
                && WorkPaneManager.GetInstance().ActiveWorkPane == this)
            {
                WorkPaneManager.GetInstance().SetWindowMode(WindowMode.docked, WindowMode.undocked);
                WorkPaneManager.GetInstance().BringActiveWorkPaneToTop();
                e.Handled = true;
            }
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            if (myIsModalDialog && Owner != null && WindowState == FormWindowState.Normal)
            {
                Rectangle owner = Owner.Bounds;
                int left = Math.Max(owner.Left, Math.Min(Left, owner.Right - Width));
                int top = Math.Max(owner.Top, Math.Min(Top, owner.Bottom - Height));
                if (left != Left || top != Top)
                {
                    Location = new Point(left, top);
                }
            }
        }
        #endregion
    }
}

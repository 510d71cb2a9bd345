using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.common;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Hosts the work panes of the program: shows them, docks them beside the control center
    /// (one docked pane is visible at a time), keeps track of the active one, sizes them to the
    /// screen and switches the window mode (kept in the session under Session.WINDOW_MODE).
    /// The start hands it the control center form.
    /// </summary>
    public class WorkPaneManager
    {
        #region Delegates and Events
        public delegate void WindowModeEventHandler(object sender, WindowModeEventArgs e);
        private delegate void DisplayWorkPaneDelegate(frmWorkPane workPane);
        private delegate void TurnOffAlertDelegate(ButtonTypes buttonType);

        /// <summary>Raised after SetWindowMode has changed the window mode.</summary>
        public event WindowModeEventHandler WindowModeChanged;
        #endregion

        #region Private Member Variables
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly object mySyncLock = new object();
        private static WorkPaneManager myInstance;

        private ArrayList myWorkPanes;
        private frmWorkPane myActiveWorkPane;
        private Form myControlCenterForm;
        #endregion

        #region Constructors
        private WorkPaneManager()
        {
            myWorkPanes = new ArrayList();
            Session.GetInstance().Update(Session.WINDOW_MODE, WindowMode.undocked);
        }

        public static WorkPaneManager GetInstance()
        {
            lock (mySyncLock)
            {
                if (myInstance == null)
                {
                    myInstance = new WorkPaneManager();
                }
                return myInstance;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The control center (the main window). Docked work panes sit beside it and follow it when it moves;
        /// if it is an IControlCenter, TurnOffAlert reaches its button group.
        /// </summary>
        public Form ControlCenterForm
        {
            get { return myControlCenterForm; }
            set
            {
                if (myControlCenterForm != null)
                {
                    myControlCenterForm.Move -= new EventHandler(ControlCenterForm_Move);
                }
                myControlCenterForm = value;
                if (myControlCenterForm != null)
                {
                    myControlCenterForm.Move += new EventHandler(ControlCenterForm_Move);
                }
            }
        }

        /// <summary>The open work panes (frmWorkPane), in the order they were first displayed.</summary>
        public ArrayList WorkPanes
        {
            get { return myWorkPanes; }
        }

        /// <summary>The work pane displayed or activated last, or null.</summary>
        public frmWorkPane ActiveWorkPane
        {
            get { return myActiveWorkPane; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Shows a work pane and makes it the active one. A docked pane is placed beside the control
        /// center and the other docked panes are hidden.
        /// </summary>
        public void DisplayWorkPane(frmWorkPane workPane)
        {
            if (workPane == null)
            {
                return;
            }
            Control marshal = myControlCenterForm != null ? (Control)myControlCenterForm : workPane;
            if (marshal.IsHandleCreated && marshal.InvokeRequired)
            {
                marshal.Invoke(new DisplayWorkPaneDelegate(DisplayWorkPane), new object[] { workPane });
                return;
            }
            try
            {
                if (!myWorkPanes.Contains(workPane))
                {
                    myWorkPanes.Add(workPane);
                    workPane.Activated += new EventHandler(WorkPane_Activated);
                    workPane.FormClosed += new FormClosedEventHandler(WorkPane_FormClosed);
                }
                myActiveWorkPane = workPane;
                if (workPane.IsDocked)
                {
                    DockWorkPane(workPane);
                }
                if (workPane.WindowState == FormWindowState.Minimized)
                {
                    workPane.WindowState = FormWindowState.Normal;
                }
                workPane.Show();
                workPane.BringToFront();
                workPane.Activate();
            }
            catch (Exception ex)
            {
                myLog.Error("Error displaying work pane " + workPane.GetType(), ex);
            }
        }

        /// <summary>Turns off the alert of the control center's button for the pane type.</summary>
        public void TurnOffAlert(ButtonTypes buttonType)
        {
            IControlCenter controlCenter = myControlCenterForm as IControlCenter;
            if (controlCenter == null || controlCenter.ButtonGroup == null)
            {
                return;
            }
            if (myControlCenterForm.IsHandleCreated && myControlCenterForm.InvokeRequired)
            {
                myControlCenterForm.BeginInvoke(new TurnOffAlertDelegate(TurnOffAlert), new object[] { buttonType });
                return;
            }
            controlCenter.ButtonGroup.TurnOffAlert(GetButtonOf(buttonType));
        }

        /// <summary>The control center button that stands for a pane type (messages and chat rooms: Messaging; query results: Query).</summary>
        public static ButtonTypes GetButtonOf(ButtonTypes buttonType)
        {
            switch (buttonType)
            {
                case ButtonTypes.Chatroom:
                case ButtonTypes.OneToOneMessages:
                    return ButtonTypes.Messaging;
                case ButtonTypes.Query_Result:
                    return ButtonTypes.Query;
                default:
                    return buttonType;
            }
        }

        /// <summary>
        /// Sizes a work pane to its default size (the session's WP_DEFAULT_WIDTH/HEIGHT for its type,
        /// else its own size) scaled by the session's SIZE_RATIO and kept on the screen.
        /// </summary>
        public void SizeWorkPaneToScreen(frmWorkPane workPane)
        {
            string type = workPane.GetType().ToString();
            Size size = new Size(
                ToInt(Session.GetInstance().Get(Session.WP_DEFAULT_WIDTH + type), workPane.Width),
                ToInt(Session.GetInstance().Get(Session.WP_DEFAULT_HEIGHT + type), workPane.Height));
            workPane.Size = AdjustSizeToScreen(size);
        }

        /// <summary>Scales a size by the session's SIZE_RATIO (1 if unset) and keeps it within the screen's working area.</summary>
        public Size AdjustSizeToScreen(Size size)
        {
            double ratio = 1.0;
            object value = Session.GetInstance().Get(Session.SIZE_RATIO);
            if (value != null)
            {
                try
                {
                    ratio = Convert.ToDouble(value);
                }
                catch (Exception ex)
                {
                    myLog.Error("Invalid size ratio " + value, ex);
                }
            }
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            return new Size(
                Math.Min((int)Math.Round(size.Width * ratio), screen.Width),
                Math.Min((int)Math.Round(size.Height * ratio), screen.Height));
        }

        public void BringControlCenterToTop()
        {
            if (myControlCenterForm != null && !myControlCenterForm.IsDisposed)
            {
                myControlCenterForm.BringToFront();
            }
        }

        public void BringActiveWorkPaneToTop()
        {
            if (myActiveWorkPane != null && !myActiveWorkPane.IsDisposed)
            {
                myActiveWorkPane.BringToFront();
                myActiveWorkPane.Activate();
            }
        }

        /// <summary>Places the active work pane, if docked and not maximized, beside the control center again.</summary>
        public void MoveActiveDockedWorkPaneAlongWithControlCenter()
        {
            if (myActiveWorkPane != null && !myActiveWorkPane.IsDisposed && myActiveWorkPane.IsDocked
                && myActiveWorkPane.WindowState != FormWindowState.Maximized)
            {
                DockWorkPane(myActiveWorkPane);
            }
        }

        /// <summary>
        /// Sets the window mode: dockMode (docked or undocked) is applied to the active work pane;
        /// screenMode fullscreen hides the control center and maximizes the active pane, undocked
        /// shows the control center and restores the pane. The screen mode is kept in the session.
        /// </summary>
        public void SetWindowMode(WindowMode dockMode, WindowMode screenMode)
        {
            try
            {
                Session.GetInstance().Update(Session.WINDOW_MODE, screenMode);
                if (myActiveWorkPane != null && !myActiveWorkPane.IsDisposed)
                {
                    myActiveWorkPane.IsDocked = dockMode == WindowMode.docked;
                }
                if (screenMode == WindowMode.fullscreen)
                {
                    if (myControlCenterForm != null)
                    {
                        myControlCenterForm.Visible = false;
                    }
                    if (myActiveWorkPane != null && !myActiveWorkPane.IsDisposed)
                    {
                        myActiveWorkPane.WindowState = FormWindowState.Maximized;
                        myActiveWorkPane.BringToFront();
                    }
                }
                else
                {
                    if (myControlCenterForm != null)
                    {
                        myControlCenterForm.Visible = true;
                    }
                    if (myActiveWorkPane != null && !myActiveWorkPane.IsDisposed)
                    {
                        myActiveWorkPane.WindowState = FormWindowState.Normal;
                        MoveActiveDockedWorkPaneAlongWithControlCenter();
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error setting window mode " + dockMode + "/" + screenMode, ex);
            }
            WindowModeEventHandler handler = WindowModeChanged;
            if (handler != null)
            {
                handler(this, new WindowModeEventArgs(dockMode, screenMode));
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>Called by a work pane whose IsDocked changed while it is shown.</summary>
        internal void DockingChanged(frmWorkPane workPane)
        {
            if (workPane.IsDocked)
            {
                DockWorkPane(workPane);
            }
            else
            {
                workPane.RestoreFloating();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>Places the pane beside the control center, on its wider side, and hides the other docked panes.</summary>
        private void DockWorkPane(frmWorkPane workPane)
        {
            if (myControlCenterForm == null || myControlCenterForm.IsDisposed)
            {
                return;
            }
            Rectangle controlCenter = myControlCenterForm.Bounds;
            Rectangle screen = Screen.FromControl(myControlCenterForm).WorkingArea;
            Rectangle bounds;
            if (controlCenter.Left - screen.Left < screen.Right - controlCenter.Right)
            {
                bounds = new Rectangle(controlCenter.Right, controlCenter.Top, screen.Right - controlCenter.Right, controlCenter.Height);
            }
            else
            {
                bounds = new Rectangle(screen.Left, controlCenter.Top, controlCenter.Left - screen.Left, controlCenter.Height);
            }
            workPane.PlaceDocked(bounds);

            foreach (frmWorkPane other in myWorkPanes)
            {
                if (other != workPane && other.IsDocked && other.Visible)
                {
                    other.Hide();
                }
            }
        }

        private static int ToInt(object value, int defaultValue)
        {
            try
            {
                return value == null ? defaultValue : Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        private void ControlCenterForm_Move(object sender, EventArgs e)
        {
            MoveActiveDockedWorkPaneAlongWithControlCenter();
        }

        private void WorkPane_Activated(object sender, EventArgs e)
        {
            myActiveWorkPane = (frmWorkPane)sender;
        }

        private void WorkPane_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmWorkPane workPane = (frmWorkPane)sender;
            workPane.Activated -= new EventHandler(WorkPane_Activated);
            workPane.FormClosed -= new FormClosedEventHandler(WorkPane_FormClosed);
            myWorkPanes.Remove(workPane);
            if (myActiveWorkPane == workPane)
            {
                myActiveWorkPane = myWorkPanes.Count > 0 ? (frmWorkPane)myWorkPanes[myWorkPanes.Count - 1] : null;
            }
        }
        #endregion
    }
}

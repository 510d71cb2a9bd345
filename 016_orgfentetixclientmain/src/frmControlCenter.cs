/*
 * The main window builds its buttons from two XML settings. Main buttons fill a grid of
 * MaxButtonsAcross by MaxButtonsDown places, with overflow behind a More menu, and side buttons
 * are sized into even rows below. Every click goes through Button_Click: Night, FullScreen,
 * Minimize and More act on the window, and any other button opens a work pane that is created
 * lazily, cached per button type and shown by WorkPaneManager. The constructor registers the form
 * with WorkPaneManager and subscribes to WorkPaneControlRequester and QueryManager events, which
 * Dispose removes. Closing saves the window position and disposes CMCFManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using log4net;

using org.fentetix.client.common;
using org.fentetix.client.admin;
using org.fentetix.client.directory;
using org.fentetix.client.gui;
using org.fentetix.client.incidents;
using org.fentetix.client.messaging;
using org.fentetix.client.query;
using org.fentetix.cmcf;

namespace org.fentetix.client.main
{
    /// <summary>
    /// The control center, the program's main window: the signed-in user, the main buttons (those
    /// that don't fit go behind More) and the side buttons, as ClientConfig configures them. A
    /// button opens its work pane through the WorkPaneManager, which docks it beside this window.
    /// </summary>
    public class frmControlCenter : frmFenteTix, IControlCenter
    {
        #region logging
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Constants
        /// <summary>
        /// Pixel sizes shared by the grid layout in CreateButtons and the side panel's designer
        /// height; with 3 places across, the window is 6 + 3 * (100 + 6) = 324 wide.
        /// </summary>
        private const int BUTTON_WIDTH = 100;
        private const int BUTTON_HEIGHT = 72;
        private const int SIDE_BUTTON_HEIGHT = 40;
        private const int SIDE_BUTTON_MIN_WIDTH = 70;
        private const int BUTTON_GAP = 6;
        /// <summary>
        /// The two values the Night button alternates ClientConfig.ColorScheme between.
        /// </summary>
        private const string NIGHT_SCHEME = "Night";
        private const string DAY_SCHEME = "Day";
        #endregion

        #region Private Member Variables
        /// <summary>The work pane each button opens, created on its first click; each part adds its own.</summary>
        private static readonly Dictionary<ButtonTypes, Func<frmWorkPane>> myWorkPaneCreators = new Dictionary<ButtonTypes, Func<frmWorkPane>>
        {
            { ButtonTypes.Admin, () => new frmAdmin(false, false, true, false) },
            { ButtonTypes.Directory, () => new frmDirectory(false, false, true, false) },
            { ButtonTypes.Messaging, () => new frmMessaging(false, false, true, false) },
            { ButtonTypes.Query, () => new frmQuery(false, false, true, false) },
            { ButtonTypes.Incident, () => new frmIncidents() },
        };

        /// <summary>
        /// One pane per button type; a pane whose form was disposed is replaced on the next open,
        /// and QueryManager_OnQueryResponse reads the Query entry to see whether that pane is
        /// showing.
        /// </summary>
        private readonly Dictionary<ButtonTypes, frmWorkPane> myWorkPanes = new Dictionary<ButtonTypes, frmWorkPane>();
        private ButtonGroup myButtonGroup;
        /// <summary>
        /// Filled by CreateButtons in layout order; the count of myMoreButtons decides in CanAct
        /// whether More is enabled.
        /// </summary>
        private ArrayList myMainPanelButtons = new ArrayList();
        private ArrayList myMoreButtons = new ArrayList();
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label myUserLabel;
        private System.Windows.Forms.Panel myMainButtonPanel;
        private System.Windows.Forms.Panel mySideButtonPanel;
        private System.Windows.Forms.ContextMenuStrip myMoreMenu;
        #endregion

        #region Constructor/Dispose
        /// <summary>Creates the control center of the signed-in user and makes it the WorkPaneManager's.</summary>
        public frmControlCenter()
        {
            // Must run first: CreateButtons adds controls to the panels it creates, and
            // PlaceWindow reads their heights.
            InitializeComponent();
            myUserLabel.Text = CMCFManager.GetInstance().CMM.Username + "   " + Session.GetInstance()[Session.CURRENT_AGENCY_ID];

            myButtonGroup = new ButtonGroup(this);
            CreateButtons();
            // PlaceWindow comes after CreateButtons because its minimum height sums the panel
            // heights that CreateButtons sets.
            PlaceWindow();

            WorkPaneManager.GetInstance().ControlCenterForm = this;
            // These events belong to long-lived objects and would keep this form reachable;
            // Dispose unsubscribes with new delegate instances, which works because delegates
            // compare equal by target and method.
            WorkPaneControlRequester.ActivationRequested += new WorkPaneControlRequester.ActivationRequestedDelegate(WorkPaneControlRequester_ActivationRequested);
            QueryManager.GetInstance().OnQueryResponse += new QueryManager.QueryResponseEventHandler(QueryManager_OnQueryResponse);
            frmFenteTix.InitForm(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed only on an explicit dispose, so a disposed form stops receiving
            // activation requests and query responses.
            if (disposing)
            {
                WorkPaneControlRequester.ActivationRequested -= new WorkPaneControlRequester.ActivationRequestedDelegate(WorkPaneControlRequester_ActivationRequested);
                QueryManager.GetInstance().OnQueryResponse -= new QueryManager.QueryResponseEventHandler(QueryManager_OnQueryResponse);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.myUserLabel = new System.Windows.Forms.Label();
            this.myMainButtonPanel = new System.Windows.Forms.Panel();
            this.mySideButtonPanel = new System.Windows.Forms.Panel();
            this.myMoreMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // myUserLabel
            // 
            this.myUserLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.myUserLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myUserLabel.Name = "myUserLabel";
            this.myUserLabel.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.myUserLabel.Size = new System.Drawing.Size(318, 36);
            this.myUserLabel.TabIndex = 0;
            this.myUserLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // myMainButtonPanel
            // 
            this.myMainButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.myMainButtonPanel.Name = "myMainButtonPanel";
            this.myMainButtonPanel.TabIndex = 1;
            // 
            // mySideButtonPanel
            // 
            this.mySideButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mySideButtonPanel.Name = "mySideButtonPanel";
            this.mySideButtonPanel.Size = new System.Drawing.Size(318, SIDE_BUTTON_HEIGHT + 2 * BUTTON_GAP);
            this.mySideButtonPanel.TabIndex = 2;
            // 
            // myMoreMenu
            // 
            this.myMoreMenu.Name = "myMoreMenu";
            // 
            // frmControlCenter
            // 
            this.Controls.Add(this.myMainButtonPanel);
            this.Controls.Add(this.myUserLabel);
            this.Controls.Add(this.mySideButtonPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmControlCenter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = ClientConfig.APP_TITLE;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmControlCenter_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion

        #region IControlCenter
        /// <summary>The buttons of the control center: main panel, behind More, and side panel.</summary>
        public ButtonGroup ButtonGroup
        {
            get { return myButtonGroup; }
        }

        /// <summary>True for the buttons shown on the main panel; false for those behind More and the side buttons.</summary>
        public bool IsOnMainButtonPanel(ButtonInfo button)
        {
            return myMainPanelButtons.Contains(button);
        }

        /// <summary>The setting contrCtrWidthRatio (a percentage) as a ratio.</summary>
        public double ContrCtrWidthRatio
        {
            // Dividing by 100.0 keeps the fraction, so a setting of 75 gives 0.75 rather than 0.
            get { return ClientConfig.GetInstance().ContrCtrWidthRatio / 100.0; }
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Creates the main and side buttons ClientConfig lists. When the main buttons outnumber the
        /// panel's places, the last place holds More and the rest go behind it.
        /// </summary>
        private void CreateButtons()
        {
            ClientConfig config = ClientConfig.GetInstance();
            ArrayList main = ReadButtons(config.MainButtonsConfiguration);
            ArrayList side = ReadButtons(config.SideButtonsConfiguration);

            // Clamping to at least 1 keeps places at least 1, so GetRange below never gets a
            // negative index.
            int across = Math.Max(1, config.MaxButtonsAcross);
            int down = Math.Max(1, config.MaxButtonsDown);
            int places = across * down;
            // Example with 3 across and 2 down (6 places) and 8 buttons, one of them More: More is
            // taken out, leaving 7. The first 5 go on the panel, More takes place 6 and the last 2
            // go behind it. Without a More entry, one is made with its type name as caption.
            if (main.Count > places)
            {
                ButtonInfo more = null;
                foreach (ButtonInfo button in main)
                {
                    if (button.ID == ButtonTypes.More)
                    {
                        more = button;
                    }
                }
                main.Remove(more);
                myMainPanelButtons.AddRange(main.GetRange(0, places - 1));
                myMainPanelButtons.Add(more ?? new ButtonInfo(ButtonTypes.More, ButtonTypes.More.ToString(), null));
                // Takes everything from index places - 1 to the end, that is main.Count - (places
                // - 1) buttons; with 7 left and 6 places, that is index 5, count 2.
                myMoreButtons.AddRange(main.GetRange(places - 1, main.Count - places + 1));
            }
            else
            {
                myMainPanelButtons.AddRange(main);
            }

            for (int i = 0; i < myMainPanelButtons.Count; i++)
            {
                // Filling across is row-major and otherwise column-major; for i = 4 with 3 across
                // and 2 down, that gives column 1, row 1 across, or column 2, row 0 down.
                int column = config.FillButtonsAcross ? i % across : i / down;
                int row = config.FillButtonsAcross ? i / across : i % down;
                GraphicalButton button = ((ButtonInfo)myMainPanelButtons[i]).Button;
                // Each cell is offset by one gap plus whole cells; column 1, row 1 lands at x = 6
                // + 106 = 112 and y = 6 + 78 = 84.
                button.Bounds = new Rectangle(BUTTON_GAP + column * (BUTTON_WIDTH + BUTTON_GAP),
                    BUTTON_GAP + row * (BUTTON_HEIGHT + BUTTON_GAP), BUTTON_WIDTH, BUTTON_HEIGHT);
                myMainButtonPanel.Controls.Add(button);
            }
            // Width and height cover the full grid even when fewer buttons are placed; 2 rows down
            // give 6 + 2 * 78 = 162.
            int width = BUTTON_GAP + across * (BUTTON_WIDTH + BUTTON_GAP);
            myMainButtonPanel.Height = BUTTON_GAP + down * (BUTTON_HEIGHT + BUTTON_GAP);

            // as few rows of side buttons as fit, filled evenly
            int sideFit = Math.Max(1, (width - BUTTON_GAP) / (SIDE_BUTTON_MIN_WIDTH + BUTTON_GAP));
            // With width 324, sideFit = 318 / 76 = 4, so 6 side buttons need 2 rows of 3, each 318
            // / 3 - 6 = 100 wide; with no side buttons, the Max calls keep one row and avoid
            // dividing by zero.
            int sideRows = Math.Max(1, (side.Count + sideFit - 1) / sideFit);
            int sideAcross = Math.Max(1, (side.Count + sideRows - 1) / sideRows);
            int sideWidth = (width - BUTTON_GAP) / sideAcross - BUTTON_GAP;
            for (int i = 0; i < side.Count; i++)
            {
                GraphicalButton button = ((ButtonInfo)side[i]).Button;
                button.Bounds = new Rectangle(BUTTON_GAP + (i % sideAcross) * (sideWidth + BUTTON_GAP),
                    BUTTON_GAP + (i / sideAcross) * (SIDE_BUTTON_HEIGHT + BUTTON_GAP), sideWidth, SIDE_BUTTON_HEIGHT);
                mySideButtonPanel.Controls.Add(button);
            }
            // Replaces the designer height, which fits only one row.
            mySideButtonPanel.Height = BUTTON_GAP + sideRows * (SIDE_BUTTON_HEIGHT + BUTTON_GAP);

            // Menu items carry their ButtonInfo in Tag and share Button_Click, which tells them
            // from panel buttons by sender type.
            foreach (ButtonInfo button in myMoreButtons)
            {
                ToolStripItem item = myMoreMenu.Items.Add(button.Caption);
                item.Tag = button;
                item.Enabled = CanAct(button);
                item.Click += new EventHandler(Button_Click);
            }

            // This runs after the overflow split because CanAct for More reads
            // myMoreButtons.Count. Buttons behind More are also registered with ButtonGroup, so
            // its ButtonList, which activation requests search, holds every button.
            ArrayList all = new ArrayList(myMainPanelButtons);
            all.AddRange(myMoreButtons);
            all.AddRange(side);
            foreach (ButtonInfo button in all)
            {
                button.Button.Tag = button;
                button.Button.Enabled = CanAct(button);
                button.Button.Click += new EventHandler(Button_Click);
                myButtonGroup.AddButton(button);
            }
            // Only the width is set here; PlaceWindow decides the height.
            ClientSize = new Size(width, ClientSize.Height);
        }

        /// <summary>The buttons of a buttons setting: &lt;buttons&gt;&lt;button type="Home" caption="…"/&gt;…&lt;/buttons&gt;.</summary>
        private static ArrayList ReadButtons(string buttonsXml)
        {
            // An exception ends the loop, and the buttons read so far are returned; malformed XML
            // gives an empty list and a logged error.
            ArrayList buttons = new ArrayList();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(buttonsXml);
                foreach (XmlElement element in doc.DocumentElement.SelectNodes("button"))
                {
                    string type = element.GetAttribute("type");
                    // With a string, IsDefined matches member names exactly (case-sensitive), so
                    // the Enum.Parse below cannot fail for a type that passed.
                    if (!Enum.IsDefined(typeof(ButtonTypes), type))
                    {
                        myLog.Warn("Unknown button type '" + type + "' skipped.");
                        continue;
                    }
                    // Administration is offered to users whose roles allow it.
                    if (type == ButtonTypes.Admin.ToString() && CommonTasksManager.UserSecurityLevel <= SecurityLevel.User)
                    {
                        continue;
                    }
                    // An absent or empty caption falls back to the type name.
                    string caption = element.GetAttribute("caption");
                    buttons.Add(new ButtonInfo((ButtonTypes)Enum.Parse(typeof(ButtonTypes), type),
                        caption.Length > 0 ? caption : type, null));
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error reading the buttons setting " + buttonsXml, ex);
            }
            return buttons;
        }

        /// <summary>True when the button has something to do in this build.</summary>
        private bool CanAct(ButtonInfo button)
        {
            // Window-level buttons are always enabled; a pane button is enabled only when a
            // creator exists for it, so Button_Click never reaches OpenWorkPane for a type without
            // one.
            switch (button.ID)
            {
                case ButtonTypes.Night:
                case ButtonTypes.FullScreen:
                case ButtonTypes.Minimize:
                    return true;
                case ButtonTypes.More:
                    return myMoreButtons.Count > 0;
                default:
                    return myWorkPaneCreators.ContainsKey(button.ID);
            }
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // A More menu item and a panel button both hold the ButtonInfo in Tag. The catch logs
            // failures, such as an exception from a pane constructor, instead of letting them out
            // of the click event.
            ButtonInfo button = (ButtonInfo)(sender is ToolStripItem ? ((ToolStripItem)sender).Tag : ((Control)sender).Tag);
            try
            {
                switch (button.ID)
                {
                    case ButtonTypes.Night:
                        // Any scheme other than Night switches to Night.
                        ClientConfig.ColorScheme = ClientConfig.ColorScheme == NIGHT_SCHEME ? DAY_SCHEME : NIGHT_SCHEME;
                        break;
                    case ButtonTypes.FullScreen:
                        ShowActiveWorkPaneFullScreen();
                        break;
                    case ButtonTypes.Minimize:
                        MinimizeWithDockedWorkPanes();
                        break;
                    case ButtonTypes.More:
                        // The point is in the button's coordinates, so the menu opens just below
                        // its lower-left corner.
                        myMoreMenu.Show(button.Button, new Point(0, button.Button.Height));
                        break;
                    default:
                        OpenWorkPane(button);
                        break;
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error handling the " + button.ID + " button", ex);
            }
        }
        #endregion

        #region Work panes and window mode
        /// <summary>Shows the button's work pane (created on first use) through the WorkPaneManager.</summary>
        private void OpenWorkPane(ButtonInfo button)
        {
            frmWorkPane pane;
            // A missing pane or one whose form was closed and disposed is recreated and
            // initialized before display.
            if (!myWorkPanes.TryGetValue(button.ID, out pane) || pane.IsDisposed)
            {
                pane = myWorkPaneCreators[button.ID]();
                frmFenteTix.InitForm(pane);
                myWorkPanes[button.ID] = pane;
            }
            // The button is marked down in the group before the pane is shown.
            myButtonGroup.ButtonDown(button);
            WorkPaneManager.GetInstance().DisplayWorkPane(pane);
        }

        /// <summary>Shows the pane a part asks for (WorkPaneControlRequester), if its part is in the build.</summary>
        private void WorkPaneControlRequester_ActivationRequested(ButtonTypes buttonType)
        {
            // The requested type is first mapped to the button that owns its pane, and only a
            // registered button with a creator opens it.
            ButtonTypes paneType = WorkPaneManager.GetButtonOf(buttonType);
            foreach (ButtonInfo button in myButtonGroup.ButtonList)
            {
                if (button.ID == paneType && myWorkPaneCreators.ContainsKey(paneType))
                {
                    OpenWorkPane(button);
                    return;
                }
            }
            myLog.Warn("No work pane for " + buttonType + " in this build.");
        }

        /// <summary>Full screen mode: the active work pane fills the screen (nothing happens while no pane is shown).</summary>
        private void ShowActiveWorkPaneFullScreen()
        {
            frmWorkPane active = WorkPaneManager.GetInstance().ActiveWorkPane;
            // A disposed or hidden active pane counts as no pane, and the mode is left unchanged.
            if (active == null || active.IsDisposed || !active.Visible)
            {
                myLog.Info("Full Screen: no work pane is shown.");
                return;
            }
            WorkPaneManager.GetInstance().SetWindowMode(WindowMode.docked, WindowMode.fullscreen);
        }

        /// <summary>Minimizes the control center and the docked work panes beside it.</summary>
        private void MinimizeWithDockedWorkPanes()
        {
            foreach (frmWorkPane pane in WorkPaneManager.GetInstance().WorkPanes)
            {
                // Undocked or hidden panes keep their window state.
                if (pane.IsDocked && pane.Visible)
                {
                    pane.WindowState = FormWindowState.Minimized;
                }
            }
            WindowState = FormWindowState.Minimized;
        }
        #endregion

        #region Window settings
        /// <summary>Puts the window where the user left it (on a screen), as high as the setting contrCtrHeightRatio says.</summary>
        private void PlaceWindow()
        {
            ClientConfig config = ClientConfig.GetInstance();
            Point location = new Point(config.ControlCenterLeft, config.ControlCenterTop);
            // Screen.FromPoint returns the nearest screen when the point lies on none; a saved
            // position outside that working area moves the window to the area's top-left corner.
            Rectangle screen = Screen.FromPoint(location).WorkingArea;
            if (!screen.Contains(location))
            {
                location = screen.Location;
            }
            // This is the client height the label and both panels need.
            int minimum = myUserLabel.Height + myMainButtonPanel.Height + mySideButtonPanel.Height;
            // The ratio is capped at 100 percent; a working area 1040 high with 80 gives 832.
            int height = (int)(screen.Height * Math.Min(100u, config.ContrCtrHeightRatio) / 100);
            Location = location;
            // Adding the frame (outer Height minus ClientSize.Height) turns the client minimum
            // into an outer height; with a minimum of 360 and a frame of 30, the window is at
            // least 390 high, so the side panel is never cut off.
            Height = Math.Max(height, minimum + Height - ClientSize.Height);
        }

        /// <summary>Keeps the window's place in the user's settings and ends CMCF (the Jabber session too).</summary>
        /// <summary>A query result that arrives while the query pane is closed flashes the Query button in the colour of the results' highest urgency.</summary>
        private void QueryManager_OnQueryResponse(object sender, QueryResponseEventArgs e)
        {
            frmWorkPane pane;
            // These checks also run again on the UI thread after BeginInvoke re-enters the
            // handler. A response that arrives while the Query pane is visible causes no flash.
            if (IsDisposed || (myWorkPanes.TryGetValue(ButtonTypes.Query, out pane) && !pane.IsDisposed && pane.Visible))
                return;
            if (InvokeRequired)
            {
                // BeginInvoke posts the same call to the UI thread without blocking the thread
                // that raised the event.
                BeginInvoke(new QueryManager.QueryResponseEventHandler(QueryManager_OnQueryResponse), sender, e);
                return;
            }
            // The colour comes from the manager's current AlertLevel at handling time, not from
            // the event arguments.
            myButtonGroup.TurnOnFlashingAlert(ButtonTypes.Query, (Color)QueryManager.GetInstance().AlertBackColorTable[QueryManager.GetInstance().AlertLevel]);
        }

        private void frmControlCenter_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                ClientConfig config = ClientConfig.GetInstance();
                // Only a normal window's Left and Top give its restored position; a minimized or
                // maximized form reports other values.
                if (WindowState == FormWindowState.Normal)
                {
                    config.ControlCenterLeft = Left;
                    config.ControlCenterTop = Top;
                }
                config.SaveUserPreferences();
            }
            catch (Exception ex)
            {
                myLog.Error("Error saving the window settings", ex);
            }
            // This runs after the try block, so CMCF ends even when saving the settings fails.
            CMCFManager.GetInstance().Dispose();
        }
        #endregion
    }
}

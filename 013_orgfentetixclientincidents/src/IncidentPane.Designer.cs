using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using Keyoti.RapidSpell;
using org.fentetix.client.common;
using org.fentetix.client.file;
using org.fentetix.client.gui;
using org.fentetix.client.lanesconfig;
using org.fentetix.client.messaging;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// The incident screen: one incident's summary, info, details, location, users and resources
    /// (files and rooms) in tabs, hosted on a docking tab page named by the incident's id.
    /// </summary>
    public partial class IncidentPane : System.Windows.Forms.UserControl
    {
        #region Constants
        private const string REFRESHING = "Refreshing...";
        private const string CREATING_SUBROOM = "Creating room...";
        private const string DELETING_SUBROOM = "Deleting room...";
        private const string DETAILS_MORE_INFO_MSG = "<Type more info here>";
        private const string INVALID_ROOM_NAME_MSG = "Please enter a room name.";
        private const int ERROR_MSG_TURN_OFF_INTERVAL = 5000;
        #endregion

        #region State
        private IncidentProfile myIncidentProfile;
        private JoinStatus myIncidentJoinStatus = JoinStatus.None;
        private JoinStatus myMainRoomJoinStatus = JoinStatus.None;
        private IncidentDisplayStatus myDisplayStatus = IncidentDisplayStatus.ReadOnly;
        private readonly object myLockObject = new object();
        private IncidentRoomsProfile roomProfiles;
        private IncidentRoom[] myIncidentRoomsArray;
        private UserActiveProfile[] myIncidentParticipantsArray;
        private LaneConfigData myLanesLayoutAndStatusInfo;
        private LanesRetrievalStatus myLanesRetrievalStatus = LanesRetrievalStatus.Unknown;
        private MiniMapRetrievalStatus myMiniMapRetrievalStatus = MiniMapRetrievalStatus.NotSet;
        private string myLastRetrievedLanesLayoutXML = "";
        private NewGMapWindow myNewGMapWindow;
        private ToolTip myLastLogCellTootTip;
        private ToolTip myIncidentPaneToolTip;
        private frmIncidentDetailsFiles myIncidentDetailsFilesForm;
        private NotificationAnimator myMiniMapNotificationAnimator;
        private string[] myLastDisplayedTypesIDs;
        private string[] myLatestTypesIDsFromCFRSTab;
        private ConnectionStatus myLastKnownConnectionStatus;
        private ConnectionStatus myLastKnownJabberConnectionStatus;
        private int myLastLogEntriesCount = -1;
        private int myLastSelectedRowIndex = -1;
        private string myAddCommentOrigText;
        private bool myLocationBeingSavedFlag;
        private bool myLogCellChangedFlag;
        private bool myMarkerSetButNotSavedFlag;
        private bool myTypesChangedOnCFRSTabFlag;
        private bool myUserInitiatedJoinOrLeaveFlag;
        private bool isOnScene;
        private bool isProgress;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer myErrorMessageTurnOffTimer;
        private ImageList imageListLanesHalf;
        private ImageList disciplineImages;
        private ImageList presenceImages;
        private C1DockingTab c1DockingTabIncidentDetails;
        private Label lblErrorMsg;

        // Incident (summary) tab
        private C1DockingTabPage c1DtpCFRS;
        private Label lblIncidentName;
        private Label lblIncidentDescription;
        private Label lblCreatedTime;
        private Label lblCounty;
        private FlowLayoutPanel flowLayoutPanelTypes;
        private GraphicalButton cmbDescription;
        private GraphicalButton cmbLocation;
        private GraphicalButton cmbTimeline;
        private GraphicalButton cmbOnScene;
        private GraphicalButton cmbIncidentParticipants;
        private GraphicalButton cmbIncidentChat;
        private GraphicalButton cmbIncidentFiles;
        private GraphicalButton cmbIncidentLog;
        private GraphicalButton cmbLaneStatus;
        private PictureBox pictureBoxMiniMap;
        private GraphicalButton cmdSetToMyLocation;
        private Panel panelLanes;
        private Panel panelRoadOrientation;
        private Label txtRoadDirectionLeft;
        private Label txtRoadDirectionRight;
        private PictureBox pictureBoxRoadDirectionLeft;
        private PictureBox pictureBoxRoadDirectionRight;
        private Panel panelRoadOrientationUni;
        private Label txtRoadDirectionUni;
        private PictureBox pictureBoxRoadDirectionUni1;
        private PictureBox pictureBoxRoadDirectionUni2;
        private FlowLayoutPanel flowLayoutPanelLanes;
        private Panel panelIncidentLog;
        private C1FlexGrid c1grdIncidentLog;
        private TextBox txtNewComment;
        private GraphicalButton cmbAddComment;
        private Panel panelAdminMode;
        private GraphicalButton cmbJoinOrLeaveAdminMode;
        private Label lblJoinOrLeaveAdminMode;
        private GraphicalButton cmbDeleteIncident;
        private Label lblDeleteIncident;
        private Panel panelUserMode;
        private GraphicalButton cmbJoinOrLeaveUserMode;
        private Label lblJoinOrLeaveUserMode;

        // Info tab
        private C1DockingTabPage c1DtpInfo;
        private TextBox txtName;
        private TextBox txtDescr;
        private AYTTextBox aytTxtMoreInfo;
        private Label lblCreatedUser;
        private Label lblTime;
        private Label lblMsgInfo;
        private GraphicalButton cmdModifyInfo;
        private GraphicalButton cmdCancelInfo;
        private GraphicalButton cmdJoinInfo;
        private GraphicalButton cmdDeleteInfo;

        // Details tab
        private C1DockingTabPage c1DtpDetails;
        private TextBox txtSource;
        private TextBox txtSubsource;
        private TextBox txtSourceId;
        private C1Combo c1keepAlive;
        private C1FlexGrid c1grdIncidentType;
        private Label lblMsgDetails;
        private GraphicalButton cmdModifyDetails;
        private GraphicalButton cmdCancelDetails;
        private GraphicalButton cmdJoinDetails;
        private GraphicalButton cmdDeleteDetails;

        // Location tab
        private C1DockingTabPage c1DtpLocation;
        private C1Combo c1cboLocation;
        private TextBox txtStreetNumber;
        private C1Combo c1cboStreetPrefix;
        private TextBox txtStreetName;
        private C1Combo c1cboStreetType;
        private C1Combo c1cboStreetSuffix;
        private C1Combo c1cboCrossStreetPrefix;
        private TextBox txtCrossStreetName;
        private C1Combo c1cboCrossStreetType;
        private C1Combo c1cboCrossStreetSuffix;
        private TextBox txtCity;
        private C1Combo c1cboState;
        private TextBox txtZip;
        private TextBox txtLatitude;
        private TextBox txtLongitude;
        private Label lblMsgLocation;
        private GraphicalButton cmdModifyLocation;
        private GraphicalButton cmdCancelLocation;
        private GraphicalButton cmdJoinLocation;
        private GraphicalButton cmdDeleteLocation;

        // Users tab
        private C1DockingTabPage c1DtpParticipants;
        private C1FlexGrid c1grdUsers;
        private Label lblMsgUsers;
        private GraphicalButton cmdJoinUsers;
        private GraphicalButton cmdDeleteUsers;

        // Resources tab: files and rooms
        private C1DockingTabPage c1DtpResources;
        private C1FlexGrid c1grdFiles;
        private GraphicalButton cmdAddFile;
        private GraphicalButton cmdOpenFile;
        private GraphicalButton cmdSaveFile;
        private GraphicalButton cmdRemoveFile;
        private Label lblMsgResources;
        private RoomListingControl myRoomList;
        private C1List c1LstSubrooms;
        private TextBox txtNewRoomName;
        private RadioButton myrdoPublic;
        private RadioButton myrdoPrivate;
        private GraphicalButton cmdCreateRoom;
        private GraphicalButton cmdOpenRoom;
        private GraphicalButton cmdDeleteRoom;
        private Label lblRoomsMsg;
        private Label lblMsgRoom;
        #endregion

        #region Constructor/Dispose
        /// <summary>The screen of one incident; its host docks it on the page named by the incident's id.</summary>
        public IncidentPane(IncidentProfile incidentProfile)
        {
            InitializeComponent();
            myIncidentProfile = incidentProfile;
            myAddCommentOrigText = cmbAddComment.Text;
            SetIncidentPanelToolTip();
            SetC1ControlsLook();
            myMiniMapNotificationAnimator = new NotificationAnimator(pictureBoxMiniMap);
            PopulateAddressCombosFromXml();
            IncidentUtils.PopulateC1cboWithAllFentetixLocations(c1cboLocation);
            DisableInfoTabControls();
            DisableDetailsTabControls();
            DisableLocationTabControls();
            HandleInputControls();
            IncidentJoinStatus = IncidentManager.GetInstance().IsJoinedIncident(incidentProfile.incident.incidentId) ? JoinStatus.Joined : JoinStatus.NotJoined;
            SubscribeEvents();
            IncidentManager.GetInstance().IncidentRoomsRefreshed += new IncidentManager.IncidentRoomsRefreshedEventHandler(IncidentPane_RoomListRefreshed);
            IncidentManager.GetInstance().SingleIncidentRefreshed += new IncidentManager.SingleIncidentRefreshedEventHandler(IncidentPane_FilesRefreshed);
            FileManager.GetInstance().DownloadFileCompleted += new FileManager.DownloadFileCompletedEventHandler(FileManager_DownloadFileCompleted);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeEvents();
                IncidentManager.GetInstance().IncidentRoomsRefreshed -= new IncidentManager.IncidentRoomsRefreshedEventHandler(IncidentPane_RoomListRefreshed);
                IncidentManager.GetInstance().SingleIncidentRefreshed -= new IncidentManager.SingleIncidentRefreshedEventHandler(IncidentPane_FilesRefreshed);
                FileManager.GetInstance().DownloadFileCompleted -= new FileManager.DownloadFileCompletedEventHandler(FileManager_DownloadFileCompleted);
                myRoomList.SelectionChanged -= new EventHandler(myRoomList_SelectionChanged);
                WorkPaneManager.GetInstance().WindowModeChanged -= new WorkPaneManager.WindowModeEventHandler(IncidentPane_WindowModeChanged);
                if (myMiniMapNotificationAnimator != null)
                    myMiniMapNotificationAnimator.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Handlers of this part
        // Shows one of the incident's types as an icon with its name as tooltip.
        private void DisplayIncidentTypeIcon(string typeId)
        {
            PictureBox typeIcon = new PictureBox();
            typeIcon.Size = new Size(24, 24);
            typeIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            typeIcon.Image = Properties.Resources.Incident_24;
            typeIcon.Tag = typeId;
            myIncidentPaneToolTip.SetToolTip(typeIcon, IncidentUtils.GetTypeToolTipString(typeId, myIncidentProfile));
            flowLayoutPanelTypes.Controls.Add(typeIcon);
        }

        // The server removed this incident (its page closes when the active incidents are read again).
        private void IncidentPane_OnPubSubIncidentMgrMessage(object sender, string incidentId, PubSubMessageTypes messageType)
        {
            if (messageType == PubSubMessageTypes.DeleteMod && myIncidentProfile != null && incidentId == myIncidentProfile.incident.incidentId)
            {
                lblMsgInfo.ForeColor = Color.Red;
                lblMsgInfo.Text = "The incident has been removed.";
            }
        }

        // The incident's rooms in the room list of the Resources tab, where they are opened and deleted.
        private void IncidentPane_RoomListRefreshed(object sender, IncidentRoomsEventArgs e)
        {
            if (myIncidentProfile == null || e.RoomProfile.RequesterIncidentId != myIncidentProfile.incident.incidentId)
                return;
            myRoomList.Clear();
            if (e.RoomProfile.IncidentRoomsArray == null)
                return;
            foreach (IncidentRoom room in e.RoomProfile.IncidentRoomsArray)
            {
                myRoomList.AddRoom(room.incidentRoomName, getIncidentRoomType(room), room.numberOfUser.ToString(),
                    new org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile(room, room.incidentRoomName, myIncidentProfile.incident.incidentName));
            }
        }

        // The incident's files in the Resources tab's grid: a row a file, its id the row's UserData.
        private void IncidentPane_FilesRefreshed(object sender, IncidentProfileEventArgs e)
        {
            if (myIncidentProfile == null || e.IncidentProfile.incident.incidentId != myIncidentProfile.incident.incidentId)
                return;
            c1grdFiles.Rows.Count = 1;
            if (e.IncidentProfile.resourceProfiles == null)
                return;
            foreach (org.fentetix.client.ws.FileAPI.ResourceProfile file in e.IncidentProfile.resourceProfiles)
            {
                Row row = c1grdFiles.AddItem(file.resourceName, file.description, file.ownerId, file.size);
                row.UserData = file.id;
                c1grdFiles.GetCellRange(row.Index, 0).UserData = FileActionStatus.Normal;
            }
        }

        // A file that Open or Save had to fetch first (DownloadFile) is opened, or copied where picked, once it is here.
        private void FileManager_DownloadFileCompleted(object sender, FileProfileEventArgs e)
        {
            FenteTixFile file = e.File;
            if (myIncidentProfile == null || file.OwnerResourceId != myIncidentProfile.incident.incidentId)
                return;
            if (file.ActionStatus == FileActionStatus.Save)
                FileManager.CopyFile(file);
            else
                FileManager.OpenFile(ref file);
        }

        // Enter or modify the incident's description; a changed one is saved with the incident.
        private void cmbDescription_Click(object sender, EventArgs e)
        {
            try
            {
                frmIncidentDetailsDescription descriptionForm = new frmIncidentDetailsDescription(myIncidentProfile.incidentDescription, myIncidentJoinStatus, this);
                frmFenteTix.InitForm(descriptionForm);
                descriptionForm.ShowDialog(this);
                if (descriptionForm.DialogResult == DialogResult.Yes)
                {
                    lblIncidentDescription.Text = descriptionForm.IncidentDescription;
                    SubmitModifyIncident();
                }
                descriptionForm.Dispose();
            }
            catch (Exception ex)
            {
                lblErrorMsg.Visible = true;
                myLog.Error("cmbDescription_Click failed.", ex);
            }
        }

        private void myErrorMessageTurnOffTimer_Tick(object sender, EventArgs e)
        {
            myErrorMessageTurnOffTimer.Enabled = false;
            lblErrorMsg.Visible = false;
        }
        #endregion

        #region Component Designer generated code
        private GraphicalButton NewButton(string name, string text, Image image, Point location, Size size, EventHandler click)
        {
            GraphicalButton button = new GraphicalButton();
            button.Name = name;
            button.Text = text;
            button.Image = image;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.Location = location;
            button.Size = size;
            button.HotTracking = true;
            button.ShowFocusRect = false;
            if (click != null)
                button.Click += click;
            return button;
        }

        private static Label NewLabel(string name, string text, Point location, Size size)
        {
            Label label = new Label();
            label.Name = name;
            label.Text = text;
            label.Location = location;
            label.Size = size;
            return label;
        }

        private static TextBox NewTextBox(string name, Point location, int width)
        {
            TextBox textBox = new TextBox();
            textBox.Name = name;
            textBox.Location = location;
            textBox.Width = width;
            return textBox;
        }

        private static C1Combo NewCombo(string name, Point location, int width)
        {
            C1Combo combo = new C1Combo();
            combo.Name = name;
            combo.Location = location;
            combo.Width = width;
            return combo;
        }

        private static C1DockingTabPage NewPage(string name, string text)
        {
            C1DockingTabPage page = new C1DockingTabPage();
            page.Name = name;
            page.Text = text;
            return page;
        }

        // The row of Modify, Cancel, Join and Delete buttons at the foot of the Info, Details and Location tabs,
        // and the message label above it.
        private void AddTabButtons(C1DockingTabPage page, Label msgLabel, GraphicalButton modify, GraphicalButton cancel, GraphicalButton join, GraphicalButton delete)
        {
            msgLabel.Location = new Point(8, 400);
            msgLabel.Size = new Size(520, 22);
            msgLabel.ForeColor = Color.DarkBlue;
            page.Controls.Add(msgLabel);
            int left = 8;
            foreach (GraphicalButton button in new GraphicalButton[] { modify, cancel, join, delete })
            {
                if (button == null)
                    continue;
                button.Location = new Point(left, 426);
                button.Size = new Size(110, 40);
                page.Controls.Add(button);
                left += 118;
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            myErrorMessageTurnOffTimer = new System.Windows.Forms.Timer(components);
            imageListLanesHalf = new ImageList(components);
            disciplineImages = new ImageList(components);
            presenceImages = new ImageList(components);
            c1DockingTabIncidentDetails = new C1DockingTab();
            c1DockingTabIncidentDetails.BeginInit();
            SuspendLayout();

            myErrorMessageTurnOffTimer.Interval = ERROR_MSG_TURN_OFF_INTERVAL;
            myErrorMessageTurnOffTimer.Tick += new EventHandler(myErrorMessageTurnOffTimer_Tick);
            imageListLanesHalf.ImageSize = new Size(16, 25);
            imageListLanesHalf.ColorDepth = ColorDepth.Depth32Bit;
            using (frmLaneEditor laneEditor = new frmLaneEditor())
                foreach (string key in laneEditor.imageListLaneImages.Images.Keys)
                    imageListLanesHalf.Images.Add(key, laneEditor.imageListLaneImages.Images[key]);
            disciplineImages.ImageSize = new Size(16, 16);
            presenceImages.ImageSize = new Size(16, 16);

            lblErrorMsg = NewLabel("lblErrorMsg", "Error", new Point(0, 0), new Size(560, 24));
            lblErrorMsg.Dock = DockStyle.Bottom;
            lblErrorMsg.BackColor = Color.FromArgb(255, 255, 128);
            lblErrorMsg.ForeColor = Color.Red;
            lblErrorMsg.TextAlign = ContentAlignment.MiddleCenter;
            lblErrorMsg.Cursor = Cursors.Hand;
            lblErrorMsg.Visible = false;
            lblErrorMsg.Click += new EventHandler(lblErrorMsg_Click);
            lblErrorMsg.VisibleChanged += new EventHandler(lblErrorMsg_VisibleChanged);

            #region Incident (summary) tab
            c1DtpCFRS = NewPage("c1DtpCFRS", "Incident");
            lblIncidentName = NewLabel("lblIncidentName", "", new Point(8, 6), new Size(330, 24));
            lblIncidentName.Font = new Font(Font, FontStyle.Bold);
            lblIncidentName.AutoEllipsis = true;
            lblCreatedTime = NewLabel("lblCreatedTime", "", new Point(340, 6), new Size(120, 24));
            lblCounty = NewLabel("lblCounty", "", new Point(460, 6), new Size(100, 24));
            lblCounty.Click += new EventHandler(lblCounty_Click);
            flowLayoutPanelTypes = new FlowLayoutPanel();
            flowLayoutPanelTypes.Name = "flowLayoutPanelTypes";
            flowLayoutPanelTypes.Location = new Point(8, 32);
            flowLayoutPanelTypes.Size = new Size(552, 28);
            lblIncidentDescription = NewLabel("lblIncidentDescription", "", new Point(8, 62), new Size(552, 40));
            lblIncidentDescription.AutoEllipsis = true;

            Size small = new Size(60, 52);
            cmbDescription = NewButton("cmbDescription", "Descr.", Properties.Resources.word_24, new Point(8, 104), small, new EventHandler(cmbDescription_Click));
            cmbLocation = NewButton("cmbLocation", "Address", Properties.Resources.Home2, new Point(70, 104), small, new EventHandler(cmbLocation_Click));
            cmbTimeline = NewButton("cmbTimeline", "Timeline", Properties.Resources.book_24, new Point(132, 104), small, new EventHandler(cmbTimeline_Click));
            cmbOnScene = NewButton("cmbOnScene", "On Scene", Properties.Resources.marker, new Point(194, 104), small, new EventHandler(cmbOnScene_Click));
            cmbIncidentParticipants = NewButton("cmbIncidentParticipants", "0", Properties.Resources.group_24, new Point(256, 104), small, new EventHandler(cmbIncidentParticipants_Click));
            cmbIncidentChat = NewButton("cmbIncidentChat", "0", Properties.Resources.group_chat_32, new Point(318, 104), small, new EventHandler(cmbIncidentChat_Click));
            cmbIncidentFiles = NewButton("cmbIncidentFiles", "0", Properties.Resources.folder_32, new Point(380, 104), small, new EventHandler(cmbIncidentFiles_Click));
            cmbIncidentLog = NewButton("cmbIncidentLog", "Log", Properties.Resources.inf_24, new Point(442, 104), small, new EventHandler(cmbIncidentLog_Click));
            cmbLaneStatus = NewButton("cmbLaneStatus", "Lanes", Properties.Resources.tools_24, new Point(504, 104), small, new EventHandler(cmbLaneStatus_Click));

            pictureBoxMiniMap = new PictureBox();
            pictureBoxMiniMap.Name = "pictureBoxMiniMap";
            pictureBoxMiniMap.Location = new Point(8, 160);
            pictureBoxMiniMap.Size = new Size(200, 150);
            pictureBoxMiniMap.BackColor = Color.DimGray;
            pictureBoxMiniMap.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxMiniMap.Cursor = Cursors.Hand;
            pictureBoxMiniMap.Click += new EventHandler(pictureBoxMiniMap_Click);
            pictureBoxMiniMap.Paint += new PaintEventHandler(pictureBoxMiniMap_Paint);
            cmdSetToMyLocation = NewButton("cmdSetToMyLocation", "My Location", Properties.Resources.earth32, new Point(8, 312), new Size(200, 30), new EventHandler(cmdSetToMyLocation_Click));
            cmdSetToMyLocation.TextImageRelation = TextImageRelation.ImageBeforeText;

            panelLanes = new Panel();
            panelLanes.Name = "panelLanes";
            panelLanes.Location = new Point(216, 160);
            panelLanes.Size = new Size(344, 182);
            panelLanes.BackColor = Color.DimGray;
            panelRoadOrientation = new Panel();
            panelRoadOrientation.Name = "panelRoadOrientation";
            panelRoadOrientation.Dock = DockStyle.Top;
            panelRoadOrientation.Height = 20;
            panelRoadOrientation.Visible = false;
            pictureBoxRoadDirectionLeft = new PictureBox();
            pictureBoxRoadDirectionLeft.Name = "pictureBoxRoadDirectionLeft";
            pictureBoxRoadDirectionLeft.Image = Properties.Resources.programsback_32_hot;
            pictureBoxRoadDirectionLeft.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxRoadDirectionLeft.Bounds = new Rectangle(0, 0, 20, 20);
            txtRoadDirectionLeft = NewLabel("txtRoadDirectionLeft", "", new Point(22, 0), new Size(100, 20));
            txtRoadDirectionRight = NewLabel("txtRoadDirectionRight", "", new Point(220, 0), new Size(100, 20));
            txtRoadDirectionRight.TextAlign = ContentAlignment.TopRight;
            pictureBoxRoadDirectionRight = new PictureBox();
            pictureBoxRoadDirectionRight.Name = "pictureBoxRoadDirectionRight";
            pictureBoxRoadDirectionRight.Image = Properties.Resources.programsnext_32_hot;
            pictureBoxRoadDirectionRight.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxRoadDirectionRight.Bounds = new Rectangle(322, 0, 20, 20);
            panelRoadOrientation.Controls.AddRange(new Control[] { pictureBoxRoadDirectionLeft, txtRoadDirectionLeft, txtRoadDirectionRight, pictureBoxRoadDirectionRight });
            panelRoadOrientationUni = new Panel();
            panelRoadOrientationUni.Name = "panelRoadOrientationUni";
            panelRoadOrientationUni.Dock = DockStyle.Top;
            panelRoadOrientationUni.Height = 20;
            panelRoadOrientationUni.Visible = false;
            pictureBoxRoadDirectionUni1 = new PictureBox();
            pictureBoxRoadDirectionUni1.Name = "pictureBoxRoadDirectionUni1";
            pictureBoxRoadDirectionUni1.Image = Properties.Resources.advance_32_hot;
            pictureBoxRoadDirectionUni1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxRoadDirectionUni1.Bounds = new Rectangle(0, 0, 20, 20);
            txtRoadDirectionUni = NewLabel("txtRoadDirectionUni", "", new Point(22, 0), new Size(300, 20));
            txtRoadDirectionUni.TextAlign = ContentAlignment.TopCenter;
            pictureBoxRoadDirectionUni2 = new PictureBox();
            pictureBoxRoadDirectionUni2.Name = "pictureBoxRoadDirectionUni2";
            pictureBoxRoadDirectionUni2.Image = Properties.Resources.advance_32_hot;
            pictureBoxRoadDirectionUni2.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxRoadDirectionUni2.Bounds = new Rectangle(322, 0, 20, 20);
            panelRoadOrientationUni.Controls.AddRange(new Control[] { pictureBoxRoadDirectionUni1, txtRoadDirectionUni, pictureBoxRoadDirectionUni2 });
            flowLayoutPanelLanes = new FlowLayoutPanel();
            flowLayoutPanelLanes.Name = "flowLayoutPanelLanes";
            flowLayoutPanelLanes.Dock = DockStyle.Fill;
            flowLayoutPanelLanes.AutoSize = true;
            flowLayoutPanelLanes.WrapContents = false;
            flowLayoutPanelLanes.Cursor = Cursors.Hand;
            flowLayoutPanelLanes.Click += new EventHandler(flowLayoutPanelLanes_Click);
            flowLayoutPanelLanes.Paint += new PaintEventHandler(flowLayoutPanelLanes_Paint);
            panelLanes.Controls.Add(flowLayoutPanelLanes);
            panelLanes.Controls.Add(panelRoadOrientationUni);
            panelLanes.Controls.Add(panelRoadOrientation);

            panelIncidentLog = new Panel();
            panelIncidentLog.Name = "panelIncidentLog";
            panelIncidentLog.Location = new Point(8, 346);
            panelIncidentLog.Size = new Size(552, 150);
            c1grdIncidentLog = new C1FlexGrid();
            c1grdIncidentLog.Name = "c1grdIncidentLog";
            c1grdIncidentLog.Dock = DockStyle.Fill;
            c1grdIncidentLog.AllowEditing = false;
            c1grdIncidentLog.ColumnInfo = "5,1,0,0,0,0,Columns:0{Caption:\"Time\";}\t1{Caption:\"Entered\";}\t2{Caption:\"User\";}\t3{Caption:\"Entry\";}\t4{Caption:\"Summary\";Visible:False;}\t";
            c1grdIncidentLog.Styles.Add("red").ForeColor = Color.Red;
            c1grdIncidentLog.SelChange += new EventHandler(c1grdIncidentLog_SelChange);
            c1grdIncidentLog.RowColChange += new EventHandler(c1grdIncidentLog_RowColChange);
            c1grdIncidentLog.MouseClick += new MouseEventHandler(c1grdIncidentLog_MouseClick);
            c1grdIncidentLog.MouseMove += new MouseEventHandler(c1grdIncidentLog_MouseMove);
            panelIncidentLog.Controls.Add(c1grdIncidentLog);
            txtNewComment = NewTextBox("txtNewComment", new Point(8, 500), 420);
            cmbAddComment = NewButton("cmbAddComment", "Add Comment", null, new Point(432, 498), new Size(128, 26), new EventHandler(cmbAddComment_Click));

            panelAdminMode = new Panel();
            panelAdminMode.Name = "panelAdminMode";
            panelAdminMode.Location = new Point(8, 530);
            panelAdminMode.Size = new Size(552, 80);
            cmbJoinOrLeaveAdminMode = NewButton("cmbJoinOrLeaveAdminMode", "", Properties.Resources.dooradd_32, new Point(0, 0), new Size(80, 48), new EventHandler(JoinButton_Click));
            lblJoinOrLeaveAdminMode = NewLabel("lblJoinOrLeaveAdminMode", "Join", new Point(0, 50), new Size(80, 26));
            lblJoinOrLeaveAdminMode.TextAlign = ContentAlignment.TopCenter;
            cmbDeleteIncident = NewButton("cmbDeleteIncident", "", Properties.Resources.winclose_32, new Point(90, 0), new Size(80, 48), new EventHandler(DeleteButton_Click));
            lblDeleteIncident = NewLabel("lblDeleteIncident", "Delete", new Point(90, 50), new Size(80, 26));
            lblDeleteIncident.TextAlign = ContentAlignment.TopCenter;
            panelAdminMode.Controls.AddRange(new Control[] { cmbJoinOrLeaveAdminMode, lblJoinOrLeaveAdminMode, cmbDeleteIncident, lblDeleteIncident });
            panelUserMode = new Panel();
            panelUserMode.Name = "panelUserMode";
            panelUserMode.Location = new Point(8, 530);
            panelUserMode.Size = new Size(552, 80);
            panelUserMode.Visible = false;
            cmbJoinOrLeaveUserMode = NewButton("cmbJoinOrLeaveUserMode", "", Properties.Resources.dooradd_32, new Point(0, 0), new Size(80, 48), new EventHandler(JoinButton_Click));
            lblJoinOrLeaveUserMode = NewLabel("lblJoinOrLeaveUserMode", "Join", new Point(0, 50), new Size(80, 26));
            lblJoinOrLeaveUserMode.TextAlign = ContentAlignment.TopCenter;
            panelUserMode.Controls.AddRange(new Control[] { cmbJoinOrLeaveUserMode, lblJoinOrLeaveUserMode });

            c1DtpCFRS.Controls.AddRange(new Control[] { lblIncidentName, lblCreatedTime, lblCounty, flowLayoutPanelTypes, lblIncidentDescription,
                cmbDescription, cmbLocation, cmbTimeline, cmbOnScene, cmbIncidentParticipants, cmbIncidentChat, cmbIncidentFiles, cmbIncidentLog, cmbLaneStatus,
                pictureBoxMiniMap, cmdSetToMyLocation, panelLanes, panelIncidentLog, txtNewComment, cmbAddComment, panelAdminMode, panelUserMode });
            #endregion

            #region Info tab
            c1DtpInfo = NewPage("c1DtpInfo", "Info");
            txtName = NewTextBox("txtName", new Point(160, 8), 420);
            txtName.Enter += new EventHandler(control_Enter);
            txtDescr = NewTextBox("txtDescr", new Point(160, 40), 420);
            txtDescr.Multiline = true;
            txtDescr.ScrollBars = ScrollBars.Vertical;
            txtDescr.Height = 200;
            aytTxtMoreInfo = new AYTTextBox();
            aytTxtMoreInfo.Name = "aytTxtMoreInfo";
            aytTxtMoreInfo.Multiline = true;
            aytTxtMoreInfo.Location = new Point(160, 244);
            aytTxtMoreInfo.Size = new Size(420, 80);
            aytTxtMoreInfo.Visible = false;
            aytTxtMoreInfo.Enter += new EventHandler(aytTxtMoreInfo_Enter);
            aytTxtMoreInfo.Leave += new EventHandler(aytTxtMoreInfo_Leave);
            lblCreatedUser = NewLabel("lblCreatedUser", "", new Point(160, 330), new Size(300, 24));
            lblCreatedUser.Click += new EventHandler(SetToolTipOnClick);
            lblTime = NewLabel("lblTime", "", new Point(160, 356), new Size(300, 24));
            lblTime.Click += new EventHandler(SetToolTipOnClick);
            c1DtpInfo.Controls.AddRange(new Control[] { NewLabel("lblNameCaption", "Name:", new Point(8, 8), new Size(150, 24)), txtName,
                NewLabel("lblDescrCaption", "Description:", new Point(8, 40), new Size(150, 24)), txtDescr, aytTxtMoreInfo,
                NewLabel("lblCreatedUserCaption", "Created by:", new Point(8, 330), new Size(150, 24)), lblCreatedUser,
                NewLabel("lblTimeCaption", "Created:", new Point(8, 356), new Size(150, 24)), lblTime });
            lblMsgInfo = new Label();
            lblMsgInfo.Name = "lblMsgInfo";
            cmdModifyInfo = NewButton("cmdModifyInfo", "Modify", null, Point.Empty, Size.Empty, new EventHandler(cmdModifyInfo_Click));
            cmdCancelInfo = NewButton("cmdCancelInfo", "Cancel", null, Point.Empty, Size.Empty, new EventHandler(Cancel_Click));
            cmdJoinInfo = NewButton("cmdJoinInfo", "Join", null, Point.Empty, Size.Empty, new EventHandler(JoinButton_Click));
            cmdDeleteInfo = NewButton("cmdDeleteInfo", "Delete", null, Point.Empty, Size.Empty, new EventHandler(DeleteButton_Click));
            AddTabButtons(c1DtpInfo, lblMsgInfo, cmdModifyInfo, cmdCancelInfo, cmdJoinInfo, cmdDeleteInfo);
            #endregion

            #region Details tab
            c1DtpDetails = NewPage("c1DtpDetails", "Details");
            txtSource = NewTextBox("txtSource", new Point(160, 8), 200);
            txtSource.Click += new EventHandler(SetToolTipOnClick);
            txtSubsource = NewTextBox("txtSubsource", new Point(160, 38), 200);
            txtSubsource.Click += new EventHandler(SetToolTipOnClick);
            txtSourceId = NewTextBox("txtSourceId", new Point(160, 68), 200);
            txtSourceId.Click += new EventHandler(SetToolTipOnClick);
            c1keepAlive = NewCombo("c1keepAlive", new Point(160, 98), 200);
            c1keepAlive.Items.AddRange(new object[] { "12", "24", "48", "72" });    // hours, as the incident's expiration
            c1grdIncidentType = new C1FlexGrid();
            c1grdIncidentType.Name = "c1grdIncidentType";
            c1grdIncidentType.Location = new Point(8, 130);
            c1grdIncidentType.Size = new Size(532, 264);
            c1grdIncidentType.Click += new EventHandler(c1grdIncidentType_Click);
            c1DtpDetails.Controls.AddRange(new Control[] { NewLabel("lblSourceCaption", "Source:", new Point(8, 8), new Size(150, 24)), txtSource,
                NewLabel("lblSubsourceCaption", "Subsource:", new Point(8, 38), new Size(150, 24)), txtSubsource,
                NewLabel("lblSourceIdCaption", "Source Id:", new Point(8, 68), new Size(150, 24)), txtSourceId,
                NewLabel("lblKeepAliveCaption", "Keep alive:", new Point(8, 98), new Size(150, 24)), c1keepAlive, c1grdIncidentType });
            lblMsgDetails = new Label();
            lblMsgDetails.Name = "lblMsgDetails";
            cmdModifyDetails = NewButton("cmdModifyDetails", "Modify", null, Point.Empty, Size.Empty, new EventHandler(cmdModifyDetails_Click));
            cmdCancelDetails = NewButton("cmdCancelDetails", "Cancel", null, Point.Empty, Size.Empty, new EventHandler(Cancel_Click));
            cmdJoinDetails = NewButton("cmdJoinDetails", "Join", null, Point.Empty, Size.Empty, new EventHandler(JoinButton_Click));
            cmdDeleteDetails = NewButton("cmdDeleteDetails", "Delete", null, Point.Empty, Size.Empty, new EventHandler(DeleteButton_Click));
            AddTabButtons(c1DtpDetails, lblMsgDetails, cmdModifyDetails, cmdCancelDetails, cmdJoinDetails, cmdDeleteDetails);
            #endregion

            #region Location tab
            c1DtpLocation = NewPage("c1DtpLocation", "Location");
            c1cboLocation = NewCombo("c1cboLocation", new Point(160, 8), 300);
            txtStreetNumber = NewTextBox("txtStreetNumber", new Point(160, 40), 60);
            c1cboStreetPrefix = NewCombo("c1cboStreetPrefix", new Point(224, 40), 60);
            txtStreetName = NewTextBox("txtStreetName", new Point(288, 40), 160);
            c1cboStreetType = NewCombo("c1cboStreetType", new Point(452, 40), 60);
            c1cboStreetSuffix = NewCombo("c1cboStreetSuffix", new Point(516, 40), 60);
            c1cboCrossStreetPrefix = NewCombo("c1cboCrossStreetPrefix", new Point(224, 72), 60);
            txtCrossStreetName = NewTextBox("txtCrossStreetName", new Point(288, 72), 160);
            c1cboCrossStreetType = NewCombo("c1cboCrossStreetType", new Point(452, 72), 60);
            c1cboCrossStreetSuffix = NewCombo("c1cboCrossStreetSuffix", new Point(516, 72), 60);
            txtCity = NewTextBox("txtCity", new Point(160, 104), 200);
            c1cboState = NewCombo("c1cboState", new Point(364, 104), 80);
            txtZip = NewTextBox("txtZip", new Point(448, 104), 80);
            txtLatitude = NewTextBox("txtLatitude", new Point(160, 136), 140);
            txtLongitude = NewTextBox("txtLongitude", new Point(364, 136), 140);
            foreach (Control control in new Control[] { txtStreetNumber, txtStreetName, txtCrossStreetName, txtCity, txtZip, txtLatitude, txtLongitude })
                control.Enter += new EventHandler(control_Enter);
            c1DtpLocation.Controls.AddRange(new Control[] { NewLabel("lblLocationCaption", "County:", new Point(8, 8), new Size(150, 24)), c1cboLocation,
                NewLabel("lblStreetCaption", "Street:", new Point(8, 40), new Size(150, 24)), txtStreetNumber, c1cboStreetPrefix, txtStreetName, c1cboStreetType, c1cboStreetSuffix,
                NewLabel("lblCrossStreetCaption", "Cross street:", new Point(8, 72), new Size(150, 24)), c1cboCrossStreetPrefix, txtCrossStreetName, c1cboCrossStreetType, c1cboCrossStreetSuffix,
                NewLabel("lblCityCaption", "City, state, zip:", new Point(8, 104), new Size(150, 24)), txtCity, c1cboState, txtZip,
                NewLabel("lblLatLonCaption", "Lat., long.:", new Point(8, 136), new Size(150, 24)), txtLatitude, txtLongitude });
            lblMsgLocation = new Label();
            lblMsgLocation.Name = "lblMsgLocation";
            cmdModifyLocation = NewButton("cmdModifyLocation", "Modify", null, Point.Empty, Size.Empty, new EventHandler(cmdModifyLocation_Click));
            cmdCancelLocation = NewButton("cmdCancelLocation", "Cancel", null, Point.Empty, Size.Empty, new EventHandler(Cancel_Click));
            cmdJoinLocation = NewButton("cmdJoinLocation", "Join", null, Point.Empty, Size.Empty, new EventHandler(JoinButton_Click));
            cmdDeleteLocation = NewButton("cmdDeleteLocation", "Delete", null, Point.Empty, Size.Empty, new EventHandler(DeleteButton_Click));
            AddTabButtons(c1DtpLocation, lblMsgLocation, cmdModifyLocation, cmdCancelLocation, cmdJoinLocation, cmdDeleteLocation);
            #endregion

            #region Users tab
            c1DtpParticipants = NewPage("c1DtpParticipants", "Users");
            c1grdUsers = new C1FlexGrid();
            c1grdUsers.Name = "c1grdUsers";
            c1grdUsers.Location = new Point(8, 8);
            c1grdUsers.Size = new Size(532, 386);
            c1grdUsers.AllowEditing = false;
            c1grdUsers.ColumnInfo = "4,1,0,0,0,0,Columns:0{Caption:\"\";}\t1{Name:\"userId\";Caption:\"User\";}\t2{Name:\"agency\";Caption:\"Agency\";}\t3{Caption:\"\";}\t";
            c1grdUsers.Click += new EventHandler(c1grdUsers_Click);
            c1DtpParticipants.Controls.Add(c1grdUsers);
            lblMsgUsers = new Label();
            lblMsgUsers.Name = "lblMsgUsers";
            cmdJoinUsers = NewButton("cmdJoinUsers", "Join", null, Point.Empty, Size.Empty, new EventHandler(JoinButton_Click));
            cmdDeleteUsers = NewButton("cmdDeleteUsers", "Delete", null, Point.Empty, Size.Empty, new EventHandler(DeleteButton_Click));
            AddTabButtons(c1DtpParticipants, lblMsgUsers, null, null, cmdJoinUsers, cmdDeleteUsers);
            // The Join buttons of the other tabs say and do what the Info tab's does (HandleControlsOnJoinStatus sets that one).
            EventHandler joinShown = delegate
            {
                foreach (GraphicalButton join in new GraphicalButton[] { cmdJoinDetails, cmdJoinLocation, cmdJoinUsers })
                {
                    join.Text = cmdJoinInfo.Text;
                    join.Enabled = cmdJoinInfo.Enabled;
                }
            };
            cmdJoinInfo.TextChanged += joinShown;
            cmdJoinInfo.EnabledChanged += joinShown;
            #endregion

            #region Resources tab
            c1DtpResources = NewPage("c1DtpResources", "Resources");
            c1grdFiles = new C1FlexGrid();
            c1grdFiles.Name = "c1grdFiles";
            c1grdFiles.Location = new Point(8, 8);
            c1grdFiles.Size = new Size(532, 140);
            c1grdFiles.AllowEditing = false;
            c1grdFiles.ColumnInfo = "4,1,0,0,0,0,Columns:0{Name:\"fileName\";Caption:\"File\";}\t1{Name:\"descr\";Caption:\"Description\";}\t2{Name:\"userId\";Caption:\"User\";}\t3{Name:\"size\";Caption:\"Size\";}\t";
            c1grdFiles.BeforeSort += new SortColEventHandler(c1grdFiles_BeforeSort);
            c1grdFiles.SelChange += new EventHandler(c1grdFiles_SelChange);
            c1grdFiles.MouseMove += new MouseEventHandler(fg_MouseMove);
            c1grdFiles.Click += new EventHandler(c1grdFiles_Click);
            Size wide = new Size(100, 30);
            cmdAddFile = NewButton("cmdAddFile", "Add", Properties.Resources.docup_32_hot, new Point(8, 152), wide, new EventHandler(cmdAddFile_Click));
            cmdOpenFile = NewButton("cmdOpenFile", "Open", Properties.Resources.folderprev_32_hot, new Point(112, 152), wide, new EventHandler(cmdOpenFile_Click));
            cmdSaveFile = NewButton("cmdSaveFile", "Save", Properties.Resources.docsave_32_hot, new Point(216, 152), wide, new EventHandler(cmdSaveFile_Click));
            cmdRemoveFile = NewButton("cmdRemoveFile", "Remove", Properties.Resources.filesclose_32_hot, new Point(320, 152), wide, new EventHandler(cmdRemoveFile_Click));
            foreach (GraphicalButton button in new GraphicalButton[] { cmdAddFile, cmdOpenFile, cmdSaveFile, cmdRemoveFile })
                button.TextImageRelation = TextImageRelation.ImageBeforeText;
            lblMsgResources = NewLabel("lblMsgResources", "", new Point(8, 186), new Size(532, 24));
            lblMsgResources.ForeColor = Color.DarkBlue;

            myRoomList = new RoomListingControl();
            myRoomList.Name = "myRoomList";
            myRoomList.Location = new Point(8, 212);
            myRoomList.Size = new Size(532, 120);
            myRoomList.Load += new EventHandler(myRoomList_Load);
            c1LstSubrooms = new C1List();
            c1LstSubrooms.Name = "c1LstSubrooms";
            c1LstSubrooms.Location = new Point(8, 212);
            c1LstSubrooms.Size = new Size(532, 120);
            c1LstSubrooms.Visible = false;
            c1LstSubrooms.Click += new EventHandler(c1LstSubrooms_Click);
            c1LstSubrooms.Leave += new EventHandler(c1LstSubrooms_Leave);
            c1LstSubrooms.FetchRowStyle += new FetchRowStyleEventHandler(c1LstSubrooms_FetchRowStyle);
            txtNewRoomName = NewTextBox("txtNewRoomName", new Point(8, 338), 220);
            txtNewRoomName.TextChanged += new EventHandler(txtNewRoomName_TextChanged);
            txtNewRoomName.Enter += new EventHandler(txtNewRoomName_Enter);
            myrdoPublic = new RadioButton();
            myrdoPublic.Name = "myrdoPublic";
            myrdoPublic.Text = "Public";
            myrdoPublic.Checked = true;
            myrdoPublic.Bounds = new Rectangle(232, 338, 70, 24);
            myrdoPrivate = new RadioButton();
            myrdoPrivate.Name = "myrdoPrivate";
            myrdoPrivate.Text = "Private";
            myrdoPrivate.Bounds = new Rectangle(304, 338, 76, 24);
            cmdCreateRoom = NewButton("cmdCreateRoom", "Create", Properties.Resources.group_incident_32, new Point(384, 336), new Size(156, 28), new EventHandler(cmdCreateIncidentRoom_Click));
            cmdOpenRoom = NewButton("cmdOpenRoom", "Open Room", Properties.Resources.group_chat_32, new Point(8, 368), new Size(150, 28), new EventHandler(cmdOpenRoom_Click));
            cmdDeleteRoom = NewButton("cmdDeleteRoom", "Delete Room", Properties.Resources.doorclose_32, new Point(162, 368), new Size(150, 28), new EventHandler(cmdDeleteRoom_Click));
            foreach (GraphicalButton button in new GraphicalButton[] { cmdCreateRoom, cmdOpenRoom, cmdDeleteRoom })
                button.TextImageRelation = TextImageRelation.ImageBeforeText;
            lblRoomsMsg = NewLabel("lblRoomsMsg", "", new Point(316, 372), new Size(224, 24));
            lblMsgRoom = NewLabel("lblMsgRoom", "", new Point(8, 400), new Size(532, 24));
            lblMsgRoom.ForeColor = Color.Red;
            c1DtpResources.Controls.AddRange(new Control[] { c1grdFiles, cmdAddFile, cmdOpenFile, cmdSaveFile, cmdRemoveFile, lblMsgResources,
                myRoomList, c1LstSubrooms, txtNewRoomName, myrdoPublic, myrdoPrivate, cmdCreateRoom, cmdOpenRoom, cmdDeleteRoom, lblRoomsMsg, lblMsgRoom });
            #endregion

            c1DockingTabIncidentDetails.Name = "c1DockingTabIncidentDetails";
            c1DockingTabIncidentDetails.Dock = DockStyle.Fill;
            c1DockingTabIncidentDetails.TabPages.Add(c1DtpCFRS);
            c1DockingTabIncidentDetails.TabPages.Add(c1DtpInfo);
            c1DockingTabIncidentDetails.TabPages.Add(c1DtpDetails);
            c1DockingTabIncidentDetails.TabPages.Add(c1DtpLocation);
            c1DockingTabIncidentDetails.TabPages.Add(c1DtpParticipants);
            c1DockingTabIncidentDetails.TabPages.Add(c1DtpResources);
            c1DockingTabIncidentDetails.SelectedIndexChanging += new SelectedIndexChangingEventHandler(c1DockingTabIncidentDetails_SelectedIndexChanging);
            c1DockingTabIncidentDetails.ParentChanged += new EventHandler(c1DockingTabIncidentDetails_ParentChanged);

            Controls.Add(c1DockingTabIncidentDetails);
            Controls.Add(lblErrorMsg);
            Name = "IncidentPane";
            Size = new Size(570, 660);
            Resize += new EventHandler(IncidentPane_Resize);
            ParentChanged += new EventHandler(IncidentPane_ParentChanged);
            c1DockingTabIncidentDetails.EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}

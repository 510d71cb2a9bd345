/*
 * A Windows Forms dialog that shows a chat room's or incident room's name, owner, creation time
 * and type icon, with check boxes for new-message alerts and keep-alive and an Invite button for
 * private rooms. The caller builds it with a ChatRoomControl and then sets either ChatRoom or
 * IncidentRoomProfile; both setters fill the labels through loadRoom, which also enables OK and
 * Apply. OK and Apply run submitChanges, which always copies the alert flag to the control and,
 * for chat rooms only, queues a WIModifyRoom work item when the keep-alive box disagrees with the
 * room's expiration. When that work item completes, the handler updates the room's expiration and
 * passes the room back to the control. OK and Cancel both end in closePane.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.common;
using org.fentetix.client.ws;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.messaging.workItems;
using org.fentetix.client.gui;

namespace org.fentetix.client.messaging
{
    public class RoomPropertiesPane : frmWorkPane
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList myRoomImages;
        private org.fentetix.client.gui.GraphicalButton myOKButton;
        private org.fentetix.client.gui.GraphicalButton myApplyButton;
        private System.Windows.Forms.CheckBox mychkReceiveAlerts;
        private System.Windows.Forms.Label myOwnerLabel;
        private org.fentetix.client.gui.GraphicalButton myCancelButton;
        private System.Windows.Forms.Label myRoomNameLabel;
        private System.Windows.Forms.Label myRoomNameText;
        private System.Windows.Forms.Label myOwnerText;
        private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Set through the ChatRoom property, compared with the keep-alive box in submitChanges,
        /// and replaced by updateChatRoom.
        /// </summary>
        private org.fentetix.client.ws.ChatRoomAPI.ChatRoom myChatRoom = null;
        /// <summary>
        /// submitChanges never reads this, so for incident rooms OK and Apply only change the alert
        /// flag.
        /// </summary>
        private org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile myIncidentRoomProfile = null;
        private System.Windows.Forms.CheckBox myKeepAliveCheckBox;
        private ChatRoomControl myControl;
        private System.Windows.Forms.Label myCreateTimeText;
        private System.Windows.Forms.Label myCreateTimeLabel;
        private org.fentetix.client.gui.GraphicalButton myInviteButton;
        /// <summary>
        /// Copy of the room's expiration at load time, read only to pick the initial keep-alive
        /// state.
        /// </summary>
        private int myExpiration;

        /// <summary>
        /// Leaves myControl null, so the pane needs the public constructor before OK or Apply can
        /// push settings to a control.
        /// </summary>
        private RoomPropertiesPane(){
            InitializeComponent();
        }

        public RoomPropertiesPane(ChatRoomControl control):base(false, true, false, false, false)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The control receives AlertOnNewMessage in submitChanges and the updated room in
            // updateChatRoom.
            this.myControl = control;
            
            this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            this.Closing += new CancelEventHandler(frmArchivePane_Closing);
        }

        public org.fentetix.client.ws.ChatRoomAPI.ChatRoom ChatRoom
        {
            get
            {
                return myChatRoom;
            }
            set
            {
                myChatRoom = value;
                if (myChatRoom != null)
                {
                    // roomActivationTime is nullable and .Value throws when it is empty, so a room
                    // must carry an activation time.
                    loadRoom(myChatRoom.roomName, myChatRoom.roomOwnerId, MessageManager.ParseChatRoomType(myChatRoom.roomType), myChatRoom.roomActivationTime.Value);

                   
                    myExpiration = myChatRoom.expiration;
                    // An expiration of 0 means keep-alive: expiration 0 leaves the box checked,
                    // while expiration 3600 clears it below. The box is visible only to the owner
                    // or a system administrator; for others it stays hidden but unchanged, so
                    // submitChanges sends nothing.
                    myKeepAliveCheckBox.Checked = true;
                    if (myChatRoom.roomOwnerId == CMCFManager.GetInstance().CMM.Username || isSystemAdmin())
                    {
                        this.myKeepAliveCheckBox.Visible = true;
                    }
                    if (myExpiration > 0)
                    {
                        myKeepAliveCheckBox.Checked = false;
                    }
                    // Chat room types match case-insensitively, unlike the exact match in the
                    // incident setter.
                    if (myChatRoom.roomType.Equals(ChatRoomType.Private.ToString(),StringComparison.InvariantCultureIgnoreCase))
                    {
                        myInviteButton.Enabled = true;
                        myInviteButton.Visible = true;
                    }
                    else
                    {
                        myInviteButton.Visible = false;
                    }

                }
            }
        }

        protected void setTime(DateTime activationTime)
        {

            DateTime localTime;
            // The value goes through ToString and TryParse, which drops its Kind, so ToLocalTime
            // treats it as UTC. If the parse fails, the label stays blank. The format gives month
            // and day without leading zeros, a two-digit year and 24-hour time.
            if (DateTime.TryParse(activationTime.ToString(), out localTime))
            {
                localTime = TimeZone.CurrentTimeZone.ToLocalTime(localTime);
                myCreateTimeText.Text = localTime.ToString("M/d/yy HH:mm:ss");
            }
        }

        public org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile IncidentRoomProfile
        {
            get
            {
                return myIncidentRoomProfile;
            }
            set
            {
                myIncidentRoomProfile = value;

                if (myIncidentRoomProfile != null)
                {
                    // This is an exact, case-sensitive match; any other type string is shown as a
                    // public Incident.
                    if (myIncidentRoomProfile.IncidentRoom.roomType.Equals(ChatRoomType.PrivateIncident.ToString()))
                    {
                        myInviteButton.Enabled = true;
                        myInviteButton.Visible = true;
                        loadRoom(myIncidentRoomProfile.IncidentRoom.incidentRoomName, myIncidentRoomProfile.IncidentRoom.roomOwnerId, ChatRoomType.PrivateIncident, myIncidentRoomProfile.IncidentRoom.roomActivationTime.Value);
                    }
                    else
                    {
                        myInviteButton.Visible = false;
                        loadRoom(myIncidentRoomProfile.IncidentRoom.incidentRoomName, myIncidentRoomProfile.IncidentRoom.roomOwnerId, ChatRoomType.Incident, myIncidentRoomProfile.IncidentRoom.roomActivationTime.Value);
                    }
                }
            }
        }

        protected void loadRoom(string roomName, string roomOwner, ChatRoomType roomType, DateTime activationTime)
        {
            this.Text = roomName + " Properties";
            this.myOwnerText.Text = roomOwner;
            myRoomNameText.Text = roomName;
            // The enum value indexes the six-image list directly, so ChatRoomType values must
            // follow the image order, and a value past 5 throws.
            Image img = (Image)myRoomImages.Images[(int)roomType];
            this.Icon = Icon.FromHandle(((Bitmap)img).GetHicon());
            setTime(activationTime);
            // The designer leaves OK and Apply disabled, so nothing can be submitted before a room
            // is loaded.
            myOKButton.Enabled = true;
            myApplyButton.Enabled = true;
            
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoomPropertiesPane));
            this.myRoomImages = new System.Windows.Forms.ImageList(this.components);
            this.myOKButton = new org.fentetix.client.gui.GraphicalButton();
            this.myApplyButton = new org.fentetix.client.gui.GraphicalButton();
            this.myCancelButton = new org.fentetix.client.gui.GraphicalButton();
            this.mychkReceiveAlerts = new System.Windows.Forms.CheckBox();
            this.myOwnerLabel = new System.Windows.Forms.Label();
            this.myRoomNameLabel = new System.Windows.Forms.Label();
            this.myRoomNameText = new System.Windows.Forms.Label();
            this.myOwnerText = new System.Windows.Forms.Label();
            this.myKeepAliveCheckBox = new System.Windows.Forms.CheckBox();
            this.myCreateTimeText = new System.Windows.Forms.Label();
            this.myCreateTimeLabel = new System.Windows.Forms.Label();
            this.myInviteButton = new org.fentetix.client.gui.GraphicalButton();
            this.SuspendLayout();
            // 
            // myRoomImages
            // 
            this.myRoomImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("myRoomImages.ImageStream")));
            this.myRoomImages.TransparentColor = System.Drawing.Color.Transparent;
            this.myRoomImages.Images.SetKeyName(0, "group_32.png");
            this.myRoomImages.Images.SetKeyName(1, "group_32_lock.png");
            this.myRoomImages.Images.SetKeyName(2, "groupclose_32.png");
            this.myRoomImages.Images.SetKeyName(3, "incident_32.png");
            this.myRoomImages.Images.SetKeyName(4, "Incident_lock.png");
            this.myRoomImages.Images.SetKeyName(5, "Incident_lock.png");
            // 
            // myOKButton
            // 
            this.myOKButton.AlertColor = System.Drawing.Color.Red;
            this.myOKButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.myOKButton.AutoClearError = false;
            this.myOKButton.BackColor = System.Drawing.SystemColors.Control;
            this.myOKButton.ButtonDownSource = null;
            this.myOKButton.ButtonHotSource = null;
            this.myOKButton.ButtonUpSource = null;
            this.myOKButton.Enabled = false;
            this.myOKButton.FlashAlert = false;
            this.myOKButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.myOKButton.FullImageButton = false;
            this.myOKButton.HotTracking = true;
            this.myOKButton.Location = new System.Drawing.Point(12, 224);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.ShowFocusRect = false;
            this.myOKButton.Size = new System.Drawing.Size(112, 56);
            this.myOKButton.TabIndex = 3;
            this.myOKButton.Text = "OK";
            this.myOKButton.Click += new System.EventHandler(this.myOKButton_Click);
            // 
            // myApplyButton
            // 
            this.myApplyButton.AlertColor = System.Drawing.Color.Red;
            this.myApplyButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.myApplyButton.AutoClearError = false;
            this.myApplyButton.BackColor = System.Drawing.SystemColors.Control;
            this.myApplyButton.ButtonDownSource = null;
            this.myApplyButton.ButtonHotSource = null;
            this.myApplyButton.ButtonUpSource = null;
            this.myApplyButton.Enabled = false;
            this.myApplyButton.FlashAlert = false;
            this.myApplyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.myApplyButton.FullImageButton = false;
            this.myApplyButton.HotTracking = true;
            this.myApplyButton.Location = new System.Drawing.Point(279, 224);
            this.myApplyButton.Name = "myApplyButton";
            this.myApplyButton.ShowFocusRect = false;
            this.myApplyButton.Size = new System.Drawing.Size(112, 56);
            this.myApplyButton.TabIndex = 5;
            this.myApplyButton.Text = "Apply";
            this.myApplyButton.Click += new System.EventHandler(this.myApplyButton_Click);
            // 
            // myCancelButton
            // 
            this.myCancelButton.AlertColor = System.Drawing.Color.Red;
            this.myCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.myCancelButton.AutoClearError = false;
            this.myCancelButton.BackColor = System.Drawing.SystemColors.Control;
            this.myCancelButton.ButtonDownSource = null;
            this.myCancelButton.ButtonHotSource = null;
            this.myCancelButton.ButtonUpSource = null;
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.FlashAlert = false;
            this.myCancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.myCancelButton.FullImageButton = false;
            this.myCancelButton.HotTracking = true;
            this.myCancelButton.Location = new System.Drawing.Point(147, 224);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.ShowFocusRect = false;
            this.myCancelButton.Size = new System.Drawing.Size(112, 56);
            this.myCancelButton.TabIndex = 4;
            this.myCancelButton.Text = "Cancel";
            this.myCancelButton.Click += new System.EventHandler(this.myCancelButton_Click);
            // 
            // mychkReceiveAlerts
            // 
            this.mychkReceiveAlerts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mychkReceiveAlerts.AutoEllipsis = true;
            this.mychkReceiveAlerts.Location = new System.Drawing.Point(11, 119);
            this.mychkReceiveAlerts.Name = "mychkReceiveAlerts";
            this.mychkReceiveAlerts.Size = new System.Drawing.Size(240, 37);
            this.mychkReceiveAlerts.TabIndex = 1;
            this.mychkReceiveAlerts.Text = "Alert on New Message";
            this.mychkReceiveAlerts.UseVisualStyleBackColor = false;
            this.mychkReceiveAlerts.CheckedChanged += new System.EventHandler(this.mychkReceiveAlerts_CheckedChanged);
            // 
            // myOwnerLabel
            // 
            this.myOwnerLabel.AutoEllipsis = true;
            this.myOwnerLabel.Location = new System.Drawing.Point(11, 41);
            this.myOwnerLabel.Name = "myOwnerLabel";
            this.myOwnerLabel.Size = new System.Drawing.Size(129, 24);
            this.myOwnerLabel.TabIndex = 15;
            this.myOwnerLabel.Text = "Owner:";
            // 
            // myRoomNameLabel
            // 
            this.myRoomNameLabel.AutoEllipsis = true;
            this.myRoomNameLabel.Location = new System.Drawing.Point(11, 5);
            this.myRoomNameLabel.Name = "myRoomNameLabel";
            this.myRoomNameLabel.Size = new System.Drawing.Size(129, 24);
            this.myRoomNameLabel.TabIndex = 16;
            this.myRoomNameLabel.Text = "Room Name:";
            // 
            // myRoomNameText
            // 
            this.myRoomNameText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myRoomNameText.AutoEllipsis = true;
            this.myRoomNameText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myRoomNameText.Location = new System.Drawing.Point(139, 5);
            this.myRoomNameText.Name = "myRoomNameText";
            this.myRoomNameText.Size = new System.Drawing.Size(252, 24);
            this.myRoomNameText.TabIndex = 17;
            // 
            // myOwnerText
            // 
            this.myOwnerText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myOwnerText.AutoEllipsis = true;
            this.myOwnerText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myOwnerText.Location = new System.Drawing.Point(139, 41);
            this.myOwnerText.Name = "myOwnerText";
            this.myOwnerText.Size = new System.Drawing.Size(252, 24);
            this.myOwnerText.TabIndex = 18;
            // 
            // myKeepAliveCheckBox
            // 
            this.myKeepAliveCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myKeepAliveCheckBox.AutoEllipsis = true;
            this.myKeepAliveCheckBox.Location = new System.Drawing.Point(11, 162);
            this.myKeepAliveCheckBox.Name = "myKeepAliveCheckBox";
            this.myKeepAliveCheckBox.Size = new System.Drawing.Size(240, 37);
            this.myKeepAliveCheckBox.TabIndex = 2;
            this.myKeepAliveCheckBox.Text = "KeepAlive";
            this.myKeepAliveCheckBox.UseVisualStyleBackColor = false;
            this.myKeepAliveCheckBox.Visible = false;
            // 
            // myCreateTimeText
            // 
            this.myCreateTimeText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myCreateTimeText.AutoEllipsis = true;
            this.myCreateTimeText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myCreateTimeText.Location = new System.Drawing.Point(139, 77);
            this.myCreateTimeText.Name = "myCreateTimeText";
            this.myCreateTimeText.Size = new System.Drawing.Size(252, 24);
            this.myCreateTimeText.TabIndex = 21;
            // 
            // myCreateTimeLabel
            // 
            this.myCreateTimeLabel.AutoEllipsis = true;
            this.myCreateTimeLabel.Location = new System.Drawing.Point(11, 77);
            this.myCreateTimeLabel.Name = "myCreateTimeLabel";
            this.myCreateTimeLabel.Size = new System.Drawing.Size(129, 24);
            this.myCreateTimeLabel.TabIndex = 20;
            this.myCreateTimeLabel.Text = "Create Time:";
            // 
            // myInviteButton
            // 
            this.myInviteButton.AlertColor = System.Drawing.Color.Red;
            this.myInviteButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.myInviteButton.AutoClearError = false;
            this.myInviteButton.BackColor = System.Drawing.SystemColors.Control;
            this.myInviteButton.ButtonDownSource = null;
            this.myInviteButton.ButtonHotSource = null;
            this.myInviteButton.ButtonUpSource = null;
            this.myInviteButton.Enabled = false;
            this.myInviteButton.FlashAlert = false;
            this.myInviteButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.myInviteButton.FullImageButton = false;
            this.myInviteButton.HotTracking = true;
            this.myInviteButton.Location = new System.Drawing.Point(279, 130);
            this.myInviteButton.Name = "myInviteButton";
            this.myInviteButton.ShowFocusRect = false;
            this.myInviteButton.Size = new System.Drawing.Size(112, 56);
            this.myInviteButton.TabIndex = 22;
            this.myInviteButton.Text = "Invite";
            this.myInviteButton.Click += new System.EventHandler(this.myInviteButton_Click);
            // 
            // RoomPropertiesPane
            // 
            this.AcceptButton = this.myOKButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
            this.CancelButton = this.myCancelButton;
            this.ClientSize = new System.Drawing.Size(410, 291);
            this.Controls.Add(this.myInviteButton);
            this.Controls.Add(this.myCreateTimeText);
            this.Controls.Add(this.myCreateTimeLabel);
            this.Controls.Add(this.myKeepAliveCheckBox);
            this.Controls.Add(this.myOwnerText);
            this.Controls.Add(this.myRoomNameText);
            this.Controls.Add(this.myRoomNameLabel);
            this.Controls.Add(this.myOwnerLabel);
            this.Controls.Add(this.mychkReceiveAlerts);
            this.Controls.Add(this.myCancelButton);
            this.Controls.Add(this.myOKButton);
            this.Controls.Add(this.myApplyButton);
            this.MinimumSize = new System.Drawing.Size(416, 315);
            this.Name = "RoomPropertiesPane";
            this.Text = "Room Properties";
            this.ResumeLayout(false);

        }

		#endregion

        private void frmArchivePane_Closing(object sender, CancelEventArgs e)
        {
        }
        private void myCancelButton_Click(object sender, System.EventArgs e)
        {
            closePane();
        }
        protected void closePane()
        {
            try
            {
                // Errors from Dispose or Close are logged and not rethrown.
                this.Dispose();
                this.Close();
            }
            catch (Exception exp)
            {
                myLog.Error("Error Closing Chat Properties", exp);
            }
        }

        /// <summary>
        /// Updates the room properties on the server side if the keepalive check is different from the current room status.
        /// If the modify room request is completed then it updates the room to reflect the change in the current client session
        /// </summary>
        protected void submitChanges()
        {
            // The alert flag is pushed on every submit, whatever the room type and whether or not
            // the keep-alive request runs.
            myControl.AlertOnNewMessage = mychkReceiveAlerts.Checked;
            if (myChatRoom != null)
            {
                // A request is sent only on a mismatch: an expiring room (expiration > 0) with the
                // box checked, or a kept-alive room (0) with the box unchecked. A negative
                // expiration matches neither branch, so no request is sent.
                if (((myChatRoom.expiration > 0 && myKeepAliveCheckBox.Checked)) || ((myChatRoom.expiration == 0 && (!myKeepAliveCheckBox.Checked))))
                {
                    //submit change via WIModifyRoom
                    try
                    {
                        // The work item runs from the queue, so submitChanges returns before the
                        // server answers. After OK, the pane is closed by the time the completion
                        // handler runs.
                        WIModifyRoom wiModifyRoom =
                            new WIModifyRoom(myChatRoom.roomJid, myKeepAliveCheckBox.Checked,
                                                     CMCFManager.GetInstance().CMM, 5, false, 0);
                        wiModifyRoom.OnWorkItemComplete +=
                            new WorkItem.WorkItemCompleteEventHandler(ModifyRoom_OnWorkItemComplete);
                        wiModifyRoom.OnWorkItemFailed +=
                            new WorkItem.WorkItemFailedEventHandler(ModifyRoom_OnWorkItemFailed);
                        CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiModifyRoom);
                    }
                    catch (Exception exp)
                    {
                        // This only catches errors from building or queueing the item; a failure
                        // reported later goes to ModifyRoom_OnWorkItemFailed, which takes no
                        // action.
                        myLog.Error("Unable to modify Room", exp);
                    }

                }
            }
        }
        /// <summary>
        /// Once the modfiy room workitem is complete this handler modifies the client-side room properties to reflect the same change made
        /// via the web service
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModifyRoom_OnWorkItemComplete(Object sender, WorkItemEventArgs e)
        {
            if (myChatRoom != null)
            {
                // The handler reads the check box when the work item completes, so it reflects the
                // box's state at that moment.
                if (myKeepAliveCheckBox.Checked)
                {
                    myChatRoom.expiration = 0;
                }
                else
                {
                    // Any positive value makes the next submitChanges see the room as expiring, so
                    // 1 is enough for that comparison.
                    myChatRoom.expiration = 1;
                }
                updateChatRoom(myChatRoom);
            }
        }

        private void wiGetRoomProfile_OnWorkItemComplete(Object sender, WorkItemEventArgs e)
        {
            myLog.Debug("Get room profile completed.");
            // A result that is not a ChatRoomProfile leaves the room as it is.
            org.fentetix.client.ws.ChatRoomAPI.ChatRoomProfile chatRoomProfile =
                e.Result as org.fentetix.client.ws.ChatRoomAPI.ChatRoomProfile;
            if (chatRoomProfile != null)
            {
                updateChatRoom(chatRoomProfile.chatRoom);
            }
        }

        /// <summary>
        /// Updates the current control's chat room 
        /// </summary>
        /// <param name="chatRoom"></param>
        protected void updateChatRoom(org.fentetix.client.ws.ChatRoomAPI.ChatRoom chatRoom)
        {
            // The control and this pane end up holding the same room object, so later edits to
            // myChatRoom also show in the control's room.
            this.myControl.ChatRoom = chatRoom;
            this.myChatRoom = chatRoom;
        }

        private void ModifyRoom_OnWorkItemFailed(Object sender, WorkItemEventArgs e)
        {
        }

        private void wiGetRoomProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {

        }

        private void myOKButton_Click(object sender, System.EventArgs e)
        {
            submitChanges();
            closePane();
        }

        /// <summary>
        /// Lets the caller set the check box before showing the pane; the value reaches the control
        /// only through submitChanges.
        /// </summary>
        public bool AlertOnNewMessage
        {
            get
            {
                return this.mychkReceiveAlerts.Checked;
            }
            set
            {
                this.mychkReceiveAlerts.Checked = value;
            }
        }

        private void myApplyButton_Click(object sender, System.EventArgs e)
        {
            submitChanges();
        }

        private void mychkReceiveAlerts_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Returns a flag indicationg whether or not the current user is a member of the  system admin role
        /// </summary>
        /// <returns></returns>
        protected bool isSystemAdmin()
        {
            // The roles list comes from the session under this key, and foreach throws if it is
            // missing. Roles are compared by exact, case-sensitive string match.
            ArrayList roles = (System.Collections.ArrayList)(org.fentetix.client.common.Session.GetInstance()["org.fentetix.client.query.userRoles"]);
            foreach (string role in roles)
            {
                if (role == "System Administrator")
                {
                    return true;
                }
            }
            return false;
        }

        private void myInviteButton_Click(object sender, System.EventArgs e)
        {
            // If both properties were set, the incident room takes precedence; with neither set,
            // the click does nothing.
            if (myIncidentRoomProfile != null)
            {
                MessageManager.GetInstance().OpenPrivateChatRoomInvitationForm(myIncidentRoomProfile.IncidentRoom);
            }
            else if (myChatRoom != null)
            {
                MessageManager.GetInstance().OpenPrivateChatRoomInvitationForm(myChatRoom);
            }
        }
    }
}

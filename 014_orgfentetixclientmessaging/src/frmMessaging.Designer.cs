namespace org.fentetix.client.messaging
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text;
	using System.Threading;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	
	using org.fentetix.client.common;
	using org.fentetix.client.gui;
	using org.fentetix.client.messaginghelper;
    using Keyoti.RapidSpell;

	
	public partial class frmMessaging : org.fentetix.client.gui.frmWorkPane
	{
		
		#region Windows Form Designer generated code
		///<summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{ 
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMessaging));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.c1DockingTabMessaging = new C1.Win.C1Command.C1DockingTab();
            this.c1dtpMessaging = new C1.Win.C1Command.C1DockingTabPage();
            this.lblNoSesssions = new System.Windows.Forms.Label();
            this.c1DockingTabMessagePanes = new C1.Win.C1Command.C1DockingTab();
            this.myRoomImages = new System.Windows.Forms.ImageList(this.components);
            this.c1dtpRooms = new C1.Win.C1Command.C1DockingTabPage();
            this.c1DockingTabRooms = new C1.Win.C1Command.C1DockingTab();
            this.c1dtpRoomList = new C1.Win.C1Command.C1DockingTabPage();
            this.lblRoomsMsg = new System.Windows.Forms.Label();
            this.mybtnRefreshRooms = new org.fentetix.client.gui.GraphicalButton();
            this.pnlRoomList = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlCreateNewRoom = new System.Windows.Forms.Panel();
            this.mybtnCreateRoom = new org.fentetix.client.gui.GraphicalButton();
            this.myrdoPrivate = new System.Windows.Forms.RadioButton();
            this.myrdoPublic = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.mytxtNewRoomName = new System.Windows.Forms.TextBox();
            this.mybtnJoinRoom = new org.fentetix.client.gui.GraphicalButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.mybtnInvite = new org.fentetix.client.gui.GraphicalButton();
            this.mybtnDeleteRoom = new org.fentetix.client.gui.GraphicalButton();
            this.c1dtpPInviteTab = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlRoomInvite = new System.Windows.Forms.Panel();
            this.c1cboFilterInvites = new C1.Win.C1List.C1Combo();
            this.lblInviteRoom = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboFilterInvites = new System.Windows.Forms.ComboBox();
            this.c1DockingTabInvitees = new C1.Win.C1Command.C1DockingTab();
            this.c1dtpInviteUsers = new C1.Win.C1Command.C1DockingTabPage();
            this.cmdGoToDockedChat = new org.fentetix.client.gui.GraphicalButton();
            this.lstUsersList = new System.Windows.Forms.ListBox();
            this.mybtnUsersRemove = new org.fentetix.client.gui.GraphicalButton();
            this.lstAddUsersList = new System.Windows.Forms.ListBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdUsersAdd = new org.fentetix.client.gui.GraphicalButton();
            this.label4 = new System.Windows.Forms.Label();
            this.lblInviteUsersMsg = new System.Windows.Forms.Label();
            this.cmdInviteSelectedUsers = new org.fentetix.client.gui.GraphicalButton();
            this.c1dtpInviteAgencyGroups = new C1.Win.C1Command.C1DockingTabPage();
            this.graphicalButton1 = new org.fentetix.client.gui.GraphicalButton();
            this.lblInviteAgGroupsMsg = new System.Windows.Forms.Label();
            this.cmdInviteSelectedAgencyGroups = new org.fentetix.client.gui.GraphicalButton();
            this.lstAddGroupsList = new System.Windows.Forms.ListBox();
            this.lstGroupsList = new System.Windows.Forms.ListBox();
            this.label6 = new System.Windows.Forms.Label();
            this.mybtnGroupsRemove = new org.fentetix.client.gui.GraphicalButton();
            this.cmdGroupsAdd = new org.fentetix.client.gui.GraphicalButton();
            this.label7 = new System.Windows.Forms.Label();
            this.c1dtpInviteGlobalGroups = new C1.Win.C1Command.C1DockingTabPage();
            this.graphicalButton2 = new org.fentetix.client.gui.GraphicalButton();
            this.lblInviteGlGroupsMsg = new System.Windows.Forms.Label();
            this.cmdInviteSelectedGlobalGroups = new org.fentetix.client.gui.GraphicalButton();
            this.lstAddGlobalGroupsList = new System.Windows.Forms.ListBox();
            this.lstGlobalGroupsList = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmdGlobalGroupsRemove = new org.fentetix.client.gui.GraphicalButton();
            this.cmdGlobalGroupsAdd = new org.fentetix.client.gui.GraphicalButton();
            this.label9 = new System.Windows.Forms.Label();
            this.c1dtpOtherAgenRoomList = new C1.Win.C1Command.C1DockingTabPage();
            this.lblOtherAgenRoomsMsg = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.mybtnRefreshOtherAgenRooms = new org.fentetix.client.gui.GraphicalButton();
            this.mybtnJoinOtherAgenRoom = new org.fentetix.client.gui.GraphicalButton();
            this.otherAgenPnlRoomList = new System.Windows.Forms.Panel();
            this.c1DockingTabPage6 = new C1.Win.C1Command.C1DockingTabPage();
            this.myMsgToolTip = new CustomToolTip();
            this.myRoomRefreshTimer = new System.Windows.Forms.Timer(this.components);

            this.myrlcGeneralList = new RoomListingControl();

            this.myrlcOtherAgenGeneralList = new RoomListingControl();

            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabMessaging)).BeginInit();
            this.c1DockingTabMessaging.SuspendLayout();

            this.c1dtpMessaging.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabMessagePanes)).BeginInit();

            this.c1dtpRooms.SuspendLayout();
            
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabRooms)).BeginInit();
            this.c1DockingTabRooms.SuspendLayout();
            
            this.c1dtpRoomList.SuspendLayout();

            this.pnlRoomList.SuspendLayout();
            
            this.pnlCreateNewRoom.SuspendLayout();

            this.groupBox2.SuspendLayout();

            this.c1dtpPInviteTab.SuspendLayout();

            this.pnlRoomInvite.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.c1cboFilterInvites)).BeginInit(); 

            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabInvitees)).BeginInit();
            this.c1DockingTabInvitees.SuspendLayout();
            
            this.c1dtpInviteUsers.SuspendLayout();

            this.c1dtpInviteAgencyGroups.SuspendLayout();

            this.c1dtpInviteGlobalGroups.SuspendLayout();
            
            this.c1dtpOtherAgenRoomList.SuspendLayout();

            this.otherAgenPnlRoomList.SuspendLayout();

            this.SuspendLayout();

			// 
			// c1DockingTabMessaging
			// 
			this.c1DockingTabMessaging.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.c1DockingTabMessaging.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTabMessaging.Controls.Add(this.c1dtpMessaging);
			this.c1DockingTabMessaging.Controls.Add(this.c1dtpRooms);
			this.c1DockingTabMessaging.Location = new System.Drawing.Point(4, 4);
			this.c1DockingTabMessaging.Name = "c1DockingTabMessaging";
			this.c1DockingTabMessaging.SelectedIndex = 0;
			this.c1DockingTabMessaging.Size = new System.Drawing.Size(518, 670);
			this.c1DockingTabMessaging.TabIndex = 0;
			this.c1DockingTabMessaging.SelectedIndexChanged += new System.EventHandler(this.myc1DockingTabMessaging_SelectedIndexChanged);

			// 
			// c1dtpMessaging
			// 
			this.c1dtpMessaging.Anchor = ((System.Windows.Forms.AnchorStyles)
			(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			  | System.Windows.Forms.AnchorStyles.Left) 
			 | System.Windows.Forms.AnchorStyles.Right));
            this.c1dtpMessaging.Controls.Add(this.lblNoSesssions);
            this.c1dtpMessaging.Controls.Add(this.c1DockingTabMessagePanes);
			this.c1dtpMessaging.Location = new System.Drawing.Point(1, 34);
			this.c1dtpMessaging.Name = "c1dtpMessaging";
			this.c1dtpMessaging.Size = new System.Drawing.Size(516, 635);
			this.c1dtpMessaging.TabIndex = 0;
			this.c1dtpMessaging.Text = "Messaging";

            this.lblNoSesssions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoSesssions.AutoSize = true;
            this.lblNoSesssions.BackColor = System.Drawing.Color.Transparent;
            this.lblNoSesssions.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblNoSesssions.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblNoSesssions.Location = new System.Drawing.Point(100, 92);
            this.lblNoSesssions.Name = "lblNoSesssions";
            this.lblNoSesssions.Size = new System.Drawing.Size(317, 31);
            this.lblNoSesssions.TabIndex = 3;
            this.lblNoSesssions.Text = "No docked chat sessions";
			
			this.c1DockingTabMessagePanes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTabMessagePanes.CanMoveTabs = true;
			this.c1DockingTabMessagePanes.ImageList = this.myRoomImages;
			this.c1DockingTabMessagePanes.Location = new System.Drawing.Point(4, 8);
			this.c1DockingTabMessagePanes.MultiLine = true;
			this.c1DockingTabMessagePanes.Name = "c1DockingTabMessagePanes";
			this.c1DockingTabMessagePanes.SelectedIndex = 0;
			this.c1DockingTabMessagePanes.Size = new System.Drawing.Size(508, 624);
			this.c1DockingTabMessagePanes.TabIndex = 0;
			this.c1DockingTabMessagePanes.TabsCanFocus = false;
			this.c1DockingTabMessagePanes.SelectedIndexChanged += new System.EventHandler(this.c1DockingTabMessage_SelectedIndexChanged);
			this.c1DockingTabMessagePanes.Click +=new EventHandler(c1DockingTabMessage_Click);
			
			this.myRoomImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("myRoomImages.ImageStream")));
			
			this.myRoomImages.TransparentColor = System.Drawing.Color.Transparent;
			this.myRoomImages.Images.SetKeyName(0, "user_32.png");
			this.myRoomImages.Images.SetKeyName(1, "group_32.png");
			this.myRoomImages.Images.SetKeyName(2, "group_32_lock.png");
			this.myRoomImages.Images.SetKeyName(3, "incident_32.png");
			this.myRoomImages.Images.SetKeyName(4, "Incident_lock.png");
			
			// 
			// c1dtpRooms
			// 
			this.c1dtpRooms.Anchor = ((System.Windows.Forms.AnchorStyles)
			(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			  | System.Windows.Forms.AnchorStyles.Left) 
			 | System.Windows.Forms.AnchorStyles.Right));
			this.c1dtpRooms.Controls.Add(this.c1DockingTabRooms);
			this.c1dtpRooms.Location = new System.Drawing.Point(1, 34);
			this.c1dtpRooms.Name = "c1dtpRooms";
			this.c1dtpRooms.Size = new System.Drawing.Size(516, 635);
			this.c1dtpRooms.TabIndex = 4;
			this.c1dtpRooms.Text = "Rooms";
			
			this.c1DockingTabRooms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTabRooms.Controls.Add(this.c1dtpRoomList);
			this.c1DockingTabRooms.Controls.Add(this.c1dtpPInviteTab);
			this.c1DockingTabRooms.Controls.Add(this.c1dtpOtherAgenRoomList);
			this.c1DockingTabRooms.Location = new System.Drawing.Point(4, 8);
			this.c1DockingTabRooms.Name = "c1DockingTabRooms";
			this.c1DockingTabRooms.SelectedIndex = 0;
			this.c1DockingTabRooms.Size = new System.Drawing.Size(508, 624);
			this.c1DockingTabRooms.TabIndex = 0;
			this.c1DockingTabRooms.SelectedIndexChanged += new System.EventHandler(this.myc1DockingTabRooms_SelectedIndexChanged);
            
            // 
            // c1dtpRoomList
            // 
			this.c1dtpRoomList.Anchor = ((System.Windows.Forms.AnchorStyles)
			(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			  | System.Windows.Forms.AnchorStyles.Left) 
			 | System.Windows.Forms.AnchorStyles.Right));
			
            this.c1dtpRoomList.Controls.Add(this.pnlCreateNewRoom);

            this.c1dtpRoomList.Controls.Add(this.lblRoomsMsg);
            
			this.c1dtpRoomList.Controls.Add(this.mybtnRefreshRooms);

			this.c1dtpRoomList.Controls.Add(this.pnlRoomList);
			
			this.c1dtpRoomList.Controls.Add(this.groupBox1);
			
			this.c1dtpRoomList.Controls.Add(this.mybtnJoinRoom);
			
			this.c1dtpRoomList.Controls.Add(this.groupBox2);
			
			this.c1dtpRoomList.Location = new System.Drawing.Point(1, 34);
			
			this.c1dtpRoomList.Name = "c1dtpRoomList";
			this.c1dtpRoomList.Size = new System.Drawing.Size(506, 589);
			this.c1dtpRoomList.TabIndex = 2;
			this.c1dtpRoomList.Text = "My Agency's Rooms";

			this.lblRoomsMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRoomsMsg.Location = new System.Drawing.Point(121, 392);
			this.lblRoomsMsg.Name = "lblRoomsMsg";
			this.lblRoomsMsg.Size = new System.Drawing.Size(254, 47);
			this.lblRoomsMsg.TabIndex = 18;
			this.lblRoomsMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			this.mybtnRefreshRooms.AlertColor = System.Drawing.Color.Red;
			this.mybtnRefreshRooms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mybtnRefreshRooms.AutoClearError = false;
			this.mybtnRefreshRooms.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnRefreshRooms.ButtonDownSource = null;
			this.mybtnRefreshRooms.ButtonHotSource = null;
			this.mybtnRefreshRooms.ButtonUpSource = null;
			this.mybtnRefreshRooms.FlashAlert = false;
			this.mybtnRefreshRooms.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnRefreshRooms.FullImageButton = false;
			this.mybtnRefreshRooms.HotTracking = true;
			this.mybtnRefreshRooms.Location = new System.Drawing.Point(6, 387);
			this.mybtnRefreshRooms.Name = "mybtnRefreshRooms";
			this.mybtnRefreshRooms.ShowFocusRect = false;
			this.mybtnRefreshRooms.Size = new System.Drawing.Size(112, 56);
			this.mybtnRefreshRooms.TabIndex = 17;
			this.mybtnRefreshRooms.Text = "Refresh";
			this.mybtnRefreshRooms.Click += new System.EventHandler(this.mybtnRefreshRooms_Click);
			
			this.pnlRoomList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			                                | System.Windows.Forms.AnchorStyles.Left) 
			                                | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlRoomList.BorderStyle = BorderStyle.Fixed3D;
			this.pnlRoomList.Controls.Add(this.myrlcGeneralList);
			this.pnlRoomList.Location = new System.Drawing.Point(4, 4);
			this.pnlRoomList.Name = "pnlRoomList";
			this.pnlRoomList.Size = new System.Drawing.Size(499, 377);
			this.pnlRoomList.TabIndex = 15;
			
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(195, 449);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(309, 127);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Create New Room";
            
			this.pnlCreateNewRoom.Controls.Add(mybtnCreateRoom);
			this.pnlCreateNewRoom.Controls.Add(myrdoPrivate);
			this.pnlCreateNewRoom.Controls.Add(myrdoPublic);
			this.pnlCreateNewRoom.Controls.Add(label1);
			this.pnlCreateNewRoom.Controls.Add(mytxtNewRoomName);
			this.pnlCreateNewRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pnlCreateNewRoom.Location = new System.Drawing.Point(196, 477);
			this.pnlCreateNewRoom.Name = "pnlCreateNewRoom";
			this.pnlCreateNewRoom.Size = new System.Drawing.Size(303, 106);
			this.pnlCreateNewRoom.TabIndex = 11;
			
			this.mybtnCreateRoom.AlertColor = System.Drawing.Color.Red;
			this.mybtnCreateRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnCreateRoom.AutoClearError = false;
			this.mybtnCreateRoom.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnCreateRoom.ButtonDownSource = null;
			this.mybtnCreateRoom.ButtonHotSource = null;
			this.mybtnCreateRoom.ButtonUpSource = null;
			this.mybtnCreateRoom.FlashAlert = false;
			this.mybtnCreateRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnCreateRoom.FullImageButton = false;
			this.mybtnCreateRoom.HotTracking = true;
			this.mybtnCreateRoom.Location = new System.Drawing.Point(184, 46);
			this.mybtnCreateRoom.Name = "mybtnCreateRoom";
			this.mybtnCreateRoom.ShowFocusRect = false;
			this.mybtnCreateRoom.Size = new System.Drawing.Size(112, 56);
			this.mybtnCreateRoom.TabIndex = 11;
			this.mybtnCreateRoom.Text = "Create";
			this.mybtnCreateRoom.Click += new System.EventHandler(this.mybtnCreateRoom_Click);
			
			this.myrdoPrivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.myrdoPrivate.AutoEllipsis = true;
			this.myrdoPrivate.Location = new System.Drawing.Point(7, 69);
			this.myrdoPrivate.Name = "myrdoPrivate";
			this.myrdoPrivate.Size = new System.Drawing.Size(88, 33);
			this.myrdoPrivate.TabIndex = 15;
			this.myrdoPrivate.Text = "private";
			
			this.myrdoPublic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.myrdoPublic.Checked = true;
			this.myrdoPublic.Location = new System.Drawing.Point(7, 35);
			this.myrdoPublic.Name = "myrdoPublic";
			this.myrdoPublic.Size = new System.Drawing.Size(81, 32);
			this.myrdoPublic.TabIndex = 14;
			this.myrdoPublic.TabStop = true;
			this.myrdoPublic.Text = "public";
			
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.AutoEllipsis = true;
			this.label1.Location = new System.Drawing.Point(-4, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(66, 24);
			this.label1.TabIndex = 13;
			this.label1.Text = "Name:";
            
			this.mytxtNewRoomName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
  																			   |	System.Windows.Forms.AnchorStyles.Right)));			
			this.mytxtNewRoomName.Location = new System.Drawing.Point(66, 5);
			this.mytxtNewRoomName.MaxLength = 30;
			this.mytxtNewRoomName.Name = "mytxtNewRoomName";
			this.mytxtNewRoomName.Size = new System.Drawing.Size(231, 29);
			this.mytxtNewRoomName.TabIndex = 12;
			this.mytxtNewRoomName.TextChanged += new EventHandler (this.mytxtNewRoomName_TextChanged);
			
			this.mybtnJoinRoom.AlertColor = System.Drawing.Color.Red;
			this.mybtnJoinRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnJoinRoom.AutoClearError = false;
			this.mybtnJoinRoom.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnJoinRoom.ButtonDownSource = null;
			this.mybtnJoinRoom.ButtonHotSource = null;
			this.mybtnJoinRoom.ButtonUpSource = null;
			this.mybtnJoinRoom.Enabled = false;
			this.mybtnJoinRoom.FlashAlert = false;
			this.mybtnJoinRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnJoinRoom.FullImageButton = false;
			this.mybtnJoinRoom.HotTracking = true;
			this.mybtnJoinRoom.Location = new System.Drawing.Point(381, 387);
			this.mybtnJoinRoom.Name = "mybtnJoinRoom";
			this.mybtnJoinRoom.ShowFocusRect = false;
			this.mybtnJoinRoom.Size = new System.Drawing.Size(112, 56);
			this.mybtnJoinRoom.TabIndex = 16;
			this.mybtnJoinRoom.Text = "Open";
			this.mybtnJoinRoom.Click += new System.EventHandler(this.mybtnJoinRoom_Click);
			
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox2.Controls.Add(this.mybtnInvite);
			this.groupBox2.Controls.Add(this.mybtnDeleteRoom);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(6, 453);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(183, 127);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Manage Existing Room";
			
			this.mybtnInvite.AlertColor = System.Drawing.Color.Red;
			this.mybtnInvite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mybtnInvite.AutoClearError = false;
			this.mybtnInvite.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnInvite.ButtonDownSource = null;
			this.mybtnInvite.ButtonHotSource = null;
			this.mybtnInvite.ButtonUpSource = null;
			this.mybtnInvite.Enabled = false;
			this.mybtnInvite.FlashAlert = false;
			this.mybtnInvite.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnInvite.FullImageButton = false;
			this.mybtnInvite.HotTracking = true;
			this.mybtnInvite.Location = new System.Drawing.Point(7, 24);
			this.mybtnInvite.Name = "mybtnInvite";
			this.mybtnInvite.ShowFocusRect = false;
			this.mybtnInvite.Size = new System.Drawing.Size(81, 96);
			this.mybtnInvite.TabIndex = 8;
			this.mybtnInvite.Text = "Invite";
			this.mybtnInvite.Click += new System.EventHandler(this.mybtnInvite_Click);
			
			this.mybtnDeleteRoom.AlertColor = System.Drawing.Color.Red;
			this.mybtnDeleteRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mybtnDeleteRoom.AutoClearError = false;
			this.mybtnDeleteRoom.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnDeleteRoom.ButtonDownSource = null;
			this.mybtnDeleteRoom.ButtonHotSource = null;
			this.mybtnDeleteRoom.ButtonUpSource = null;
			this.mybtnDeleteRoom.Enabled = false;
			this.mybtnDeleteRoom.FlashAlert = false;
			this.mybtnDeleteRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnDeleteRoom.FullImageButton = false;
			this.mybtnDeleteRoom.HotTracking = true;
			this.mybtnDeleteRoom.Location = new System.Drawing.Point(95, 24);
			this.mybtnDeleteRoom.Name = "mybtnDeleteRoom";
			this.mybtnDeleteRoom.ShowFocusRect = false;
			this.mybtnDeleteRoom.Size = new System.Drawing.Size(81, 96);
			this.mybtnDeleteRoom.TabIndex = 7;
			this.mybtnDeleteRoom.Text = "Delete";
			this.mybtnDeleteRoom.Click += new System.EventHandler(this.mybtnDeleteRoom_Click);
			
			// 
			// c1dtpPInviteTab
			// 
			this.c1dtpPInviteTab.Anchor = ((System.Windows.Forms.AnchorStyles)
			(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			  | System.Windows.Forms.AnchorStyles.Left) 
			 | System.Windows.Forms.AnchorStyles.Right));
            this.c1dtpPInviteTab.Controls.Add(this.pnlRoomInvite);
			this.c1dtpPInviteTab.Location = new System.Drawing.Point(1, 34);
			this.c1dtpPInviteTab.Name = "c1dtpPInviteTab";
			this.c1dtpPInviteTab.Size = new System.Drawing.Size(506, 589);
			this.c1dtpPInviteTab.TabIndex = 3;
			this.c1dtpPInviteTab.Text = "Room Invite";
			
			this.pnlRoomInvite.Controls.Add(this.c1cboFilterInvites);
			this.pnlRoomInvite.Controls.Add(this.lblInviteRoom);
			this.pnlRoomInvite.Controls.Add(this.label3);
			this.pnlRoomInvite.Controls.Add(this.label2);
			this.pnlRoomInvite.Controls.Add(this.cboFilterInvites);
			this.pnlRoomInvite.Controls.Add(this.c1DockingTabInvitees);
			this.pnlRoomInvite.Location = new Point(0, 0);
			this.pnlRoomInvite.Name = "pnlRoomInvite";
			this.pnlRoomInvite.Size = new System.Drawing.Size(506, 589);
			this.pnlRoomInvite.TabIndex = 29;
			
			this.c1cboFilterInvites.AddItemSeparator = ';';
			this.c1cboFilterInvites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.c1cboFilterInvites.Caption = "";
			this.c1cboFilterInvites.CaptionHeight = 17;
			this.c1cboFilterInvites.CaptionStyle = style1;
			this.c1cboFilterInvites.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.c1cboFilterInvites.ColumnCaptionHeight = 17;
			this.c1cboFilterInvites.ColumnFooterHeight = 17;
			this.c1cboFilterInvites.ContentHeight = 24;
			this.c1cboFilterInvites.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.c1cboFilterInvites.EditorBackColor = System.Drawing.SystemColors.Window;
			this.c1cboFilterInvites.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.c1cboFilterInvites.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.c1cboFilterInvites.EditorHeight = 24;
			this.c1cboFilterInvites.EvenRowStyle = style2;
			this.c1cboFilterInvites.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.c1cboFilterInvites.FooterStyle = style3;
			this.c1cboFilterInvites.GapHeight = 2;
			this.c1cboFilterInvites.HeadingStyle = style4;
			this.c1cboFilterInvites.HighLightRowStyle = style5;
			this.c1cboFilterInvites.Images.Add(((System.Drawing.Image)(resources.GetObject("c1cboFilterInvites.Images"))));
			this.c1cboFilterInvites.ItemHeight = 15;
			this.c1cboFilterInvites.Location = new System.Drawing.Point(91, 42);
			this.c1cboFilterInvites.MatchEntryTimeout = ((long)(2000));
			this.c1cboFilterInvites.MaxDropDownItems = ((short)(5));
			this.c1cboFilterInvites.MaxLength = 32767;
			this.c1cboFilterInvites.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.c1cboFilterInvites.Name = "c1cboFilterInvites";
			this.c1cboFilterInvites.OddRowStyle = style6;
			this.c1cboFilterInvites.PartialRightColumn = false;
			this.c1cboFilterInvites.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.c1cboFilterInvites.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.c1cboFilterInvites.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.c1cboFilterInvites.SelectedStyle = style7;
			this.c1cboFilterInvites.Size = new System.Drawing.Size(405, 30);
			this.c1cboFilterInvites.Style = style8;
			this.c1cboFilterInvites.TabIndex = 53;
			this.c1cboFilterInvites.Text = "c1Combo1";
			this.c1cboFilterInvites.SelectedValueChanged += new EventHandler(c1cboFilterInvites_SelectedValueChanged);
			this.c1cboFilterInvites.PropBag = resources.GetString("c1cboFilterInvites.PropBag");

			this.lblInviteRoom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
																			   | System.Windows.Forms.AnchorStyles.Right)));
			this.lblInviteRoom.AutoEllipsis = true;
			this.lblInviteRoom.Location = new System.Drawing.Point(91, 9);
			this.lblInviteRoom.Name = "lblInviteRoom";
			this.lblInviteRoom.Size = new System.Drawing.Size(405, 30);
			this.lblInviteRoom.TabIndex = 32;
			this.lblInviteRoom.Text = "empty";
			
			this.label3.AutoEllipsis = true;
			this.label3.Location = new System.Drawing.Point(19, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 24);
			this.label3.TabIndex = 31;
			this.label3.Text = "Room:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			this.label2.AutoEllipsis = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(26, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 24);
			this.label2.TabIndex = 30;
			this.label2.Text = "Filter:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			
			this.cboFilterInvites.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.cboFilterInvites.Location = new System.Drawing.Point(91, 42);
			this.cboFilterInvites.Name = "cboFilterInvites";
			this.cboFilterInvites.Size = new System.Drawing.Size(396, 32);
			this.cboFilterInvites.TabIndex = 29;
			this.cboFilterInvites.Visible = false;

			// 
			// c1DockingTabInvitees
			// 
			this.c1DockingTabInvitees.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTabInvitees.Controls.Add(this.c1dtpInviteUsers);
			this.c1DockingTabInvitees.Controls.Add(this.c1dtpInviteAgencyGroups);
			this.c1DockingTabInvitees.Controls.Add(this.c1dtpInviteGlobalGroups);
			this.c1DockingTabInvitees.Location = new System.Drawing.Point(4, 80);
			this.c1DockingTabInvitees.Name = "c1DockingTabInvitees";
			this.c1DockingTabInvitees.SelectedIndex = 0;
			this.c1DockingTabInvitees.Size = new System.Drawing.Size(500, 506);
			this.c1DockingTabInvitees.TabIndex = 52;
			this.c1DockingTabInvitees.SelectedIndexChanged += new System.EventHandler(this.myDockingTabInvitees_SelectedIndexChanged);
            
			// 
			// c1dtpInviteUsers
			// 
			this.c1dtpInviteUsers.Controls.Add(this.cmdGoToDockedChat);
			this.c1dtpInviteUsers.Controls.Add(this.lstUsersList);
			this.c1dtpInviteUsers.Controls.Add(this.mybtnUsersRemove);
			this.c1dtpInviteUsers.Controls.Add(this.lstAddUsersList);
			this.c1dtpInviteUsers.Controls.Add(this.label5);
			this.c1dtpInviteUsers.Controls.Add(this.cmdUsersAdd);
			this.c1dtpInviteUsers.Controls.Add(this.label4);
			this.c1dtpInviteUsers.Controls.Add(this.lblInviteUsersMsg);
			this.c1dtpInviteUsers.Controls.Add(this.cmdInviteSelectedUsers);
			this.c1dtpInviteUsers.Location = new System.Drawing.Point(1, 34);
			this.c1dtpInviteUsers.Name = "c1dtpInviteUsers";
			this.c1dtpInviteUsers.Size = new System.Drawing.Size(498, 471);
			this.c1dtpInviteUsers.TabIndex = 0;
			this.c1dtpInviteUsers.Text = "Users";
			
			this.cmdGoToDockedChat.AlertColor = System.Drawing.Color.Red;
			this.cmdGoToDockedChat.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdGoToDockedChat.AutoClearError = false;
			this.cmdGoToDockedChat.BackColor = System.Drawing.SystemColors.Control;
			this.cmdGoToDockedChat.ButtonDownSource = null;
			this.cmdGoToDockedChat.ButtonHotSource = null;
			this.cmdGoToDockedChat.ButtonUpSource = null;
			this.cmdGoToDockedChat.FlashAlert = false;
			this.cmdGoToDockedChat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdGoToDockedChat.FullImageButton = false;
			this.cmdGoToDockedChat.HotTracking = true;
			this.cmdGoToDockedChat.Location = new System.Drawing.Point(261, 300);
			this.cmdGoToDockedChat.Name = "cmdGoToDockedChat";
			this.cmdGoToDockedChat.ShowFocusRect = false;
			this.cmdGoToDockedChat.Size = new System.Drawing.Size(112, 56);
			this.cmdGoToDockedChat.TabIndex = 55;
			this.cmdGoToDockedChat.Text = "Go To Chat";
			this.cmdGoToDockedChat.Click += new System.EventHandler(this.cmdGoToDockedChat_Click);
			
			this.lstUsersList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstUsersList.HorizontalScrollbar = true;
			this.lstUsersList.ItemHeight = 24;
			this.lstUsersList.Location = new System.Drawing.Point(4, 40);
			this.lstUsersList.Name = "lstUsersList";
			this.lstUsersList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstUsersList.Size = new System.Drawing.Size(211, 220);
			this.lstUsersList.Sorted = true;
			this.lstUsersList.TabIndex = 36;
			this.lstUsersList.DoubleClick +=new EventHandler(mylbUsersList_DoubleClick);
			
			this.mybtnUsersRemove.AlertColor = System.Drawing.Color.Red;
			this.mybtnUsersRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnUsersRemove.AutoClearError = false;
			this.mybtnUsersRemove.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnUsersRemove.ButtonDownSource = null;
			this.mybtnUsersRemove.ButtonHotSource = null;
			this.mybtnUsersRemove.ButtonUpSource = null;
			this.mybtnUsersRemove.FlashAlert = false;
			this.mybtnUsersRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnUsersRemove.FullImageButton = false;
			this.mybtnUsersRemove.HotTracking = true;
			this.mybtnUsersRemove.Location = new System.Drawing.Point(221, 158);
			this.mybtnUsersRemove.Name = "mybtnUsersRemove";
			this.mybtnUsersRemove.ShowFocusRect = false;
			this.mybtnUsersRemove.Size = new System.Drawing.Size(56, 56);
			this.mybtnUsersRemove.TabIndex = 51;
			this.mybtnUsersRemove.Text = "<<";
			this.mybtnUsersRemove.Click += new System.EventHandler(this.mybtnUsersRemove_Click);
			
			this.lstAddUsersList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lstAddUsersList.HorizontalScrollbar = true;
			this.lstAddUsersList.ItemHeight = 24;
			this.lstAddUsersList.Location = new System.Drawing.Point(283, 40);
			this.lstAddUsersList.Name = "lstAddUsersList";
			this.lstAddUsersList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAddUsersList.Size = new System.Drawing.Size(208, 220);
			this.lstAddUsersList.Sorted = true;
			this.lstAddUsersList.TabIndex = 37;
			this.lstAddUsersList.DoubleClick +=new EventHandler(mylbAddUsersList_DoubleClick);
			
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.AutoEllipsis = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(279, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(211, 24);
			this.label5.TabIndex = 45;
			this.label5.Text = "Invited Users:";
			
			this.cmdUsersAdd.AlertColor = System.Drawing.Color.Red;
			this.cmdUsersAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdUsersAdd.AutoClearError = false;
			this.cmdUsersAdd.BackColor = System.Drawing.SystemColors.Control;
			this.cmdUsersAdd.ButtonDownSource = null;
			this.cmdUsersAdd.ButtonHotSource = null;
			this.cmdUsersAdd.ButtonUpSource = null;
			this.cmdUsersAdd.FlashAlert = false;
			this.cmdUsersAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdUsersAdd.FullImageButton = false;
			this.cmdUsersAdd.HotTracking = true;
			this.cmdUsersAdd.Location = new System.Drawing.Point(221, 86);
			this.cmdUsersAdd.Name = "cmdUsersAdd";
			this.cmdUsersAdd.ShowFocusRect = false;
			this.cmdUsersAdd.Size = new System.Drawing.Size(56, 56);
			this.cmdUsersAdd.TabIndex = 48;
			this.cmdUsersAdd.Text = ">>";
			this.cmdUsersAdd.Click += new System.EventHandler(this.mybtnUsersAdd_Click);
			
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(4, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(190, 24);
			this.label4.TabIndex = 44;
			this.label4.Text = "User List:";
			
			this.lblInviteUsersMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
  																				 | System.Windows.Forms.AnchorStyles.Right)));
			this.lblInviteUsersMsg.AutoEllipsis = true;
			this.lblInviteUsersMsg.Location = new System.Drawing.Point(4, 300);
			this.lblInviteUsersMsg.Name = "lblInviteUsersMsg";
			this.lblInviteUsersMsg.Size = new System.Drawing.Size(251, 47);
			this.lblInviteUsersMsg.TabIndex = 54;
			this.lblInviteUsersMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			this.cmdInviteSelectedUsers.AlertColor = System.Drawing.Color.Red;
			this.cmdInviteSelectedUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdInviteSelectedUsers.AutoClearError = false;
			this.cmdInviteSelectedUsers.BackColor = System.Drawing.SystemColors.Control;
			this.cmdInviteSelectedUsers.ButtonDownSource = null;
			this.cmdInviteSelectedUsers.ButtonHotSource = null;
			this.cmdInviteSelectedUsers.ButtonUpSource = null;
			this.cmdInviteSelectedUsers.FlashAlert = false;
			this.cmdInviteSelectedUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdInviteSelectedUsers.FullImageButton = false;
			this.cmdInviteSelectedUsers.HotTracking = true;
			this.cmdInviteSelectedUsers.Location = new System.Drawing.Point(379, 300);
			this.cmdInviteSelectedUsers.Name = "cmdInviteSelectedUsers";
			this.cmdInviteSelectedUsers.ShowFocusRect = false;
			this.cmdInviteSelectedUsers.Size = new System.Drawing.Size(112, 56);
			this.cmdInviteSelectedUsers.TabIndex = 53;
			this.cmdInviteSelectedUsers.Text = "Submit";
			this.cmdInviteSelectedUsers.Click += new System.EventHandler(this.mybtnInviteSelectedUsers_Click);
			
			// 
			// c1dtpInviteAgencyGroups
			// 
			this.c1dtpInviteAgencyGroups.Controls.Add(this.graphicalButton1);
			this.c1dtpInviteAgencyGroups.Controls.Add(this.lblInviteAgGroupsMsg);
			this.c1dtpInviteAgencyGroups.Controls.Add(this.cmdInviteSelectedAgencyGroups);
			this.c1dtpInviteAgencyGroups.Controls.Add(this.lstAddGroupsList);
			this.c1dtpInviteAgencyGroups.Controls.Add(this.lstGroupsList);
			this.c1dtpInviteAgencyGroups.Controls.Add(this.label6);
			this.c1dtpInviteAgencyGroups.Controls.Add(this.mybtnGroupsRemove);
			this.c1dtpInviteAgencyGroups.Controls.Add(this.cmdGroupsAdd);
			this.c1dtpInviteAgencyGroups.Controls.Add(this.label7);
			this.c1dtpInviteAgencyGroups.Location = new System.Drawing.Point(1, 34);
			this.c1dtpInviteAgencyGroups.Name = "c1dtpInviteAgencyGroups";
			this.c1dtpInviteAgencyGroups.Size = new System.Drawing.Size(498, 471);
			this.c1dtpInviteAgencyGroups.TabIndex = 1;
			this.c1dtpInviteAgencyGroups.Text = "Agency Groups";
			
			this.graphicalButton1.AlertColor = System.Drawing.Color.Red;
			this.graphicalButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.graphicalButton1.AutoClearError = false;
			this.graphicalButton1.BackColor = System.Drawing.SystemColors.Control;
			this.graphicalButton1.ButtonDownSource = null;
			this.graphicalButton1.ButtonHotSource = null;
			this.graphicalButton1.ButtonUpSource = null;
			this.graphicalButton1.FlashAlert = false;
			this.graphicalButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.graphicalButton1.FullImageButton = false;
			this.graphicalButton1.HotTracking = true;
			this.graphicalButton1.Location = new System.Drawing.Point(261, 301);
			this.graphicalButton1.Name = "graphicalButton1";
			this.graphicalButton1.ShowFocusRect = false;
			this.graphicalButton1.Size = new System.Drawing.Size(112, 56);
			this.graphicalButton1.TabIndex = 57;
			this.graphicalButton1.Text = "Go To Chat";
			this.graphicalButton1.Click += new System.EventHandler(this.cmdGoToDockedChat_Click);
			
			this.lblInviteAgGroupsMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
  																				 | System.Windows.Forms.AnchorStyles.Right)));
			this.lblInviteAgGroupsMsg.Location = new System.Drawing.Point(4, 301);
			this.lblInviteAgGroupsMsg.Name = "lblInviteAgGroupsMsg";
			this.lblInviteAgGroupsMsg.Size = new System.Drawing.Size(251, 47);
			this.lblInviteAgGroupsMsg.TabIndex = 56;
			this.lblInviteAgGroupsMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter; 
			
			this.cmdInviteSelectedAgencyGroups.AlertColor = System.Drawing.Color.Red;
			this.cmdInviteSelectedAgencyGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdInviteSelectedAgencyGroups.AutoClearError = false;
			this.cmdInviteSelectedAgencyGroups.BackColor = System.Drawing.SystemColors.Control;
			this.cmdInviteSelectedAgencyGroups.ButtonDownSource = null;
			this.cmdInviteSelectedAgencyGroups.ButtonHotSource = null;
			this.cmdInviteSelectedAgencyGroups.ButtonUpSource = null;
			this.cmdInviteSelectedAgencyGroups.FlashAlert = false;
			this.cmdInviteSelectedAgencyGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdInviteSelectedAgencyGroups.FullImageButton = false;
			this.cmdInviteSelectedAgencyGroups.HotTracking = true;
			this.cmdInviteSelectedAgencyGroups.Location = new System.Drawing.Point(378, 301);
			this.cmdInviteSelectedAgencyGroups.Name = "cmdInviteSelectedAgencyGroups";
			this.cmdInviteSelectedAgencyGroups.ShowFocusRect = false;
			this.cmdInviteSelectedAgencyGroups.Size = new System.Drawing.Size(112, 56);
			this.cmdInviteSelectedAgencyGroups.TabIndex = 55;
			this.cmdInviteSelectedAgencyGroups.Text = "Submit";
			this.cmdInviteSelectedAgencyGroups.Click += new System.EventHandler(this.mybtnInviteSelectedAgencyGroups_Click);
			
			this.lstAddGroupsList.HorizontalScrollbar = true;
			this.lstAddGroupsList.ItemHeight = 24;
			this.lstAddGroupsList.Location = new System.Drawing.Point(283, 40);
			this.lstAddGroupsList.Name = "lstAddGroupsList";
			this.lstAddGroupsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAddGroupsList.Size = new System.Drawing.Size(208, 220);
			this.lstAddGroupsList.Sorted = true;
			this.lstAddGroupsList.TabIndex = 41;
			this.lstAddGroupsList.DoubleClick += new System.EventHandler(this.mylbAddGroupsList_DoubleClick);
			
			this.lstGroupsList.HorizontalScrollbar = true;
			this.lstGroupsList.ItemHeight = 24;
			this.lstGroupsList.Location = new System.Drawing.Point(4, 40);
			this.lstGroupsList.Name = "lstGroupsList";
			this.lstGroupsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstGroupsList.Size = new System.Drawing.Size(211, 220);
			this.lstGroupsList.Sorted = true;
			this.lstGroupsList.TabIndex = 40;
			this.lstGroupsList.DoubleClick += new System.EventHandler(this.mylbGroupsList_DoubleClick);
			
			this.label6.Location = new System.Drawing.Point(4, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(193, 24);
			this.label6.TabIndex = 46;
			this.label6.Text = "Group List:";
			
			this.mybtnGroupsRemove.AlertColor = System.Drawing.Color.Red;
			this.mybtnGroupsRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnGroupsRemove.AutoClearError = false;
			this.mybtnGroupsRemove.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnGroupsRemove.ButtonDownSource = null;
			this.mybtnGroupsRemove.ButtonHotSource = null;
			this.mybtnGroupsRemove.ButtonUpSource = null;
			this.mybtnGroupsRemove.FlashAlert = false;
			this.mybtnGroupsRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnGroupsRemove.FullImageButton = false;
			this.mybtnGroupsRemove.HotTracking = true;
			this.mybtnGroupsRemove.Location = new System.Drawing.Point(221, 158);
			this.mybtnGroupsRemove.Name = "mybtnGroupsRemove";
			this.mybtnGroupsRemove.ShowFocusRect = false;
			this.mybtnGroupsRemove.Size = new System.Drawing.Size(56, 56);
			this.mybtnGroupsRemove.TabIndex = 50;
			this.mybtnGroupsRemove.Text = "<<";
			this.mybtnGroupsRemove.Click += new System.EventHandler(this.mybtnGroupsRemove_Click);
			
			this.cmdGroupsAdd.AlertColor = System.Drawing.Color.Red;
			this.cmdGroupsAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdGroupsAdd.AutoClearError = false;
			this.cmdGroupsAdd.BackColor = System.Drawing.SystemColors.Control;
			this.cmdGroupsAdd.ButtonDownSource = null;
			this.cmdGroupsAdd.ButtonHotSource = null;
			this.cmdGroupsAdd.ButtonUpSource = null;
			this.cmdGroupsAdd.FlashAlert = false;
			this.cmdGroupsAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdGroupsAdd.FullImageButton = false;
			this.cmdGroupsAdd.HotTracking = true;
			this.cmdGroupsAdd.Location = new System.Drawing.Point(221, 86);
			this.cmdGroupsAdd.Name = "cmdGroupsAdd";
			this.cmdGroupsAdd.ShowFocusRect = false;
			this.cmdGroupsAdd.Size = new System.Drawing.Size(56, 56);
			this.cmdGroupsAdd.TabIndex = 49;
			this.cmdGroupsAdd.Text = ">>";
			this.cmdGroupsAdd.Click += new System.EventHandler(this.mybtnGroupsAdd_Click);
			
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label7.AutoEllipsis = true;
			this.label7.Location = new System.Drawing.Point(279, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(211, 24);
			this.label7.TabIndex = 47;
			this.label7.Text = "Invited Groups:";
			
			// 
			// c1dtpInviteGlobalGroups
			// 
			this.c1dtpInviteGlobalGroups.Controls.Add(this.graphicalButton2);
			this.c1dtpInviteGlobalGroups.Controls.Add(this.lblInviteGlGroupsMsg);
			this.c1dtpInviteGlobalGroups.Controls.Add(this.cmdInviteSelectedGlobalGroups);
			this.c1dtpInviteGlobalGroups.Controls.Add(this.lstAddGlobalGroupsList);
			this.c1dtpInviteGlobalGroups.Controls.Add(this.lstGlobalGroupsList);
			this.c1dtpInviteGlobalGroups.Controls.Add(this.label8);
			this.c1dtpInviteGlobalGroups.Controls.Add(this.cmdGlobalGroupsRemove);
			this.c1dtpInviteGlobalGroups.Controls.Add(this.cmdGlobalGroupsAdd);
			this.c1dtpInviteGlobalGroups.Controls.Add(this.label9);
			this.c1dtpInviteGlobalGroups.Location = new System.Drawing.Point(1, 34);
			this.c1dtpInviteGlobalGroups.Name = "c1dtpInviteGlobalGroups";
			this.c1dtpInviteGlobalGroups.Size = new System.Drawing.Size(498, 471);
			this.c1dtpInviteGlobalGroups.TabIndex = 2;
			this.c1dtpInviteGlobalGroups.Text = "Global Groups";
			
			this.graphicalButton2.AlertColor = System.Drawing.Color.Red;
			this.graphicalButton2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.graphicalButton2.AutoClearError = false;
			this.graphicalButton2.BackColor = System.Drawing.SystemColors.Control;
			this.graphicalButton2.ButtonDownSource = null;
			this.graphicalButton2.ButtonHotSource = null;
			this.graphicalButton2.ButtonUpSource = null;
			this.graphicalButton2.FlashAlert = false;
			this.graphicalButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.graphicalButton2.FullImageButton = false;
			this.graphicalButton2.HotTracking = true;
			this.graphicalButton2.Location = new System.Drawing.Point(260, 300);
			this.graphicalButton2.Name = "graphicalButton2";
			this.graphicalButton2.ShowFocusRect = false;
			this.graphicalButton2.Size = new System.Drawing.Size(112, 56);
			this.graphicalButton2.TabIndex = 59;
			this.graphicalButton2.Text = "Go To Chat";
			this.graphicalButton2.Click += new System.EventHandler(this.cmdGoToDockedChat_Click);
			
			this.lblInviteGlGroupsMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
  																				 | System.Windows.Forms.AnchorStyles.Right)));
			this.lblInviteGlGroupsMsg.Location = new System.Drawing.Point(4, 300);
			this.lblInviteGlGroupsMsg.Name = "lblInviteGlGroupsMsg";
			this.lblInviteGlGroupsMsg.Size = new System.Drawing.Size(251, 47);
			this.lblInviteGlGroupsMsg.TabIndex = 58;
			this.lblInviteGlGroupsMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			this.cmdInviteSelectedGlobalGroups.AlertColor = System.Drawing.Color.Red;
			this.cmdInviteSelectedGlobalGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdInviteSelectedGlobalGroups.AutoClearError = false;
			this.cmdInviteSelectedGlobalGroups.BackColor = System.Drawing.SystemColors.Control;
			this.cmdInviteSelectedGlobalGroups.ButtonDownSource = null;
			this.cmdInviteSelectedGlobalGroups.ButtonHotSource = null;
			this.cmdInviteSelectedGlobalGroups.ButtonUpSource = null;
			this.cmdInviteSelectedGlobalGroups.FlashAlert = false;
			this.cmdInviteSelectedGlobalGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdInviteSelectedGlobalGroups.FullImageButton = false;
			this.cmdInviteSelectedGlobalGroups.HotTracking = true;
			this.cmdInviteSelectedGlobalGroups.Location = new System.Drawing.Point(378, 300);
			this.cmdInviteSelectedGlobalGroups.Name = "cmdInviteSelectedGlobalGroups";
			this.cmdInviteSelectedGlobalGroups.ShowFocusRect = false;
			this.cmdInviteSelectedGlobalGroups.Size = new System.Drawing.Size(112, 56);
			this.cmdInviteSelectedGlobalGroups.TabIndex = 57;
			this.cmdInviteSelectedGlobalGroups.Text = "Submit";
			this.cmdInviteSelectedGlobalGroups.Click += new System.EventHandler(this.mybtnInviteSelectedGlobalGroups_Click);
			
			this.lstAddGlobalGroupsList.HorizontalScrollbar = true;
			this.lstAddGlobalGroupsList.ItemHeight = 24;
			this.lstAddGlobalGroupsList.Location = new System.Drawing.Point(283, 40);
			this.lstAddGlobalGroupsList.Name = "lstAddGlobalGroupsList";
			this.lstAddGlobalGroupsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAddGlobalGroupsList.Size = new System.Drawing.Size(208, 220);
			this.lstAddGlobalGroupsList.Sorted = true;
			this.lstAddGlobalGroupsList.TabIndex = 52;
			this.lstAddGlobalGroupsList.DoubleClick += new System.EventHandler(this.mylbAddGlobalGroupsList_DoubleClick);
			
			this.lstGlobalGroupsList.HorizontalScrollbar = true;
			this.lstGlobalGroupsList.ItemHeight = 24;
			this.lstGlobalGroupsList.Location = new System.Drawing.Point(4, 40);
			this.lstGlobalGroupsList.Name = "lstGlobalGroupsList";
			this.lstGlobalGroupsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstGlobalGroupsList.Size = new System.Drawing.Size(211, 220);
			this.lstGlobalGroupsList.Sorted = true;
			this.lstGlobalGroupsList.TabIndex = 51;
			this.lstGlobalGroupsList.DoubleClick += new System.EventHandler(this.mylbGlobalGroupsList_DoubleClick);
			
			this.label8.Location = new System.Drawing.Point(4, 8);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(196, 24);
			this.label8.TabIndex = 53;
			this.label8.Text = "Global Group List:";
			
			this.cmdGlobalGroupsRemove.AlertColor = System.Drawing.Color.Red;
			this.cmdGlobalGroupsRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdGlobalGroupsRemove.AutoClearError = false;
			this.cmdGlobalGroupsRemove.BackColor = System.Drawing.SystemColors.Control;
			this.cmdGlobalGroupsRemove.ButtonDownSource = null;
			this.cmdGlobalGroupsRemove.ButtonHotSource = null;
			this.cmdGlobalGroupsRemove.ButtonUpSource = null;
			this.cmdGlobalGroupsRemove.FlashAlert = false;
			this.cmdGlobalGroupsRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdGlobalGroupsRemove.FullImageButton = false;
			this.cmdGlobalGroupsRemove.HotTracking = true;
			this.cmdGlobalGroupsRemove.Location = new System.Drawing.Point(221, 158);
			this.cmdGlobalGroupsRemove.Name = "cmdGlobalGroupsRemove";
			this.cmdGlobalGroupsRemove.ShowFocusRect = false;
			this.cmdGlobalGroupsRemove.Size = new System.Drawing.Size(56, 56);
			this.cmdGlobalGroupsRemove.TabIndex = 56;
			this.cmdGlobalGroupsRemove.Text = "<<";
			this.cmdGlobalGroupsRemove.Click += new System.EventHandler(this.mybtnGlobalGroupsRemove_Click);
			
			this.cmdGlobalGroupsAdd.AlertColor = System.Drawing.Color.Red;
			this.cmdGlobalGroupsAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdGlobalGroupsAdd.AutoClearError = false;
			this.cmdGlobalGroupsAdd.BackColor = System.Drawing.SystemColors.Control;
			this.cmdGlobalGroupsAdd.ButtonDownSource = null;
			this.cmdGlobalGroupsAdd.ButtonHotSource = null;
			this.cmdGlobalGroupsAdd.ButtonUpSource = null;
			this.cmdGlobalGroupsAdd.FlashAlert = false;
			this.cmdGlobalGroupsAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmdGlobalGroupsAdd.FullImageButton = false;
			this.cmdGlobalGroupsAdd.HotTracking = true;
			this.cmdGlobalGroupsAdd.Location = new System.Drawing.Point(221, 86);
			this.cmdGlobalGroupsAdd.Name = "cmdGlobalGroupsAdd";
			this.cmdGlobalGroupsAdd.ShowFocusRect = false;
			this.cmdGlobalGroupsAdd.Size = new System.Drawing.Size(56, 56);
			this.cmdGlobalGroupsAdd.TabIndex = 55;
			this.cmdGlobalGroupsAdd.Text = ">>";
			this.cmdGlobalGroupsAdd.Click += new System.EventHandler(this.mybtnGlobalGroupsAdd_Click);
			
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label9.AutoEllipsis = true;
			this.label9.Location = new System.Drawing.Point(279, 8);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(192, 24);
			this.label9.TabIndex = 54;
			this.label9.Text = "Invited Groups:";
	        
			// 
			// c1dtpOtherAgenRoomList
			// 
			this.c1dtpOtherAgenRoomList.Anchor = ((System.Windows.Forms.AnchorStyles)
			(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			  | System.Windows.Forms.AnchorStyles.Left) 
			 | System.Windows.Forms.AnchorStyles.Right));
			this.c1dtpOtherAgenRoomList.Controls.Add(this.lblOtherAgenRoomsMsg);
			this.c1dtpOtherAgenRoomList.Controls.Add(this.label10);
			this.c1dtpOtherAgenRoomList.Controls.Add(this.mybtnRefreshOtherAgenRooms);
			this.c1dtpOtherAgenRoomList.Controls.Add(this.mybtnJoinOtherAgenRoom);
			this.c1dtpOtherAgenRoomList.Controls.Add(this.otherAgenPnlRoomList);
			this.c1dtpOtherAgenRoomList.Location = new System.Drawing.Point(1, 34);
			this.c1dtpOtherAgenRoomList.Name = "c1dtpOtherAgenRoomList";
			this.c1dtpOtherAgenRoomList.Size = new System.Drawing.Size(506, 589);
			this.c1dtpOtherAgenRoomList.TabIndex = 4;
			this.c1dtpOtherAgenRoomList.Text = "All Agency's Rooms";
			
			this.lblOtherAgenRoomsMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblOtherAgenRoomsMsg.Location = new System.Drawing.Point(124, 519);
			this.lblOtherAgenRoomsMsg.Name = "lblOtherAgenRoomsMsg";
			this.lblOtherAgenRoomsMsg.Size = new System.Drawing.Size(254, 47);
			this.lblOtherAgenRoomsMsg.TabIndex = 25;
			this.lblOtherAgenRoomsMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label10.Location = new System.Drawing.Point(124, 519);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(254, 47);
			this.label10.TabIndex = 24;
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			this.mybtnRefreshOtherAgenRooms.AlertColor = System.Drawing.Color.Red;
			this.mybtnRefreshOtherAgenRooms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mybtnRefreshOtherAgenRooms.AutoClearError = false;
			this.mybtnRefreshOtherAgenRooms.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnRefreshOtherAgenRooms.ButtonDownSource = null;
			this.mybtnRefreshOtherAgenRooms.ButtonHotSource = null;
			this.mybtnRefreshOtherAgenRooms.ButtonUpSource = null;
			this.mybtnRefreshOtherAgenRooms.FlashAlert = false;
			this.mybtnRefreshOtherAgenRooms.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnRefreshOtherAgenRooms.FullImageButton = false;
			this.mybtnRefreshOtherAgenRooms.HotTracking = true;
			this.mybtnRefreshOtherAgenRooms.Location = new System.Drawing.Point(6, 514);
			this.mybtnRefreshOtherAgenRooms.Name = "mybtnRefreshOtherAgenRooms";
			this.mybtnRefreshOtherAgenRooms.ShowFocusRect = false;
			this.mybtnRefreshOtherAgenRooms.Size = new System.Drawing.Size(112, 56);
			this.mybtnRefreshOtherAgenRooms.TabIndex = 23;
			this.mybtnRefreshOtherAgenRooms.Text = "Refresh";
			this.mybtnRefreshOtherAgenRooms.Click += new System.EventHandler(this.mybtnRefreshOtherAgenRooms_Click);
			
			this.mybtnJoinOtherAgenRoom.AlertColor = System.Drawing.Color.Red;
			this.mybtnJoinOtherAgenRoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnJoinOtherAgenRoom.AutoClearError = false;
			this.mybtnJoinOtherAgenRoom.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnJoinOtherAgenRoom.ButtonDownSource = null;
			this.mybtnJoinOtherAgenRoom.ButtonHotSource = null;
			this.mybtnJoinOtherAgenRoom.ButtonUpSource = null;
			this.mybtnJoinOtherAgenRoom.Enabled = false;
			this.mybtnJoinOtherAgenRoom.FlashAlert = false;
			this.mybtnJoinOtherAgenRoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnJoinOtherAgenRoom.FullImageButton = false;
			this.mybtnJoinOtherAgenRoom.HotTracking = true;
			this.mybtnJoinOtherAgenRoom.Location = new System.Drawing.Point(391, 514);
			this.mybtnJoinOtherAgenRoom.Name = "mybtnJoinOtherAgenRoom";
			this.mybtnJoinOtherAgenRoom.ShowFocusRect = false;
			this.mybtnJoinOtherAgenRoom.Size = new System.Drawing.Size(112, 56);
			this.mybtnJoinOtherAgenRoom.TabIndex = 22;
			this.mybtnJoinOtherAgenRoom.Text = "Open";
			this.mybtnJoinOtherAgenRoom.Click += new System.EventHandler(this.mybtnJoinOtherAgenRoom_Click);
			
			this.otherAgenPnlRoomList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			                                        | System.Windows.Forms.AnchorStyles.Left) 
			                                        | System.Windows.Forms.AnchorStyles.Right)));
			this.otherAgenPnlRoomList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.otherAgenPnlRoomList.Controls.Add(this.myrlcOtherAgenGeneralList);
			this.otherAgenPnlRoomList.Location = new System.Drawing.Point(4, 4);
			this.otherAgenPnlRoomList.Name = "otherAgenPnlRoomList";
			this.otherAgenPnlRoomList.Size = new System.Drawing.Size(499, 504);
			this.otherAgenPnlRoomList.TabIndex = 19;
			
			// 
			// c1DockingTabPage6
			// 
			this.c1DockingTabPage6.Location = new System.Drawing.Point(0, 0);
			this.c1DockingTabPage6.Name = "c1DockingTabPage6";
			this.c1DockingTabPage6.Size = new System.Drawing.Size(0, 0);
			this.c1DockingTabPage6.TabIndex = 0;
			// 
			// myMsgToolTip
			// 
			this.myMsgToolTip.AutoPopDelay = 1000000;
			this.myMsgToolTip.InitialDelay = 50;
			this.myMsgToolTip.OwnerDraw = true;
			this.myMsgToolTip.ReshowDelay = 100;
			this.myMsgToolTip.ShowAlways = true;
			
			// 
			// myRoomRefreshTimer
			// 
			this.myRoomRefreshTimer.Interval = 60000;
			this.myRoomRefreshTimer.Tick += new System.EventHandler(this.myRoomRefreshTimer_Tick);
			
			this.myrlcGeneralList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.myrlcGeneralList.EnableToolTip = true;
			this.myrlcGeneralList.Location = new System.Drawing.Point(0, 0);
			this.myrlcGeneralList.Name = "myrlcGeneralList";
			this.myrlcGeneralList.SelectedRoomIndex = -1;
			this.myrlcGeneralList.Size = new System.Drawing.Size(499, 370);
			this.myrlcGeneralList.TabIndex = 3;
			
			this.myrlcOtherAgenGeneralList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			                                                                                   | System.Windows.Forms.AnchorStyles.Left) 
			                                                                                   | System.Windows.Forms.AnchorStyles.Right)));
			this.myrlcOtherAgenGeneralList.EnableToolTip = true;
			this.myrlcOtherAgenGeneralList.Location = new System.Drawing.Point(3, 0);
			this.myrlcOtherAgenGeneralList.Name = "myrlcOtherAgenGeneralList";
			this.myrlcOtherAgenGeneralList.SelectedRoomIndex = -1;
			this.myrlcOtherAgenGeneralList.Size = new System.Drawing.Size(492, 497);
			this.myrlcOtherAgenGeneralList.TabIndex = 4;
			this.myrlcOtherAgenGeneralList.Load += new System.EventHandler(this.myrlcOtherAgenGeneralList_Load);
			
			// 
			// frmMessaging
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
			this.ClientSize = new System.Drawing.Size(525, 675);
			this.Controls.Add(this.c1DockingTabMessaging);
			this.Name = "frmMessaging";
			this.Text = "Messaging";
			this.Activated += new EventHandler(frmMessaging_Activated);

			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabMessaging)).EndInit();
			this.c1DockingTabMessaging.ResumeLayout(false);

			this.c1dtpMessaging.ResumeLayout(false);
			this.c1dtpMessaging.PerformLayout();

			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabMessagePanes)).EndInit();

			this.c1dtpRooms.ResumeLayout(false);

			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabRooms)).EndInit();
			this.c1DockingTabRooms.ResumeLayout(false);

			this.c1dtpRoomList.ResumeLayout(false);

			this.pnlRoomList.ResumeLayout(false);

			this.pnlCreateNewRoom.ResumeLayout(false);
			this.pnlCreateNewRoom.PerformLayout();

			this.groupBox2.ResumeLayout(false);

			this.c1dtpPInviteTab.ResumeLayout(false);

			this.pnlRoomInvite.ResumeLayout(false);
			
			((System.ComponentModel.ISupportInitialize)(this.c1cboFilterInvites)).EndInit();

			((System.ComponentModel.ISupportInitialize)(this.c1DockingTabInvitees)).EndInit();
			this.c1DockingTabInvitees.ResumeLayout(false);

			this.c1dtpInviteUsers.ResumeLayout(false);

			this.c1dtpInviteAgencyGroups.ResumeLayout(false);

			this.c1dtpInviteGlobalGroups.ResumeLayout(false);
			
			this.c1dtpOtherAgenRoomList.ResumeLayout(false);

			this.otherAgenPnlRoomList.ResumeLayout(false);
	
			this.ResumeLayout(false);

		}
		
		#endregion

    }
}

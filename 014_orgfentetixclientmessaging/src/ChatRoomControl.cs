/*
 * Shows one conversation, either a multi-user room or a one-to-one chat, and lets the user read it
 * and type into it. Typed text goes through SendMessage, which trims it, may echo it locally, and
 * passes it to MessageManager. Incoming text from AddMessage, AddInfoLine and UpdateOnlineStatus
 * is formatted into lines and appended to the splitter control. Setting ChatRoom or
 * IncidentRoomProfile for a private room that reports zero users queues a member lookup; if the
 * room has at most one member, an invitation form opens. The two layouts are switched through
 * OneToOneMode, which relies on a button spacing measured once in the constructor.
 */
using Keyoti.RapidSpell;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using log4net;
using org.fentetix.client.gui;
using org.fentetix.client.messaging.workItems;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws.ChatRoomAPI;
using org.fentetix.client.ws.IncidentAPI;
using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ChatRoomUser = org.fentetix.client.ws.ChatRoomAPI.User; 
namespace org.fentetix.client.messaging
{
	public class ChatRoomControl : UserControl, IMessageControl
	{
		private static readonly log4net.ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Applied to the entry box's MaxLength in the constructor, so the TextBox itself stops
		/// input beyond 2048 characters.
		/// </summary>
		private const int MAX_MESSAGE_LENGTH = 2048;
		private GraphicalButton mybtnSendMessage;
		private GraphicalButton mybtnViewArchive;
		private Panel pnlEntryArea;
		private Panel pnlTopControls;
		private GraphicalButton mybtnDock;
		private GraphicalButton mybtnLeave;
		private CheckBox mychkReceiveAlerts;
		/// <summary>
		/// Current layout. MakeOneToOne and MakeChatRoom check it so control moves and resizes
		/// happen only on a real transition and never stack.
		/// </summary>
		private bool myOneToOneMode = false;
		private AYTTextBox myayttbEntry;
		private MessagePaneDockState myDockState = MessagePaneDockState.Docked;
		private Panel mypnlTopicName;
		private System.ComponentModel.IContainer components;
		private Label mylblTopicName;
		private Label mylblTopicHeading;
		/// <summary>
		/// Starts false, so whichever of ONLINE or OFFLINE arrives first is always printed. After
		/// that, only changes against myOneToOneUserOnline produce a line.
		/// </summary>
		private bool myOneToOneOnlineStatusKnown = false;
		private bool myOneToOneUserOnline = false;
		private JabberEntity myToEntity = null;
		private ChatRoom myChatRoom = null;
		private IncidentRoomExtendedProfile myIncidentRoomProfile = null;
		private Size myLastFloatingSize;
		private PictureBox myPresenceIndicator;
		/// <summary>
		/// Set once in the constructor from designer positions: 318 - 214 = 104 pixels between the
		/// Send and View Archive buttons. The layout switches add or subtract it.
		/// </summary>
		private readonly int mySendToArchiveSpacing = 0;
		private ChatRoomSplitter ctrChatRoomSplitter;
		private Point myLastFloatingLocation;
		private ImageList presenceImages;
		/// <summary>
		/// MinValue makes the first AddMessage line always include the date.
		/// </summary>
		private DateTime myLastMessageTime = DateTime.MinValue;
		private GraphicalButton myPropertiesButton;
		private RoomPropertiesPane myPropertiesPane;
		private bool myIsActivated = false;

		/// <summary>
		/// InitializeComponent must run first, because every control field is null until it creates
		/// them.
		/// </summary>
		public ChatRoomControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// Set message maximum length
			myayttbEntry.MaxLength = MAX_MESSAGE_LENGTH;

			// Get spacing between send button and view archives button and save it.
			mySendToArchiveSpacing = mybtnViewArchive.Location.X - mybtnSendMessage.Location.X;
			// Initialize the presence indicator image.
			myPresenceIndicator.Image = presenceImages.Images[0];
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns presenceImages (built with this.components), so it is
			// disposed here along with the control.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Vertical layout: topic panel docked at the top (28 px), top controls at y=28, message
		/// splitter at y=91, entry area at y=247. presenceImages index 0 is used as the offline
		/// image and index 1 as the online image elsewhere in this class, so the order matters.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatRoomControl));
			this.pnlEntryArea = new System.Windows.Forms.Panel();
			this.myayttbEntry = new Keyoti.RapidSpell.AYTTextBox();
			this.mybtnViewArchive = new GraphicalButton();
			this.mybtnSendMessage = new GraphicalButton();
			this.pnlTopControls = new System.Windows.Forms.Panel();
			this.myPropertiesButton = new GraphicalButton();
			this.myPresenceIndicator = new System.Windows.Forms.PictureBox();
			this.mybtnDock = new GraphicalButton();
			this.mybtnLeave = new GraphicalButton();
			this.mychkReceiveAlerts = new System.Windows.Forms.CheckBox();
			this.mypnlTopicName = new System.Windows.Forms.Panel();
			this.mylblTopicName = new System.Windows.Forms.Label();
			this.mylblTopicHeading = new System.Windows.Forms.Label();
			this.presenceImages = new System.Windows.Forms.ImageList(this.components);
			this.ctrChatRoomSplitter = new org.fentetix.client.messaging.ChatRoomSplitter();
			this.pnlEntryArea.SuspendLayout();
			this.pnlTopControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myPresenceIndicator)).BeginInit();
			this.mypnlTopicName.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlEntryArea
			// 
			this.pnlEntryArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
																					  | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlEntryArea.Controls.Add(this.myayttbEntry);
			this.pnlEntryArea.Controls.Add(this.mybtnViewArchive);
			this.pnlEntryArea.Controls.Add(this.mybtnSendMessage);
			this.pnlEntryArea.Location = new System.Drawing.Point(0, 247);
			this.pnlEntryArea.Name = "pnlEntryArea";
			this.pnlEntryArea.Size = new System.Drawing.Size(422, 104);
			this.pnlEntryArea.TabIndex = 0;
			// 
			// myayttbEntry
			// 
			this.myayttbEntry.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
																				  | System.Windows.Forms.AnchorStyles.Right)));
			this.myayttbEntry.Location = new System.Drawing.Point(8, 8);
			this.myayttbEntry.Multiline = true;
			this.myayttbEntry.Name = "myayttbEntry";
			this.myayttbEntry.ShowCutCopyPasteContextMenu = false;
			this.myayttbEntry.Size = new System.Drawing.Size(198, 88);
			this.myayttbEntry.TabIndex = 0;
			this.myayttbEntry.UnderlineYOffset = 0;
			this.myayttbEntry.Enter += new System.EventHandler(this.myayttbEntry_Enter);
			this.myayttbEntry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.myayttbEntry_KeyPress);
			// 
			// mybtnViewArchive
			// 
			this.mybtnViewArchive.AlertColor = System.Drawing.Color.Red;
			this.mybtnViewArchive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnViewArchive.AutoClearError = false;
			this.mybtnViewArchive.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnViewArchive.ButtonDownSource = null;
			this.mybtnViewArchive.ButtonHotSource = null;
			this.mybtnViewArchive.ButtonUpSource = null;
			this.mybtnViewArchive.FlashAlert = false;
			this.mybtnViewArchive.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnViewArchive.FullImageButton = false;
			this.mybtnViewArchive.HotTracking = true;
			this.mybtnViewArchive.Location = new System.Drawing.Point(318, 8);
			this.mybtnViewArchive.Name = "mybtnViewArchive";
			this.mybtnViewArchive.ShowFocusRect = false;
			this.mybtnViewArchive.Size = new System.Drawing.Size(96, 88);
			this.mybtnViewArchive.TabIndex = 2;
			this.mybtnViewArchive.Text = "View Archive";
			this.mybtnViewArchive.Click += new System.EventHandler(this.mybtnViewArchive_Click);
			// 
			// mybtnSendMessage
			// 
			this.mybtnSendMessage.AlertColor = System.Drawing.Color.Red;
			this.mybtnSendMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnSendMessage.AutoClearError = false;
			this.mybtnSendMessage.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnSendMessage.ButtonDownSource = null;
			this.mybtnSendMessage.ButtonHotSource = null;
			this.mybtnSendMessage.ButtonUpSource = null;
			this.mybtnSendMessage.FlashAlert = false;
			this.mybtnSendMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnSendMessage.FullImageButton = false;
			this.mybtnSendMessage.HotTracking = true;
			this.mybtnSendMessage.Location = new System.Drawing.Point(214, 8);
			this.mybtnSendMessage.Name = "mybtnSendMessage";
			this.mybtnSendMessage.ShowFocusRect = false;
			this.mybtnSendMessage.Size = new System.Drawing.Size(96, 88);
			this.mybtnSendMessage.TabIndex = 1;
			this.mybtnSendMessage.Text = "Send";
			this.mybtnSendMessage.Click += new System.EventHandler(this.mybtnSendMessage_Click);
			// 
			// pnlTopControls
			// 
			this.pnlTopControls.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
																					| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlTopControls.Controls.Add(this.myPresenceIndicator);
			this.pnlTopControls.Controls.Add(this.myPropertiesButton);
			this.pnlTopControls.Controls.Add(this.mybtnDock);
			this.pnlTopControls.Controls.Add(this.mybtnLeave);
			this.pnlTopControls.Controls.Add(this.mychkReceiveAlerts);
			this.pnlTopControls.Location = new System.Drawing.Point(0, 28);
			this.pnlTopControls.Name = "pnlTopControls";
			this.pnlTopControls.Size = new System.Drawing.Size(422, 64);
			this.pnlTopControls.TabIndex = 8;
			// 
			// myPropertiesButton
			// 
			this.myPropertiesButton.AlertColor = System.Drawing.Color.Red;
			this.myPropertiesButton.AutoClearError = false;
			this.myPropertiesButton.BackColor = System.Drawing.SystemColors.Control;
			this.myPropertiesButton.ButtonDownSource = null;
			this.myPropertiesButton.ButtonHotSource = null;
			this.myPropertiesButton.ButtonUpSource = null;
			this.myPropertiesButton.FlashAlert = false;
			this.myPropertiesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.myPropertiesButton.FullImageButton = false;
			this.myPropertiesButton.HotTracking = true;
			this.myPropertiesButton.Location = new System.Drawing.Point(8, 4);
			this.myPropertiesButton.Name = "myPropertiesButton";
			this.myPropertiesButton.ShowFocusRect = false;
			this.myPropertiesButton.Size = new System.Drawing.Size(181, 56);
			this.myPropertiesButton.TabIndex = 7;
			this.myPropertiesButton.Text = "Properties";
			this.myPropertiesButton.Click += new System.EventHandler(this.myPropertiesButton_Click);
			// 
			// myPresenceIndicator
			// 
			this.myPresenceIndicator.Location = new System.Drawing.Point(18, 19);
			this.myPresenceIndicator.Name = "myPresenceIndicator";
			this.myPresenceIndicator.Size = new System.Drawing.Size(25, 25);
			this.myPresenceIndicator.TabIndex = 6;
			this.myPresenceIndicator.TabStop = false;
			this.myPresenceIndicator.Visible = false;
			// 
			// mybtnDock
			// 
			this.mybtnDock.AlertColor = System.Drawing.Color.Red;
			this.mybtnDock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnDock.AutoClearError = false;
			this.mybtnDock.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnDock.ButtonDownSource = null;
			this.mybtnDock.ButtonHotSource = null;
			this.mybtnDock.ButtonUpSource = null;
			this.mybtnDock.FlashAlert = false;
			this.mybtnDock.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnDock.FullImageButton = false;
			this.mybtnDock.HotTracking = true;
			this.mybtnDock.Location = new System.Drawing.Point(202, 4);
			this.mybtnDock.Name = "mybtnDock";
			this.mybtnDock.ShowFocusRect = false;
			this.mybtnDock.Size = new System.Drawing.Size(101, 56);
			this.mybtnDock.TabIndex = 4;
			this.mybtnDock.Text = "Undock";
			this.mybtnDock.Click += new System.EventHandler(this.mybtnDock_Click);
			// 
			// mybtnLeave
			// 
			this.mybtnLeave.AlertColor = System.Drawing.Color.Red;
			this.mybtnLeave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.mybtnLeave.AutoClearError = false;
			this.mybtnLeave.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnLeave.ButtonDownSource = null;
			this.mybtnLeave.ButtonHotSource = null;
			this.mybtnLeave.ButtonUpSource = null;
			this.mybtnLeave.FlashAlert = false;
			this.mybtnLeave.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnLeave.FullImageButton = false;
			this.mybtnLeave.HotTracking = true;
			this.mybtnLeave.Location = new System.Drawing.Point(316, 4);
			this.mybtnLeave.Name = "mybtnLeave";
			this.mybtnLeave.ShowFocusRect = false;
			this.mybtnLeave.Size = new System.Drawing.Size(97, 56);
			this.mybtnLeave.TabIndex = 5;
			this.mybtnLeave.Text = "Close";
			this.mybtnLeave.Click += new System.EventHandler(this.mybtnLeave_Click);
			// 
			// mychkReceiveAlerts
			// 
			this.mychkReceiveAlerts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
																						  | System.Windows.Forms.AnchorStyles.Right)));
			this.mychkReceiveAlerts.AutoEllipsis = true;
			this.mychkReceiveAlerts.Location = new System.Drawing.Point(38, 4);
			this.mychkReceiveAlerts.Name = "mychkReceiveAlerts";
			this.mychkReceiveAlerts.Size = new System.Drawing.Size(165, 56);
			this.mychkReceiveAlerts.TabIndex = 3;
			this.mychkReceiveAlerts.Text = "Alert on New Message";
			this.mychkReceiveAlerts.Visible = false;
			// 
			// mypnlTopicName
			// 
			this.mypnlTopicName.Controls.Add(this.mylblTopicName);
			this.mypnlTopicName.Controls.Add(this.mylblTopicHeading);
			this.mypnlTopicName.Dock = System.Windows.Forms.DockStyle.Top;
			this.mypnlTopicName.Location = new System.Drawing.Point(0, 0);
			this.mypnlTopicName.Name = "mypnlTopicName";
			this.mypnlTopicName.Size = new System.Drawing.Size(422, 28);
			this.mypnlTopicName.TabIndex = 6;
			this.mypnlTopicName.Visible = false;
			// 
			// mylblTopicName
			// 
			this.mylblTopicName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
																					| System.Windows.Forms.AnchorStyles.Right)));
			this.mylblTopicName.Location = new System.Drawing.Point(82, 1);
			this.mylblTopicName.Name = "mylblTopicName";
			this.mylblTopicName.Size = new System.Drawing.Size(337, 27);
			this.mylblTopicName.TabIndex = 57;
			this.mylblTopicName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mylblTopicHeading
			// 
			this.mylblTopicHeading.Location = new System.Drawing.Point(4, 1);
			this.mylblTopicHeading.Name = "mylblTopicHeading";
			this.mylblTopicHeading.Size = new System.Drawing.Size(81, 27);
			this.mylblTopicHeading.TabIndex = 58;
			this.mylblTopicHeading.Text = "Incident:";
			this.mylblTopicHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// presenceImages
			// 
			this.presenceImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("presenceImages.ImageStream")));
			this.presenceImages.TransparentColor = System.Drawing.Color.Transparent;
			this.presenceImages.Images.SetKeyName(0, "Grey.png");
			this.presenceImages.Images.SetKeyName(1, "green.png");
			this.presenceImages.Images.SetKeyName(2, "Yellow.png");
			this.presenceImages.Images.SetKeyName(3, "Yellow.png");
			this.presenceImages.Images.SetKeyName(4, "GreyUnknown.png");
			this.presenceImages.Images.SetKeyName(5, "removingContact2.png");
			this.presenceImages.Images.SetKeyName(6, "addingContact2.png");
			// 
			// ctrChatRoomSplitter
			// 
			this.ctrChatRoomSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
																							 | System.Windows.Forms.AnchorStyles.Left) 
																							| System.Windows.Forms.AnchorStyles.Right)));
			this.ctrChatRoomSplitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ctrChatRoomSplitter.Location = new System.Drawing.Point(0, 91);
			this.ctrChatRoomSplitter.Margin = new System.Windows.Forms.Padding(0);
			this.ctrChatRoomSplitter.Name = "ctrChatRoomSplitter";
			this.ctrChatRoomSplitter.Size = new System.Drawing.Size(419, 161);
			this.ctrChatRoomSplitter.TabIndex = 9;
			// 
			// ChatRoomControl
			// 
			this.Controls.Add(this.ctrChatRoomSplitter);
			this.Controls.Add(this.pnlTopControls);
			this.Controls.Add(this.pnlEntryArea);
			this.Controls.Add(this.mypnlTopicName);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ChatRoomControl";
			this.Size = new System.Drawing.Size(422, 351);
			this.Enter += new System.EventHandler(this.ChatRoomControl_Enter);
			this.pnlEntryArea.ResumeLayout(false);
			this.pnlEntryArea.PerformLayout();
			this.pnlTopControls.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myPresenceIndicator)).EndInit();
			this.mypnlTopicName.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public bool Activated
		{
			get { return myIsActivated; }
			set { myIsActivated = value; }
		}

		#region Public Properties
		public ChatUsersListing UserListing
		{
			get { return ctrChatRoomSplitter.UserListing; }
		}

		/// <summary>
		/// Setting the same value twice does nothing the second time, because both helpers compare
		/// against myOneToOneMode before moving controls.
		/// </summary>
		public bool OneToOneMode
		{
			get { return myOneToOneMode; }
			set 
			{ 
				if (value)
				{
					MakeOneToOne();
				}
				else
				{
					MakeChatRoom();
				}
			}
		}

		public ChatRoom ChatRoom
		{
			get { return this.myChatRoom; }
			set 
			{ 
				this.myChatRoom = value;
				this.mypnlTopicName.Visible = false;

				// The member check runs only when the active work pane is not frmMessaging, the
				// room type matches Private ignoring case, and the room reports zero users. Lookup
				// errors are logged rather than thrown to the caller.
				if (!(WorkPaneManager.GetInstance().ActiveWorkPane is frmMessaging) && myChatRoom != null && myChatRoom.roomType.ToLower() == ChatRoomType.Private.ToString().ToLower() && myChatRoom.numberOfUser == 0)
				{				
					try
					{
						this.GetPrivateRoomMembers(myChatRoom.roomJid);
					}
					catch (Exception ex)
					{
						myLog.Error(ex.Message, ex);
					}		
				}
			}
		}

		public IncidentRoomExtendedProfile IncidentRoomProfile
		{
			get { return this.myIncidentRoomProfile; }
			set 
			{ 
				this.myIncidentRoomProfile = value;
				// Unlike the ChatRoom setter, this type comparison is case-sensitive, and the
				// incident room id is passed as the room id.
				if (!(WorkPaneManager.GetInstance().ActiveWorkPane is frmMessaging) && myIncidentRoomProfile != null && this.myIncidentRoomProfile.IncidentRoom.roomType == ChatRoomType.PrivateIncident.ToString() && myIncidentRoomProfile.IncidentRoom.numberOfUser == 0)
				{
					this.GetPrivateRoomMembers(myIncidentRoomProfile.IncidentRoom.incidentRoomId);					
				}
			}
		}

		/// <summary>
		/// Shows the wait cursor and queues the lookup. The cursor is reset by the complete or
		/// failed handler, or at once here if queuing throws.
		/// </summary>
		private void GetPrivateRoomMembers(string sRoomID)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				WIGetPrivateRoomMembers myWIGetPrivateRoomMembers = new WIGetPrivateRoomMembers(sRoomID, CMCFManager.GetInstance().CMM, 5, false, 0);
				myWIGetPrivateRoomMembers.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetPrivateRoomMembers_OnWorkItemComplete);
				myWIGetPrivateRoomMembers.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetPrivateRoomMembers_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(myWIGetPrivateRoomMembers);
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				myLog.Error(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// When the result array has zero or one member, the invitation form opens. The incident
		/// profile takes precedence over the plain chat room when both are set.
		/// </summary>
		private void wiGetPrivateRoomMembers_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				this.Cursor = Cursors.Default;
				if (e.Result != null)
				{
					ChatRoomUser[] myMembers = e.Result as ChatRoomUser[];					
					if (myMembers.Length <= 1)
					{
						if (myIncidentRoomProfile != null)
						{
							MessageManager.GetInstance().OpenPrivateChatRoomInvitationForm(myIncidentRoomProfile.IncidentRoom);
						}
						else if(myChatRoom != null)
						{
							MessageManager.GetInstance().OpenPrivateChatRoomInvitationForm(myChatRoom);
						}
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
		}

		private void wiGetPrivateRoomMembers_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			try
			{
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
		}

		/// <summary>
		/// The ChatRoom setter hides this panel again, so set ChatRoom before this property or the
		/// incident label disappears.
		/// </summary>
		public string AssociatedIncidentName
		{
			set
			{
				this.mylblTopicHeading.Text = "Incident:";
				this.mylblTopicName.Text = value;
				this.mypnlTopicName.Visible = true;
			}
		}

		public string AssociatedUserName
		{
			set
			{
				this.mylblTopicHeading.Text = "Name:";
				this.mylblTopicName.Text = value;
				this.mypnlTopicName.Visible = true;
			}
		}

		/// <summary>
		/// Hides Properties and View Archive and moves Send into the archive slot. The entry box
		/// then grows by the spacing, for example 198 + 104 = 302 pixels wide.
		/// </summary>
		private void MakeOneToOne()
		{
			if (!myOneToOneMode)
			{
				this.myPropertiesButton.Visible = false;
				this.mychkReceiveAlerts.Visible = true;
				ctrChatRoomSplitter.MakeOneToOne();
				this.mybtnViewArchive.Enabled = false;
				this.mybtnViewArchive.Visible = false;
				mybtnSendMessage.Location = mybtnViewArchive.Location;
				myayttbEntry.Size = new Size(this.myayttbEntry.Width + mySendToArchiveSpacing, this.myayttbEntry.Height);
				this.mypnlTopicName.Visible = false;
				this.mybtnLeave.Text = "Close";
			}
			myOneToOneMode = true;
		}

		/// <summary>
		/// The splitter is told the previous mode before the flag changes. The reverse layout
		/// applies only when leaving one-to-one: Send returns to 318 - 104 = 214, and the entry box
		/// shrinks by 104.
		/// </summary>
		private void MakeChatRoom()
		{
			ctrChatRoomSplitter.MakeChatRoom(myOneToOneMode);
			if (myOneToOneMode)
			{
				this.myPropertiesButton.Visible = true;
				this.mychkReceiveAlerts.Visible = false;
				this.mybtnSendMessage.Location = new Point(this.mybtnViewArchive.Location.X - mySendToArchiveSpacing,
					this.mybtnViewArchive.Location.Y);
				myayttbEntry.Size = new Size(this.myayttbEntry.Width - mySendToArchiveSpacing, this.myayttbEntry.Height);
				mybtnViewArchive.Enabled = true;
				this.mybtnViewArchive.Visible = true;
				this.mybtnLeave.Text = "Close";
			}
			myOneToOneMode = false;
		}
		#endregion


		/// <summary>
		/// Transfer the input cursor to this control and entry box (if not already inputting).
		/// </summary>
		public void TransferInputFocus()
		{
			try
			{
				if (!this.Focused)
				{
					this.Focus();
				}

				RapidSpellManager.GetInstance().SetSpellerTarget(myayttbEntry as IAYTTextBox);
				if (!myayttbEntry.Focused)
				{
					myayttbEntry.Focus();
				}
			}
			catch (Exception ex)
			{
				myLog.Error("ChatRoomControl TransferInputFocus failed.", ex);
			}
		}

		public delegate void ShowArchiveButtonClickedDelegate(IMessageControl control);
		public event ShowArchiveButtonClickedDelegate ShowArchiveButtonClicked;

		public event DockingButtonClickedDelegate DockingButtonClicked;

		public event LeaveButtonClickedDelegate LeaveButtonClicked;

		#region AddMessage method.
		/// <summary>
		/// Builds "user (time) message", inserting the short date only when the day differs from
		/// the previous message, for example "Ann (09:16:10) hi" on the same day. In group chat,
		/// SendMessage does not echo, so lines carrying the logged-in username are shown as "You"
		/// here.
		/// </summary>
		public void AddMessage(string user, DateTime timeStamp, string message)
		{
			// new message
			StringBuilder sb = new StringBuilder();
			if (myToEntity != null && myToEntity.IsGroupChat && user == CMCFManager.GetInstance().CMM.Username)
			{
				sb.Append("You");
			}
			else sb.Append(user);
			sb.Append(" (");

			if(timeStamp.Date != myLastMessageTime.Date)
			{
				sb.Append(timeStamp.ToShortDateString());
				sb.Append(" ");
			}
			sb.Append(timeStamp.ToString("HH:mm:ss"));
			sb.Append(") ");
			sb.Append(message);
			sb.Append( Environment.NewLine );
			this.ctrChatRoomSplitter.AddMsg(sb.ToString());
			myLastMessageTime = timeStamp;
		}
		#endregion

		#region AddInfoLine method
		/// <summary>
		/// No timestamp is added, and myLastMessageTime is left unchanged, so the date rule for the
		/// next AddMessage is unaffected.
		/// </summary>
		public void AddInfoLine(string infoText)
		{
			this.ctrChatRoomSplitter.AddMsg(infoText + Environment.NewLine);
		}
		#endregion

		#region Clear method.
		/// <summary>
		/// Clears the message area.
		/// </summary>
		public void Clear()
		{
			this.ctrChatRoomSplitter.Clear();
		}
		#endregion

		#region UpdateOnlineStatus method.
		/// <summary>
		/// Reads myToEntity.IsGroupChat, so ToEntity must be set before this is called. Group chats
		/// ignore status entirely, and statuses other than ONLINE and OFFLINE are also ignored.
		/// </summary>
		public void UpdateOnlineStatus(string serverName, string username, string unit, DateTime timeStamp, 
			ContactOnlineStatus status)
		{
			StringBuilder sb = new StringBuilder();
			if (!myToEntity.IsGroupChat)
			{
				// Prints "server [HH:mm:ss] user@unit is online." only when the user was not
				// already known to be online. The "@unit" part is omitted when unit is null or
				// empty.
				if((!myOneToOneUserOnline || !myOneToOneOnlineStatusKnown) && status == ContactOnlineStatus.ONLINE)
				{
					myOneToOneUserOnline = true;
					myOneToOneOnlineStatusKnown = true;

					sb.Append(serverName);
					sb.Append(" [");
					sb.Append(timeStamp.ToString("HH:mm:ss"));
					sb.Append("] ");
					sb.Append(username);
					if (unit != string.Empty && unit != null)
					{
						sb.Append("@");
						sb.Append(unit);
					}
					sb.Append(" is online.");
					sb.Append(Environment.NewLine);
					ctrChatRoomSplitter.AddMsg(sb.ToString());

					// Invoke runs the indicator update on the control's owning thread and blocks
					// until it finishes.
					MethodInvoker myMethod = delegate
					{
						this.myPresenceIndicator.Image = this.presenceImages.Images[1];
						this.myPresenceIndicator.Visible = true;
					};
					this.Invoke(myMethod);
				}
				else if((myOneToOneUserOnline || !myOneToOneOnlineStatusKnown) && 
					status == ContactOnlineStatus.OFFLINE)
				{
					myOneToOneUserOnline = false;
					myOneToOneOnlineStatusKnown = true;

					sb.Append(serverName);
					sb.Append(" [");
					sb.Append(timeStamp.ToString("HH:mm:ss"));
					sb.Append("] ");
					sb.Append(username);
					if (unit != string.Empty && unit != null)
					{
						sb.Append("@");
						sb.Append(unit);
					}
					sb.Append(" is offline.");
					sb.Append(Environment.NewLine);
					ctrChatRoomSplitter.AddMsg(sb.ToString());

					MethodInvoker myMethod = delegate
					{
						this.myPresenceIndicator.Image = this.presenceImages.Images[0];
						this.myPresenceIndicator.Visible = true;
					};
					this.Invoke(myMethod);
				}
			}
		}
		#endregion

		public void AddUser(string user, string agency)
		{
			this.ctrChatRoomSplitter.AddUser(user, agency);
		}

		public void RemoveUser(string user)
		{
			this.ctrChatRoomSplitter.RemoveUser(user);
		}

		#region Property stubs.

		/// <summary>
		/// Loads the alert checkbox default for this entity. When a one-to-one target is the
		/// logged-in user, the indicator shows the online image at once.
		/// </summary>
		public JabberEntity ToEntity
		{
			get { return myToEntity; }
			set 
			{
				this.myToEntity = value;
				if (myToEntity != null)
				{
					this.AlertOnNewMessage = MessageManager.GetInstance().GetAlertOnMessageDefault(this.myToEntity);
					if (!myToEntity.IsGroupChat && myToEntity.Username == CMCFManager.GetInstance().CMM.Username)
					{
						this.myPresenceIndicator.Image = this.presenceImages.Images[1];
						this.myPresenceIndicator.Visible = true;
					}
				}
			}
		}
	
		/// <summary>
		/// Only updates the button caption. Unlike mybtnDock_Click, no DockingButtonClicked event
		/// is raised.
		/// </summary>
		public MessagePaneDockState DockState
		{
			get { return myDockState; }
			set
			{
				this.myDockState = value;
				if (this.IsDocked)
				{
					mybtnDock.Text = "Undock";
				}
				else
				{
					mybtnDock.Text = "Dock";
				}
			}
		}

		/// <summary>
		/// The value lives in the checkbox, which is hidden in room mode but keeps its checked
		/// state.
		/// </summary>
		public bool AlertOnNewMessage
		{
			get { return this.mychkReceiveAlerts.Checked; }
			set { this.mychkReceiveAlerts.Checked = value; }
		}

		public bool IsDocked
		{
			get { return myDockState == MessagePaneDockState.Docked; }
		}

		#endregion

		private void myMessagePanel_DockingButtonClicked(IMessageControl control, 
			MessagePaneDockStateEventArgs e)
		{
			try
			{
				if (this.DockingButtonClicked != null)
				{
					this.DockingButtonClicked(this, e);
				}
			}
			catch (Exception ex)
			{
				myLog.Error(ex.Message, ex);
			}
		}

		private void myMessagePanel_LeaveButtonClicked(IMessageControl control)
		{
			try
			{
				if (this.LeaveButtonClicked != null)
				{
					this.LeaveButtonClicked(this);
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Leave button click failed.", ex);
			}
		}

		private void mybtnViewArchive_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.ShowArchiveButtonClicked != null)
				{
					this.ShowArchiveButtonClicked(this);
				}
			}
			catch (Exception ex)
			{
				myLog.Error("Show Archive button click failed.", ex);
			}
		}

		private void myayttbEntry_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter sends. Marking the key handled stops the multiline box from inserting a
			// newline.
			if (e.KeyChar == '\r')
			{
				SendMessage();
				e.Handled = true;
			}
		}

		private void SendMessage()
		{
			try
			{
				// CR, LF and spaces are trimmed from both ends, so input made only of these
				// characters sends nothing.
				string myData = myayttbEntry.Text.Trim(new char[] {'\r', '\n', ' '});
				if (myData != string.Empty)
				{
					// Echoes locally when there is no target or it is not a group chat. With no
					// target, the text is shown and cleared but not sent.
					if (myToEntity == null || (!myToEntity.IsGroupChat))
					{
						this.AddMessage("You",
							CMCFManager.GetInstance().FenteTixTime, myData);
					}
					myayttbEntry.Clear();
					if(myToEntity != null)
					{
						MessageManager.GetInstance().SendMessage(myToEntity, myData);
					}
				}
			}
			catch(Exception ex)
			{
				myLog.Error("ChatRoomControl SendMessage failed.", ex);
			}
		}

		private void mybtnSendMessage_Click(object sender, System.EventArgs e)
		{
			SendMessage();
			// Focus returns false when it fails, and the second call retries once.
			if (! myayttbEntry.Focus())
			{
				myayttbEntry.Focus();
			}
		}

		private void ChatRoomControl_Enter(object sender, System.EventArgs e)
		{
			TransferInputFocus();
		}

		private void mybtnDock_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The state toggles before the event fires, so handlers receive the new state.
				if (myDockState == MessagePaneDockState.Docked)
				{
					myDockState = MessagePaneDockState.Undocked;
				}
				else
				{
					myDockState = MessagePaneDockState.Docked;
				}

				// The scroll position is read before the event fires and restored afterwards only
				// if it was already at the bottom. This keeps a reader's scrolled-up position
				// intact.
				bool paneWasAtBottom = this.IsScrolledToBottom;
				if (this.DockingButtonClicked != null)
				{
					this.DockingButtonClicked(this, new MessagePaneDockStateEventArgs(myDockState));
				}

				if (myDockState == MessagePaneDockState.Undocked)
				{
					mybtnDock.Text = "Dock";
				}
				else
				{
					mybtnDock.Text = "Undock";
				}

				if (paneWasAtBottom)
				{
					this.ScrollToBottomOfText();
				}
			}
			catch (Exception ex)
			{
				// Errors here are logged at Debug level, not Error.
				myLog.Debug("ChatRoom Control Dock button click error.", ex);
			}
		}

		/// <summary>
		/// No try block here, so exceptions from handlers propagate to the caller.
		/// </summary>
		private void mybtnLeave_Click(object sender, System.EventArgs e)
		{
			if (this.LeaveButtonClicked != null)
			{
				this.LeaveButtonClicked(this);
			}
		}

		private void myayttbEntry_Enter(object sender, System.EventArgs e)
		{
			RapidSpellManager.GetInstance().SetSpellerTarget(myayttbEntry as IAYTTextBox);
		}

		public string EntryBoxName
		{
			get { return myayttbEntry.Name; }
			set { myayttbEntry.Name = value; }
		}

		/// <summary>
		/// Reverses the spell-checker registration made by TransferInputFocus and
		/// myayttbEntry_Enter.
		/// </summary>
		internal void CheckForSpellerTargetOnClose()
		{
			RapidSpellManager.GetInstance().RemoveSpellerTarget(myayttbEntry as IAYTTextBox);
		}

		public void ScrollToBottomOfText()
		{
			this.ctrChatRoomSplitter.ScrollToBottomOfText();
		}

		public bool IsScrolledToBottom
		{
			get { return this.ctrChatRoomSplitter.IsScrolledToBottom; }
		}

		public Point LastFloatingLocation 
		{
			get { return myLastFloatingLocation; }
			set { myLastFloatingLocation = value; }
		}

		public Size LastFloatingSize
		{
			get { return myLastFloatingSize; }
			set { myLastFloatingSize = value; }
		}

		private void myPropertiesButton_Click(object sender, System.EventArgs e)
		{
			this.openPane();
		}

		protected void openPane()
		{
			try
			{
				// Reuses the existing pane unless it was never created or has been disposed.
				if (myPropertiesPane == null || myPropertiesPane.IsDisposed)
				{
					this.myPropertiesPane = new RoomPropertiesPane(this);
					frmFenteTix.InitForm(this.myPropertiesPane);
				}

				this.myPropertiesPane.ChatRoom = this.myChatRoom;
				// The profile is copied only when set, so a reused pane keeps any profile it
				// already holds. The alert flag is copied one way, into the pane.
				if (this.myIncidentRoomProfile != null)
				{
					this.myPropertiesPane.IncidentRoomProfile = this.myIncidentRoomProfile;
				}
				this.myPropertiesPane.AlertOnNewMessage = this.AlertOnNewMessage;

				WorkPaneManager.GetInstance().DisplayWorkPane(this.myPropertiesPane);
			}
			catch (Exception ex)
			{
				myLog.Error("Error opening ChatRoom Properties", ex);
			}
		}
	}
}

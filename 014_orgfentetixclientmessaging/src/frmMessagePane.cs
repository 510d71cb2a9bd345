/*
 * A work pane that shows one chat room control on a single docking tab page and keeps the room's
 * activation and flashing in step with the window. The tab page's image index serves as the
 * messaging type and supplies the window icon. Activating the window or clicking the chat control
 * stops the window's own flashing, and when docked, also stops flashing on each pane whose exact
 * type is frmMessaging. Closing hands the room to the message manager for cleanup.
 */
namespace org.fentetix.client.messaging
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using C1.Win.C1Command;
	using log4net;
	using org.fentetix.client.gui;
	
	public class frmMessagePane : frmWorkPane
	{
		private static readonly ILog myLog =
			LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
		
		internal C1DockingTab c1DockingTab;
		internal C1DockingTabPage c1DtpChat;
		private ChatRoomControl ctrChat;
		private System.Windows.Forms.ImageList myRoomImages;
		private System.ComponentModel.IContainer components = null;

		private frmMessagePane()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <param name="doZOrder">Workpane should implement its own z-order manager if true.</param>
		/// <param name="showInTaskBar">Workpane should appear in the taskbar and be in the Alt-Tab dialog box.</param>
		/// <param name="isDocked">Workpane can be docked to the host pane if true.</param>
		/// <param name="isModalDialog">Workpane will be 'sited' on another and will cannot be moved outside the boundaries of the containing form.</param>
		public frmMessagePane(bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog) 
			: base(doZOrder, showInTaskBar, isDocked, isModalDialog, false)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.StartPosition = FormStartPosition.WindowsDefaultLocation;

			this.Closing += new CancelEventHandler( this.frmMessagePane_Closing );
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public ChatRoomControl ChatRoom
		{
			get
			{
				return this.ctrChat;
			}
		}

		public MessagingTypes ChatType
		{
			get
			{
				// The enum value and the image index are the same number, so the type is read back
				// from the index last set; the designer default is 0.
				return (MessagingTypes)this.c1DtpChat.ImageIndex;
			}
			set
			{
				this.c1DtpChat.ImageIndex = (int)value;
				this.Icon = System.Drawing.Icon.FromHandle(((System.Drawing.Bitmap)c1DtpChat.Image).GetHicon());
			}
		}

		public void ReplaceChatRoomControl(ChatRoomControl chatRmControl)
		{
			this.ctrChat = chatRmControl;
			// The room comes laid out (and sized) from its last window: this one is not scaled to its font again.
			this.AutoScale = false;
		}

		public void DisownChatRoom()
		{
			// Clearing the pages takes the chat page and its control out of the dock, and the null
			// reference makes the activation, deactivation and closing handlers skip the room.
			this.c1DockingTab.TabPages.Clear();
			this.ctrChat = null;
		}
		
		#region Designer stuff
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMessagePane));
			this.c1DockingTab = new C1.Win.C1Command.C1DockingTab();
			this.c1DtpChat = new C1.Win.C1Command.C1DockingTabPage();
			this.myRoomImages = new System.Windows.Forms.ImageList(this.components);
			this.ctrChat = new ChatRoomControl();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTab)).BeginInit();
			this.c1DockingTab.SuspendLayout();
			this.c1DtpChat.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1DockingTab
			// 
			this.c1DockingTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.c1DockingTab.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockingTab.Controls.Add(this.c1DtpChat);
			this.c1DockingTab.ImageList = this.myRoomImages;
			this.c1DockingTab.Location = new System.Drawing.Point(4, 4);
			this.c1DockingTab.Name = "c1DockingTab";
			this.c1DockingTab.SelectedIndex = 0;
			this.c1DockingTab.Size = new System.Drawing.Size(431, 395);
			this.c1DockingTab.TabIndex = 0;
			this.c1DockingTab.TabsCanFocus = false;
			this.c1DockingTab.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.FitTabs;
			// 
			// c1DtpChat
			// 
			this.c1DtpChat.Controls.Add(this.ctrChat);
			this.c1DtpChat.ImageIndex = 0;
			this.c1DtpChat.Location = new System.Drawing.Point(1, 41);
			this.c1DtpChat.MinimumSize = new System.Drawing.Size(426, 351);
			this.c1DtpChat.Name = "c1DtpChat";
			this.c1DtpChat.Size = new System.Drawing.Size(429, 353);
			this.c1DtpChat.TabIndex = 0;
			this.c1DtpChat.Text = "Page1";
			// 
			// myRoomImages
			// 
			this.myRoomImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("myRoomImages.ImageStream")));
			this.myRoomImages.TransparentColor = System.Drawing.Color.Transparent;
			this.myRoomImages.Images.SetKeyName(0, "user_32.png");
			this.myRoomImages.Images.SetKeyName(1, "group_32.png");
			this.myRoomImages.Images.SetKeyName(2, "group_32_lock.png");
			this.myRoomImages.Images.SetKeyName(3, "incident_32.png");
            this.myRoomImages.Images.SetKeyName(4, "Incident_lock.png");
			// 
			// ctrChat
			// 
			this.ctrChat.Activated = false;
			this.ctrChat.AlertOnNewMessage = false;
			this.ctrChat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ctrChat.ChatRoom = null;
			this.ctrChat.DockState = MessagePaneDockState.Docked;
			this.ctrChat.EntryBoxName = "myayttbEntry";
			this.ctrChat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ctrChat.IncidentRoomProfile = null;
			this.ctrChat.LastFloatingLocation = new System.Drawing.Point(0, 0);
			this.ctrChat.LastFloatingSize = new System.Drawing.Size(0, 0);
			this.ctrChat.Location = new System.Drawing.Point(0, 0);
			this.ctrChat.Name = "ctrChat";
			this.ctrChat.OneToOneMode = false;
			this.ctrChat.Size = new System.Drawing.Size(430, 353);
			this.ctrChat.TabIndex = 0;
			this.ctrChat.ToEntity = null;
			this.ctrChat.Click += new System.EventHandler(this.ctrChat_Click);
			// 
			// frmMessagePane
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
			this.ClientSize = new System.Drawing.Size(439, 401);
			this.Controls.Add(this.c1DockingTab);
			this.MinimumSize = new System.Drawing.Size(445, 425);
			this.Name = "frmMessagePane";
			this.Activated += new System.EventHandler(this.frmMessagePane_Activated);
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTab)).EndInit();
			this.c1DockingTab.ResumeLayout(false);
			this.c1DtpChat.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmMessagePane_Activated( object sender, EventArgs e )
		{
			if ( this.ctrChat != null )
				this.ctrChat.TransferInputFocus();
			
			// A docked pane may not be Visible as a window, so docking alone is enough to stop the
			// flashing.
			if ( this.Visible || this.IsDocked )
			{
				StopFlashing();
				//Also stop the flashing of Window List entry if in Docked Mode
				if( this.IsDocked )
				{
					StopFlashingWorkpanes();
				}
			}
		}

		private void frmMessagePane_Closing( object sender, System.ComponentModel.CancelEventArgs e )
		{
			if ( this.ctrChat != null )
			{
				// After DisownChatRoom this cleanup is skipped.
				MessageManager.GetInstance().CleanUpManualClosedMessageForm(this.ctrChat);
			}
		}
		
		private void StopFlashingWorkpanes()
		{
			/* Get a reference to the instance of the ArrayList in the WorkPaneManager */
			ArrayList myWorkPaneArrayListRef = WorkPaneManager.GetInstance().WorkPanes;
			/* Iterate through all of the workpanes */
			foreach( frmWorkPane tmp in myWorkPaneArrayListRef )
			{
				// The type must match exactly, so subclasses of frmMessaging keep flashing.
				if( tmp.GetType().Equals( (typeof( frmMessaging )) ) )
				{
					FlashManager.StopFlashing( (Form)tmp );
				}
			}
		}

		private void ctrChat_Click(object sender, System.EventArgs e)
		{
			if ( this.Visible || this.IsDocked )
			{
				StopFlashing();
				//Also stop the flashing of Window List entry if in Docked Mode
				if( this.IsDocked )
				{
					StopFlashingWorkpanes();
				}
			}
		}

		protected override void OnActivated( EventArgs e )
		{
			// The base call is inside the check, so with no room the Activated event is not raised
			// and frmMessagePane_Activated does not run.
			if(this.ctrChat != null)
			{
				this.ctrChat.Activated = true;
				base.OnActivated(e);
			}
		}

		protected override void OnDeactivate( EventArgs e )
		{
			// As in OnActivated, with no room the base deactivation and its Deactivate event are
			// skipped.
			if(this.ctrChat != null)
			{
				this.ctrChat.Activated = false;
				base.OnDeactivate(e);
			}
		}

	}
}

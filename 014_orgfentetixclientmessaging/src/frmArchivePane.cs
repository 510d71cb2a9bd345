/*
 * Window that shows the message archive of a chat room or incident room. MessageManager pushes
 * messages through AddMessage, which marshals each one onto the UI thread and appends it as a
 * formatted line while tracking the highest message index. Refresh requests messages after that
 * index and disables itself until ArchiveUpdateFinished re-enables it. Setting ChatRoom or
 * IncidentRoom sets the title and icon, and closing the window tells MessageManager to drop it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using org.fentetix.client.gui;
using org.fentetix.client.ws.ChatRoomAPI;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf;

namespace org.fentetix.client.messaging
{
	public class frmArchivePane : frmWorkPane
	{
		#region LOG4NET Static Logger
		private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
		#endregion

		private ScrollingRichTextBox myrtbTextArea;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList myRoomImages;
		private org.fentetix.client.gui.GraphicalButton mybtnRefresh;
		private org.fentetix.client.gui.GraphicalButton mybtnClose;

		//current chat room
		private ChatRoom myChatRoom  = null;
		private IncidentRoom myIncidentRoom = null;

		/// <summary>
		/// Highest messageIndex appended so far. It starts at 0, so the first refresh asks for
		/// messages from index 1.
		/// </summary>
		private int myLastArchiveMessage = 0;

		public frmArchivePane()
		: base(false, true, false, false, false)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.StartPosition					  = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
			this.Closing += new System.ComponentModel.CancelEventHandler(frmArchivePane_Closing);
		}

		delegate void AddMessageDelegate( int messageIndex, string fromUser, string message, DateTime timeStamp );

		public void AddMessage( int messageIndex, string fromUser, string message, DateTime timeStamp )
		{
			// Invoke runs InvokedAddMessage on the form's UI thread and blocks until it finishes,
			// which requires the window handle to exist.
			Invoke ( new AddMessageDelegate( this.InvokedAddMessage ), new object[]{ messageIndex, fromUser,message, timeStamp} );
		}

		private void InvokedAddMessage( int messageIndex, string fromUser, string message, DateTime timeStamp )
		{
				// Messages from the logged-in user appear as "You".
				if( fromUser == CMCFManager.GetInstance().CMM.Username )
					fromUser = "You";

				// Builds "<MM/dd/yy  HH:mm:ss> sender: message", with two spaces between the date
				// and the time.
				StringBuilder sb = new StringBuilder();
				sb.Append( "<" );
				sb.Append( timeStamp.ToString( "MM/dd/yy" ) );
				sb.Append( "  " );
				sb.Append( timeStamp.ToString( "HH:mm:ss" ) );
				sb.Append( "> " );
				sb.Append( fromUser );
				sb.Append( ": " );
				sb.Append( message );

				myrtbTextArea.AppendLine (  sb.ToString() );

				// Only ever raised, so archive pages delivered out of order or repeated never move
				// the refresh start point backwards.
				if( messageIndex > myLastArchiveMessage )
					myLastArchiveMessage = messageIndex;
		}

		/// <summary>
		/// Refresh starts disabled in the designer and is disabled after each request; this
		/// delegate re-enables it on the UI thread.
		/// </summary>
		public void ArchiveUpdateFinished()
		{
			MethodInvoker me = delegate
								{ 
									mybtnRefresh.Enabled = true; 
								};
			Invoke( me );

		}

		public ChatRoom ChatRoom
		{
			get
			{
				return myChatRoom;
			}
			set
			{
				myChatRoom = value;

				// A null room leaves the title and icon as they were.
				if (myChatRoom != null)
				{
					Text = myChatRoom.roomName + " Archive";
					// The enum value is cast to an int and used as a position in myRoomImages, so
					// the enum order must match the image list order set in InitializeComponent.
					ChatRoomType type = MessageManager.ParseChatRoomType(myChatRoom.roomType);
					Image img = (Image)myRoomImages.Images[(int)type];
					// Converts the bitmap to an icon through its HICON handle.
					Icon = System.Drawing.Icon.FromHandle(((Bitmap)img).GetHicon());
				}
			}
		}

		public IncidentRoom IncidentRoom
		{
			get
			{
				return myIncidentRoom;
			}
			set
			{
				myIncidentRoom = value;

				if (myIncidentRoom != null)
				{
					Text = myIncidentRoom.incidentRoomName + " Archive";
					// Incident rooms always use the Incident image position, with no type parsing.
					ChatRoomType type         = ChatRoomType.Incident;
					Image img                 = (Image)myRoomImages.Images[(int)type];
					Icon                      = System.Drawing.Icon.FromHandle(((Bitmap)img).GetHicon());
				}

			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArchivePane));
			this.myRoomImages = new System.Windows.Forms.ImageList(this.components);
			this.mybtnRefresh = new org.fentetix.client.gui.GraphicalButton();
			this.mybtnClose = new org.fentetix.client.gui.GraphicalButton();
			this.myrtbTextArea = new org.fentetix.client.messaging.ScrollingRichTextBox();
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
			// 
			// mybtnRefresh
			// 
			this.mybtnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.mybtnRefresh.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnRefresh.Enabled = false;
			this.mybtnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnRefresh.HotTracking = true;
			this.mybtnRefresh.Location = new System.Drawing.Point(133, 244);
			this.mybtnRefresh.Name = "mybtnRefresh";
			this.mybtnRefresh.ShowFocusRect = false;
			this.mybtnRefresh.Size = new System.Drawing.Size(112, 56);
			this.mybtnRefresh.TabIndex = 8;
			this.mybtnRefresh.Text = "Refresh";
			this.mybtnRefresh.Click += new System.EventHandler(this.mybtnRefresh_Click);
			// 
			// mybtnClose
			// 
			this.mybtnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.mybtnClose.BackColor = System.Drawing.SystemColors.Control;
			this.mybtnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mybtnClose.HotTracking = true;
			this.mybtnClose.Location = new System.Drawing.Point(269, 244);
			this.mybtnClose.Name = "mybtnClose";
			this.mybtnClose.ShowFocusRect = false;
			this.mybtnClose.Size = new System.Drawing.Size(112, 56);
			this.mybtnClose.TabIndex = 7;
			this.mybtnClose.Text = "Close";
			this.mybtnClose.Click += new System.EventHandler(this.mybtnClose_Click);
			// 
			// myrtbTextArea
			// 
			this.myrtbTextArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.myrtbTextArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.myrtbTextArea.Location = new System.Drawing.Point(8, 8);
			this.myrtbTextArea.Name = "myrtbTextArea";
			this.myrtbTextArea.ReadOnly = true;
			this.myrtbTextArea.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.myrtbTextArea.ScrollToBottomOnResize = false;
			this.myrtbTextArea.Size = new System.Drawing.Size(498, 226);
			this.myrtbTextArea.TabIndex = 4;
			this.myrtbTextArea.TabStop = false;
			this.myrtbTextArea.Text = "";
			// 
			// frmArchivePane
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
			this.ClientSize = new System.Drawing.Size(514, 312);
			this.Controls.Add(this.mybtnRefresh);
			this.Controls.Add(this.mybtnClose);
			this.Controls.Add(this.myrtbTextArea);
			this.Name = "frmArchivePane";
			this.Text = "Room Archive";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Runs however the window closes, whether by the button or the title bar.
		/// </summary>
		private void frmArchivePane_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			MessageManager.GetInstance().CleanUpManualClosedArchiveForm( this );
		}

		private void mybtnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void mybtnRefresh_Click(object sender, System.EventArgs e)
		{
			try
			{
				// If both rooms are set, two requests go out with the same starting index.
				if( myChatRoom != null)
					MessageManager.GetInstance().RefreshArchiveMessage( myLastArchiveMessage + 1, myChatRoom);
				if (myIncidentRoom != null)
					MessageManager.GetInstance().RefreshArchiveMessage( myLastArchiveMessage + 1, myIncidentRoom);

				// Reached only when the requests did not throw; after an exception the error is
				// logged and the button stays enabled for another try.
				mybtnRefresh.Enabled  = false;
			}
			catch(Exception ex)
			{
				myLog.Error( "Error on Archive Window Refresh button click.", ex );
			}
		}


	}
}

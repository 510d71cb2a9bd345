/*
 * Shows chat and incident rooms in a two-column ImprovedC1ListControl. Each row's first cell holds
 * the room type's integer value as text, and the second holds the name with its participant count.
 * Rows are keyed by CreateKey, so ContainsRoom and RemoveRoom find them from the same name and
 * type used to add them. Every add posts UpdateColumnFormatAndStyle through BeginInvoke, which
 * sizes the columns and turns on style fetching; the FetchCellStyle handler then turns each type
 * number into an image from roomImages. The name header's measured width is recomputed on font
 * changes and sets the smallest width the name column is given.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using C1.Win.C1List;
using org.fentetix.client.gui;

namespace org.fentetix.client.messaging
{
	/// <summary>
	/// Control to display a list of available rooms for the user.
	/// 
	/// Contains a single C1List whose displayed columns are:
	/// 
	///		1. Image cell (displays image based on the cell text) - currently it contains the room type.
	///		2. Room Name column - contains the room name and the number of participants which are currently in that room.
	/// 
	/// </summary>
	public class RoomListingControl : System.Windows.Forms.UserControl
	{
		#region members
		/// <summary>
		/// Logger for this class; it is used only to record exceptions raised while styling
		/// room-type cells.
		/// </summary>
		private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Inner list that holds the rows; rooms are added, looked up and removed in it by the
		/// string from CreateKey.
		/// </summary>
		protected org.fentetix.client.gui.ImprovedC1ListControl myRoomList;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Room-type icons looked up by position: the integer text in a row's type cell is the
		/// index into this list, which the designer loads with six images.
		/// </summary>
		private System.Windows.Forms.ImageList roomImages;
		/// <summary>
		/// Created once in the constructor and kept for the control's lifetime, so
		/// RecalcHeadingWidths can measure text each time the font changes.
		/// </summary>
		private System.Drawing.Graphics myFontGraphics = null;
		/// <summary>
		/// Measured name-header width plus padding; UpdateColumnFormatAndStyle never makes the name
		/// column narrower than this. It stays zero until the constructor's first
		/// RecalcHeadingWidths.
		/// </summary>
		private int myRoomNameHeaderWidth = 0;
		/// <summary>
		/// Fixed pixel width of the type column, also subtracted from the client width when sizing
		/// the name column.
		/// </summary>
		private const int ROOMTYPE_COLUMN_WIDTH = 31;
		/// <summary>
		/// Indices into Columns and DisplayColumns for the type image cell and the name cell.
		/// </summary>
		private const int ROOMTYPE_COLUMN = 1;
		private const int ROOMNAME_COLUMN = 2;
		/// <summary>
		/// Pixels left for the line between the two columns when the name column takes the
		/// remaining width.
		/// </summary>
		private const int COLUMN_DIVIDER_WIDTH = 2;
		/// <summary>
		/// Added to the measured header text width to allow for the cell's padding.
		/// </summary>
		private const int APPEARENT_CELL_PADDING = 8;
		/// ------------------------------------------------------------
		/// Delegate for passing update formatting and style info
		/// ------------------------------------------------------------
		private delegate void UpdateColumnFormatAndStyleDelegate();
		#endregion

		#region constructor/destructor
		
		#region constructor()
		/// <summary>
		/// Wires the list events, then measures the header once so the name column has a minimum
		/// width before any room is added.
		/// </summary>
		public RoomListingControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// register for events
			this.myRoomList.FetchCellStyle += new FetchCellStyleEventHandler(roomTypePortion_FetchCellStyle);
			// RowChange is re-raised as this control's SelectionChanged.
			this.myRoomList.RowChange += new EventHandler(myRoomList_RowChange);

			// Must be created before RecalcHeadingWidths runs, because that method measures with
			// this Graphics.
			myFontGraphics = this.CreateGraphics();

			// find out header widths
			this.FontChanged += new EventHandler(RoomListingControl_FontChanged);
			// Through InvokeUpdateColumnFormatAndStyle this reads Handle, which creates the window
			// handle here and queues the first column layout.
			RecalcHeadingWidths();
		}
		#endregion

		#region dispose()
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
		#endregion

		#endregion

		#region Component initialization

		#region InitializeComponent()
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			C1.Win.C1List.Style captionStyle1 = new C1.Win.C1List.Style();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoomListingControl));
			C1.Win.C1List.Style evenRowStyle1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style footingStyle1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style headingStyle1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style highLightRowStyle1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style oddRowStyle1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style selectedStyle1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
			this.myRoomList = new org.fentetix.client.gui.ImprovedC1ListControl();
			this.roomImages = new System.Windows.Forms.ImageList(this.components);

			((System.ComponentModel.ISupportInitialize)(this.myRoomList)).BeginInit();
			this.SuspendLayout();
			// 
			// myRoomList
			// 
			this.myRoomList.AddItemSeparator = '\0';
			this.myRoomList.AllowColMove = false;
			this.myRoomList.AllowColSelect = false;
			this.myRoomList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.myRoomList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.myRoomList.Caption = "";
			this.myRoomList.CaptionHeight = 0;
			this.myRoomList.CaptionStyle = captionStyle1;
			this.myRoomList.ColumnCaptionHeight = 30;
			this.myRoomList.ColumnFooterHeight = 17;
			this.myRoomList.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
			this.myRoomList.DeadAreaBackColor = System.Drawing.SystemColors.AppWorkspace;
			this.myRoomList.EnableToolTip = false;
			this.myRoomList.EvenRowStyle = evenRowStyle1;
			this.myRoomList.ExtendRightColumn = true;
			this.myRoomList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.myRoomList.FooterStyle = footingStyle1;
			this.myRoomList.HeadingStyle = headingStyle1;
			this.myRoomList.HighLightRowStyle = highLightRowStyle1;
			this.myRoomList.Images.Add(((System.Drawing.Image)(resources.GetObject("myRoomList.Images"))));
			this.myRoomList.ItemHeight = 30;
			this.myRoomList.Location = new System.Drawing.Point(0, 0);
			this.myRoomList.MatchEntryTimeout = ((long)(2000));
			this.myRoomList.Name = "myRoomList";
			this.myRoomList.OddRowStyle = oddRowStyle1;
			this.myRoomList.PartialRightColumn = false;
			this.myRoomList.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.myRoomList.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.myRoomList.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.myRoomList.SelectedStyle = selectedStyle1;
			this.myRoomList.Size = new System.Drawing.Size(600, 450);
			this.myRoomList.Style = style1;
			this.myRoomList.TabIndex = 3;
			this.myRoomList.PropBag = resources.GetString("myRoomList.PropBag");
			// 
			// roomImages
			// 
			this.roomImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("roomImages.ImageStream")));
			this.roomImages.TransparentColor = System.Drawing.Color.Transparent;
			this.roomImages.Images.SetKeyName(0, "group_32.png");
			this.roomImages.Images.SetKeyName(1, "group_32_lock.png");
			this.roomImages.Images.SetKeyName(2, "groupclose_32.png");
			this.roomImages.Images.SetKeyName(3, "incident_32.png");
			this.roomImages.Images.SetKeyName(4, "incidentclose_32.png");
			this.roomImages.Images.SetKeyName(5, "Incident_lock.png");
			// 
			// RoomListingControl
			// 
			this.Controls.Add(this.myRoomList);
			this.Name = "RoomListingControl";
			this.Size = new System.Drawing.Size(600, 450);
			((System.ComponentModel.ISupportInitialize)(this.myRoomList)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#endregion

		#region methods

		#region AddRoom(string roomName, ChatRoomType roomType, string roomParticipants, ChatRoom associatedData) 
		/// <summary>
		/// Adds a room to the room listing control.
		/// 
		/// If the provided room already exists (by room name and room type), it will not be added.
		/// </summary>
		/// <param name="roomName"></param>
		/// <param name="roomType"></param>
		/// <param name="roomParticipants"></param>
		/// <param name="associatedData"></param>
		public void AddRoom(string roomName, ChatRoomType roomType, string roomParticipants, org.fentetix.client.ws.ChatRoomAPI.ChatRoom associatedData)
		{
			// Example: roomName "Ops", participants "3" and a type whose integer value is 0 give
			// the cells "0" and "Ops (3)"; the "0" later picks image 0 in roomImages.
			string[] args = new string[] {((int)roomType).ToString(), roomName + " (" + roomParticipants + ")"};

			// The ChatRoom is stored with the row, so SelectedRoom can return it when this row is
			// selected.
			myRoomList.AddItem(CreateKey(roomName, roomType), args, associatedData);

			// Update the columns to match the content
			InvokeUpdateColumnFormatAndStyle();
		}
		#endregion

		#region AddRoom(string roomName, ChatRoomType roomType, string roomParticipants, IncidentRoomExtendedProfile associatedData) 
		/// <summary>
		/// Adds a room to the room listing control.
		/// 
		/// If the provided room already exists (by room name and room type), it will not be added.
		/// </summary>
		/// <param name="roomName"></param>
		/// <param name="roomType"></param>
		/// <param name="roomParticipants"></param>
		/// <param name="associatedData"></param>
		public void AddRoom(
			string roomName, 
			ChatRoomType roomType, 
			string roomParticipants, 
			org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile associatedData)
		{
			// Same row layout as the ChatRoom overload; only the data object stored with the row
			// differs.
			string[] args = new string[] {((int)roomType).ToString(), roomName + " (" + roomParticipants + ")"};
			myRoomList.AddItem(CreateKey(roomName, roomType), args, associatedData);

			// Update the columns to match the content
			InvokeUpdateColumnFormatAndStyle();
		}
		#endregion

		#region GetKeys() 
		public string[] GetKeys()
		{
			// Keys as the inner list reports them; for rooms added here each is in CreateKey form
			// and can be passed to RemoveRoomByKey.
			return myRoomList.GetKeys();
		}
		#endregion

		#region ContainsRoom(string roomName, ChatRoomType roomType) 
		public bool ContainsRoom(string roomName, ChatRoomType roomType)
		{
			// Looks up by key only, so a name and type report true whether the row shows the
			// normal or the closed image.
			return myRoomList.ContainsItem(CreateKey(roomName, roomType));
		}
		#endregion

		#region CreateKey(string roomName, org.fentetix.client.messaging.ChatRoomType roomType) 
		/// <summary>
		/// Example: name "Ops" with type Public gives "OpsPublic". AddRoom, ShowDeletingRoom,
		/// ContainsRoom and RemoveRoom all build their keys this way.
		/// </summary>
		public string CreateKey(string roomName, org.fentetix.client.messaging.ChatRoomType roomType)
		{
			return roomName + roomType.ToString();
		}
		#endregion

		#region ShowDeletingRoom(string roomName, ChatRoomType roomType, string roomParticipants, ChatRoom associatedData) 
		/// <summary>
		/// Shows a room as being deleted.  No check is done to ensure that the room already exists.
		/// </summary>
		/// <param name="roomName"></param>
		/// <param name="roomType"></param>
		/// <param name="roomParticipants"></param>
		/// <param name="associatedData"></param>
		public void ShowDeletingRoom(
			string roomName,
			ChatRoomType roomType,
			string roomParticipants,
			org.fentetix.client.ws.ChatRoomAPI.ChatRoom associatedData)
		{
			// The key uses the room's own type, so it matches the key AddRoom built; only the type
			// cell holds the closed value and so picks a different image. For types other than
			// Public and Private no row is added, but the column update still runs.
			if (roomType == ChatRoomType.Public)
			{
				this.myRoomList.AddItem(CreateKey(roomName, roomType), new String[] {((int)ChatRoomType.PublicClose).ToString(), roomName + " (" + roomParticipants + ")"}, associatedData);
			}
			else if (roomType == ChatRoomType.Private)
			{
				this.myRoomList.AddItem(CreateKey(roomName, roomType), new String[] {((int)ChatRoomType.PublicClose).ToString(), roomName + " (" + roomParticipants + ")"}, associatedData);
			}
			
			// Update the columns to match the content
			InvokeUpdateColumnFormatAndStyle();
		}
		#endregion

		#region ShowDeletingRoom(string roomName, ChatRoomType roomType, string roomParticipants, IncidentRoomExtendedProfile associatedData) 
		/// <summary>
		/// Shows a room as being deleted.  No check is done to ensure that the room already exists.
		/// </summary>
		/// <param name="roomName"></param>
		/// <param name="roomType"></param>
		/// <param name="roomParticipants"></param>
		/// <param name="associatedData"></param>
		public void ShowDeletingRoom(
			string roomName,
			ChatRoomType roomType,
			string roomParticipants,
			org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile associatedData)
		{
			// The type cell always holds IncidentClose here, whatever roomType is passed; roomType
			// only affects the key.
			myRoomList.AddItem(
				CreateKey(roomName, roomType), 
				new String[] {((int)ChatRoomType.IncidentClose).ToString(), roomName + " (" + roomParticipants + ")"},
				associatedData);

			
			// Update the columns to match the content
			InvokeUpdateColumnFormatAndStyle();
		}
		#endregion


		#region InvokeUpdateColumnFormatAndStyle()
		/// <summary>
		/// BeginInvoke queues the layout onto the thread that owns the control's handle and returns
		/// at once, so callers do not wait for it; several adds in a row each queue one update.
		/// </summary>
		private void InvokeUpdateColumnFormatAndStyle()
		{
			// Reading Handle creates the window handle if it does not yet exist, so BeginInvoke
			// has a handle to post to.
			if (this.Handle != System.IntPtr.Zero)
			{
				// execute the invocation
				this.BeginInvoke(
					new UpdateColumnFormatAndStyleDelegate(UpdateColumnFormatAndStyle),
					null);
			}
		}
		#endregion

		#region UpdateColumnFormatAndStyle()
		/// <summary>
		/// Runs on the UI thread, queued by InvokeUpdateColumnFormatAndStyle.
		/// </summary>
		private void UpdateColumnFormatAndStyle()
		{
			// Ensure that the columns line up correctly
			this.myRoomList.Splits[0].DisplayColumns[ROOMTYPE_COLUMN].Width = ROOMTYPE_COLUMN_WIDTH;
			
			// Note: cell padding is built into the width 

			int roomNameColWidth = this.myRoomList.ClientSize.Width - ROOMTYPE_COLUMN_WIDTH - COLUMN_DIVIDER_WIDTH;

			// Example: client width 600 gives 600 - 31 - 2 = 567, which is used when it exceeds
			// the header width. With client width 100 the result 67 is below a header width of,
			// say, 90, so 90 is used.
			if (roomNameColWidth > myRoomNameHeaderWidth)
			{
				this.myRoomList.Splits[0].DisplayColumns[ROOMNAME_COLUMN].Width = roomNameColWidth;
			}
			else
			{
				this.myRoomList.Splits[0].DisplayColumns[ROOMNAME_COLUMN].Width = myRoomNameHeaderWidth;
			}

			// Turns on FetchCellStyle for the type column, so roomTypePortion_FetchCellStyle is
			// called to replace its number text with an image.
			this.myRoomList.Splits[0].DisplayColumns[ROOMTYPE_COLUMN].FetchStyle = true;
		}
		#endregion


		#region RemoveRoom(string roomName, ChatRoomType roomType) 
		public void RemoveRoom(string roomName, ChatRoomType roomType)
		{
			// Builds the same key as AddRoom, so name and type must match the ones used when
			// adding.
			myRoomList.RemoveItem(CreateKey(roomName, roomType));
		}
		#endregion

		#region RemoveRoomByKey(string key) 
		public void RemoveRoomByKey(string key)
		{
			// key must be in the form CreateKey returns, such as a value from GetKeys.
			myRoomList.RemoveItem(key);
		}
		#endregion

		#region Clear()
		public void Clear()
		{
			// Removes the rows without queuing a column update.
			myRoomList.Clear();
		}
		#endregion

		#endregion

		#region properties

		#region SelectedRoomIndex
		/// <summary>
		/// Row index in the inner list, passed straight through in both directions.
		/// </summary>
		public int SelectedRoomIndex
		{
			get
			{
				return myRoomList.SelectedIndex;
			}
			set
			{
				myRoomList.SelectedIndex = value;
			}
		}
		#endregion

		#region SelectedRoom
		/// <summary>
		/// Returns the data object of the first selected row that is a ChatRoom or an
		/// IncidentRoomExtendedProfile, or null when nothing is selected or no selected row carries
		/// either type.
		/// </summary>
		public object SelectedRoom
		{
			get
			{
				object[] data = myRoomList.SelectedItemsData;
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

				foreach( object a in data )
				{
					// Room of type ChatRoom
					org.fentetix.client.ws.ChatRoomAPI.ChatRoom b = ( a as org.fentetix.client.ws.ChatRoomAPI.ChatRoom );
					if (b != null)
					{
						return b;
					}

					// Incident Room of type IncidentRoomExtendedProfile
					org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile c = (a as org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile);
					if (c != null)
					{
						return c;
					}
				}

				return null;
			}
		}
		#endregion

		#endregion

		#region roomTypePortion_FetchCellStyle(object sender, C1.Win.C1List.FetchCellStyleEventArgs e)
		/// <summary>
		/// Called for cells in columns with FetchStyle on; only cells in the type column are
		/// restyled.
		/// </summary>
		private void roomTypePortion_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
		{
			try
			{
				if (e.Col == ROOMTYPE_COLUMN)
				{
					// Picture only, so the number text itself is not drawn.
					e.CellStyle.ForeGroundPicturePosition = ForeGroundPicturePositionEnum.PictureOnly;
					
					// Reads the number that AddRoom or ShowDeletingRoom put in the type cell of
					// this row.
					string roomType = this.myRoomList.Splits[0].DisplayColumns[e.Col].DataColumn.CellText(e.Row);

					// An empty type cell gets no image.
					if (roomType != String.Empty )
					{

						// The number is used directly as the image index; text that is not a
						// number, or a value outside 0 to 5, throws, and the catch below logs it
						// so the cell gets no image.
						int index = Int32.Parse(roomType);
						e.CellStyle.ForegroundImage = roomImages.Images[index];
						e.CellStyle.HorizontalAlignment = AlignHorzEnum.Center;
						e.CellStyle.VerticalAlignment = AlignVertEnum.Center;
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions end here; they are logged and not rethrown.
				myLog.Error(ex.Message, ex);
			}
		}
		#endregion

		#region myRoomList_DoubleClick(object sender, System.EventArgs e)
		/// <summary>
		/// Builds one text line per selected row describing its data object and shows them in a
		/// message box owned by the parent form.
		/// </summary>
		private void myRoomList_DoubleClick(object sender, System.EventArgs e)
		{
			object[] data = myRoomList.SelectedItemsData;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			foreach( object a in data )
			{
				// Exact type checks: a subclass of ChatRoom or IncidentRoomExtendedProfile falls
				// through to the unknown branch.
				if (a.GetType() == typeof(String))
				{
					// Room of type string
					sb.Append(a as String);
				}
				else if (a.GetType() == typeof(org.fentetix.client.ws.ChatRoomAPI.ChatRoom))
				{
					// Room of type ChatRoom
					org.fentetix.client.ws.ChatRoomAPI.ChatRoom b = (a as org.fentetix.client.ws.ChatRoomAPI.ChatRoom);
					sb.Append(b.roomName);
					sb.Append(" (");
					sb.Append(b.roomType);
					sb.Append(") - ");
					sb.Append(b.roomJid);
				}
				else if ( a.GetType() == typeof(org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile))
				{
					// Room is an incident room type
					org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile c = (a as org.fentetix.client.messaginghelper.IncidentRoomExtendedProfile);
					sb.Append(c.IncidentRoomDisplayID);
					sb.Append("[ incident: ");
					sb.Append(c.AssociatedIncidentName);
					sb.Append(" ] - ");
					sb.Append(c.IncidentRoom.incidentRoomId);
				}
				else
				{
					// bad room
					sb.Append("Unknown type: ");
					sb.Append(a.GetType().ToString());
				}
				sb.Append(System.Environment.NewLine);
				
			}

			MessageBox.Show(this.ParentForm, sb.ToString(), "Room Data");
		}
		#endregion

		#region -> SelectionChanged Event
		/// <summary>
		/// Raised each time the inner list's RowChange fires; sender is the inner list, not this
		/// control.
		/// </summary>
		public event EventHandler SelectionChanged;
		private void myRoomList_RowChange(object sender, EventArgs e)
		{
			if (SelectionChanged!=null)
				SelectionChanged(sender,e);
		}
		#endregion

		#region RoomListingControl_FontChanged(object sender, System.EventArgs e)
		/// <summary>
		/// The header width sets the name column's minimum, so it is measured again; the
		/// measurement uses the name column's style font, not this control's Font.
		/// </summary>
		private void RoomListingControl_FontChanged(object sender, System.EventArgs e)
		{
			RecalcHeadingWidths();
		}
		#endregion


		#region RecalcHeadingWidths()
		//
		// Calc. heading widths to preset the divider width
		//
		private void RecalcHeadingWidths()
		{
			string roomHeader = myRoomList.Columns[ROOMNAME_COLUMN].Caption;
			Font headerFont = myRoomList.Splits[0].DisplayColumns[ROOMNAME_COLUMN].Style.Font;

			// Example: a caption measured at 60.7 pixels gives (int)60.7 + 8 = 68 as the minimum
			// name width.
			SizeF sizeRoomNameHeader = myFontGraphics.MeasureString(roomHeader, headerFont, myRoomList.Width, StringFormat.GenericDefault);

			// (pad width of data)
			myRoomNameHeaderWidth = (int)sizeRoomNameHeader.Width + APPEARENT_CELL_PADDING;

			// Queues a relayout so the new minimum is applied.
			InvokeUpdateColumnFormatAndStyle();
		}
		#endregion

		#region AddClickEvent(EventHandler handler)
		public void AddClickEvent(EventHandler handler)
		{
			// Handlers go onto the inner list, so their sender is that list; detach them with
			// RemoveClickEvent.
			myRoomList.Click+=handler;
		}
		#endregion

		#region AddDoubleClickEvent(EventHandler handler)
		public void AddDoubleClickEvent(EventHandler handler)
		{
			// Attached to the inner list as well; detach with RemoveDoubleClickEvent and the same
			// delegate.
			myRoomList.DoubleClick+=handler;
		}
		#endregion

		#region RemoveClickEvent(EventHandler handler)
		public void RemoveClickEvent(EventHandler handler)
		{
			// Must be passed the same delegate given to AddClickEvent to detach it.
			myRoomList.Click-=handler;
		}
		#endregion

		#region RemoveDoubleClickEvent(EventHandler handler)
		public void RemoveDoubleClickEvent(EventHandler handler)
		{
			myRoomList.DoubleClick-=handler;
		}
		#endregion

		#region EnableToolTip
		/// <summary>
		/// Passes through to the inner list, which the designer sets to false.
		/// </summary>
		public bool EnableToolTip
		{
			get
			{
				return this.myRoomList.EnableToolTip;
			}
			set
			{
				this.myRoomList.EnableToolTip = value;
			}
		}
		#endregion
	}
}

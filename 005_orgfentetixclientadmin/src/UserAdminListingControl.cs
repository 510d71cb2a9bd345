/*
 * Lists users in a grid with status, name, user id and agency columns, and sizes those columns to
 * fit the widest entries. Each AddUser call adds one row keyed by user id and agency id, with the
 * profile stored as the row's data. It then measures the row's texts with a Graphics object made
 * in the constructor and queues UpdateColumnFormatAndStyle through BeginInvoke. That update sets
 * the measured widths, shares out spare width, and turns on per-cell style fetching so the status
 * cell shows an image for any status other than ACTIVE. The Selected* properties read back the
 * stored profiles, and row changes are passed on as SelectionChanged.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Collections;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.gui;

using log4net;

namespace org.fentetix.client.admin
{
	/// <summary>
	/// Holds five unit strings as given, with no checking; the full constructor copies each
	/// argument into its matching field.
	/// </summary>
	internal class UnitLocalProfile
	{
		private System.String myUnitName;
		private System.String myUnitId;
		private System.String myAgencyId;
		private System.String myUnitDescr;
		private System.String myStatus;

		internal UnitLocalProfile()
		{
		}

		internal UnitLocalProfile(System.String unitName, System.String unitId, System.String agencyId, System.String unitDescr, System.String status)
		{
			myUnitName = unitName;
			myUnitId = unitId;
			myAgencyId = agencyId;
			myUnitDescr = unitDescr;
			myStatus = status;
		}
		
		//==========================================================
		//  Property: "UnitName"
		//
		//  Accepts and returns "UnitName"
		//
		//==========================================================
		internal string UnitName
		{
			get {return myUnitName;}
			set {myUnitName = value;}
		}

		//==========================================================
		//  Property: "UnitId"
		//
		//  Accepts and returns "UnitId"
		//
		//==========================================================
		internal string UnitId
		{
			get {return myUnitId;}
			set {myUnitId = value;}
		}

		//==========================================================
		//  Property: "AgencyId"
		//
		//  Accepts and returns "AgencyId"
		//
		//==========================================================
		internal string AgencyId
		{
			get {return myAgencyId;}
			set {myAgencyId = value;}
		}

		//==========================================================
		//  Property: "UnitDescr"
		//
		//  Accepts and returns "UnitDescr"
		//
		//==========================================================
		internal string UnitDescr
		{
			get {return myUnitDescr;}
			set {myUnitDescr = value;}
		}

		//==========================================================
		//  Property: "Status"
		//
		//  Accepts and returns "Status"
		//
		//==========================================================
		internal string Status
		{
			get {return myStatus;}
			set {myStatus = value;}
		}
	} //End of class "UnitLocalProfile"

	
	//=========================================================================================================
	// CLASS PUBLIC UserAdminListingControl
	//=========================================================================================================
	public class UserAdminListingControl : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Takes no arguments, so BeginInvoke can queue UpdateColumnFormatAndStyle with no
		/// parameter array.
		/// </summary>
		private delegate void UpdateColumnFormatAndStyleDelegate();
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Column indices match the order of the values AddUser passes: status, name, user id,
		/// agency in columns 1 to 4. Column 0 takes the row key, and the constructor hides it.
		/// </summary>
		private const int NAME_COLUMN = 2;
		private const int USERID_COLUMN = 3;
		private const int AGENCY_COLUMN = 4;
		private const int STATUS_COLUMN = 1;
		private const int COLUMN_DIVIDER_WIDTH = 2;
		/// <summary>
		/// Added to every measured text width so cell text is not flush against the column edge.
		/// </summary>
		private const int APPEARENT_CELL_PADDING = 8;

		/// <summary>
		/// Made once in the constructor and used for every text measurement, so it must exist
		/// before RecalcHeadingWidths or CalcLongestEntries run.
		/// </summary>
		private System.Drawing.Graphics myFontGraphics = null;
		/// <summary>
		/// Running maximums of measured cell widths plus padding; they only grow as rows are added.
		/// </summary>
		private int myLongestAgencyWidth;
		private int myLongestUserIDWidth;
		private int myLongestNameWidth;
		/// <summary>
		/// Set by RecalcHeadingWidths from the header captions and header font.
		/// </summary>
		private int myNameHeaderWidth = 0;
		private int myAgencyHeaderWidth = 0;
		private int myUserIDHeaderWidth = 0;

		/// <summary>
		/// Raised from the inner list's RowChange handler, with the list as sender.
		/// </summary>
		public event System.EventHandler SelectionChanged = null;
		protected org.fentetix.client.gui.ImprovedC1ListControl myUserList;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList AdminImageList;

		public UserAdminListingControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Sort headers
			try
			{
			    // A throwaway row lets Sort run on the name column; with AddItemSeparator set to
			    // '\0', its first field "0" fills the key column. The row is then removed at index
			    // 0, and column 0 is hidden.
			    myUserList.AddItem("0" + myUserList.AddItemSeparator + "Set sort temporary item(name)" + myUserList.AddItemSeparator + "Set sort temporary item(Agency)" + myUserList.AddItemSeparator + "Set sort temporary item(userID)" + myUserList.AddItemSeparator + "Set sort temporary item(status)");
				myUserList.Sort(NAME_COLUMN, C1.Win.C1List.SortDirEnum.Ascending);
				myUserList.RemoveItem(0);
				myUserList.Splits[0].DisplayColumns[0].Visible = false;
			}
			catch (Exception sortException)
			{
				// A failure here is only logged; the list then keeps its unsorted order.
				myLog.Error("Exception setting default sort column", sortException);
			}

			this.myUserList.RowChange += new System.EventHandler(this.myUserList_RowChange);
			this.myUserList.FetchCellStyle += new C1.Win.C1List.FetchCellStyleEventHandler(userTypePortion_FetchCellStyle);
			// Must come before RecalcHeadingWidths below, which measures captions with this
			// Graphics object.
			myFontGraphics = this.CreateGraphics();
			this.FontChanged += new System.EventHandler(UserAdminListingControl_FontChanged);
			this.Resize += new System.EventHandler(UserAdminListingControl_Resize);
			RecalcHeadingWidths();
		}

		/// <summary>
		/// Only reapplies the list's look; column widths are recomputed only when a row is added or
		/// the font changes.
		/// </summary>
		private void UserAdminListingControl_Resize(object sender, System.EventArgs e)
		{
			Utils.SetC1ListLook(myUserList, true, myUserList.SelectionMode, C1.Win.C1List.ScrollBarStyleEnum.Automatic);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			C1.Win.C1List.Style AgencyNameStyle = new C1.Win.C1List.Style();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserAdminListingControl));
			C1.Win.C1List.Style StyleEvenRow = new C1.Win.C1List.Style();
			C1.Win.C1List.Style StyleFooter = new C1.Win.C1List.Style();
			C1.Win.C1List.Style StyleHeader = new C1.Win.C1List.Style();
			C1.Win.C1List.Style StyleHRow = new C1.Win.C1List.Style();
			C1.Win.C1List.Style StyleOddRow = new C1.Win.C1List.Style();
			C1.Win.C1List.Style StyleSelected = new C1.Win.C1List.Style();
			C1.Win.C1List.Style Normal = new C1.Win.C1List.Style();
			this.myUserList = new org.fentetix.client.gui.ImprovedC1ListControl();
			this.AdminImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.myUserList)).BeginInit();
			this.SuspendLayout();
			// 
			// myUserList
			// 
			this.myUserList.AddItemSeparator = '\0';
			this.myUserList.AllowColMove = false;
			this.myUserList.AllowColSelect = false;
			this.myUserList.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.myUserList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.myUserList.Caption = "";
			this.myUserList.CaptionHeight = 0;
			this.myUserList.CaptionStyle = AgencyNameStyle;
			this.myUserList.ColumnCaptionHeight = 30;
			this.myUserList.ColumnFooterHeight = 17;
			this.myUserList.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
			this.myUserList.DeadAreaBackColor = System.Drawing.SystemColors.AppWorkspace;
			this.myUserList.EnableToolTip = false;
			this.myUserList.EvenRowStyle = StyleEvenRow;
			this.myUserList.ExtendRightColumn = true;
			this.myUserList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.myUserList.FooterStyle = StyleFooter;
			this.myUserList.HeadingStyle = StyleHeader;
			this.myUserList.HighLightRowStyle = StyleHRow;
			this.myUserList.Images.Add((System.Drawing.Image)(resources.GetObject("myUserList.Images")));
			this.myUserList.ItemHeight = 30;
			this.myUserList.Location = new System.Drawing.Point(0, 0);
			this.myUserList.MatchEntryTimeout = ((long)(2000));
			this.myUserList.Name = "myUserList";
			this.myUserList.OddRowStyle = StyleOddRow;
			this.myUserList.PartialRightColumn = false;
			this.myUserList.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.myUserList.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.myUserList.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.myUserList.SelectedStyle = StyleSelected;
			this.myUserList.Size = new System.Drawing.Size(600, 450);
			this.myUserList.Style = Normal;
			this.myUserList.TabIndex = 3;
			this.myUserList.VisibleChanged += new System.EventHandler(this.myUserList_VisibleChanged);
			this.myUserList.PropBag = resources.GetString("myUserList.PropBag");
			// 
			// AdminImageList
			// 
			this.AdminImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("AdminImageList.ImageStream")));
			this.AdminImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.AdminImageList.Images.SetKeyName(0, "cancel.png");
			// 
			// UserAdminListingControl
			// 
			this.Controls.Add(this.myUserList);
			this.Name = "UserAdminListingControl";
			this.Size = new System.Drawing.Size(600, 450);
			((System.ComponentModel.ISupportInitialize)(this.myUserList)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Adds a user (UserSearchProfile) to the list for a given agency.
		/// </summary>  
		public  void AddUser(UserSearchProfile userProfile, string agencyID)
		{
			// Any failure in this overload is logged and the row is not added; the caller sees no
			// exception.
			try
			{
				// Changes the caller's profile so that SelectedAgencyIDs later returns this agency
				// for the row.
				userProfile.associationIds = new string[]{agencyID};
				string name = userProfile.lastName + ", " + userProfile.firstName;
				// If the agency lookup throws, the raw id is shown in the agency column instead of
				// a name.
				string agencyName = agencyID;
				try
				{
					agencyName = org.fentetix.client.common.AgencyList.getInstance()[agencyID].agencyName;
				}
				catch(Exception except)
				{
					myLog.Error("Could not get agency name.", except);
				}
				// The key joins user id and agency id, e.g. "u1" and "a2" give "u1/a2". The
				// profile goes in as row data for the Selected* properties.
				myUserList.AddItem(CreateKey(userProfile, agencyID), new string[]{userProfile.status, name, userProfile.userId, agencyName}, userProfile);

				CalcLongestEntries(name, userProfile.userId, agencyName);
			}
			catch(Exception except)
			{
				myLog.Error("Exception on UserAdminListingControl.AddUser.", except);
			}
		}

		/// <summary>
		/// Add a user (UserSearchProfile) for a given agency.
		/// </summary>  
		public  void AddUser(UserSearchProfile userProfile, string[] agencyIDs)
		{
			// Unlike the single-agency overload, this has no outer try, so an exception from
			// AddItem reaches the caller.
			string name = userProfile.lastName + ", " + userProfile.firstName;
			// With a null or empty array, the key ends in "/" and the agency column is blank.
			string agencyID = "";
			string agencyNames = "";
			if (agencyIDs != null && agencyIDs.Length > 0)
			{
				agencyID = agencyIDs[0];
				try
				{
					// The StringBuilder is only copied into agencyNames after the loop ends. So if
					// any single id fails lookup, the catch leaves the whole agency column empty.
					if (org.fentetix.client.common.AgencyList.getInstance().List != null)
					{
						System.Text.StringBuilder names = new System.Text.StringBuilder();
						for (int i=0; i < agencyIDs.Length; i++)
						{
							string id = agencyIDs[i];
							names.Append(org.fentetix.client.common.AgencyList.getInstance()[id].agencyName);
							// Names are joined with a comma and no space, e.g. two agencies give
							// "Name A,Name B".
							if (i != agencyIDs.Length - 1)
							{
								names.Append(",");
							}
						}
						agencyNames = names.ToString();
					}
					else
					{
						myLog.Error("Could not get agency names. org.fentetix.client.common.AgencyList is null.");
					}
				}
				catch(Exception except)
				{
					myLog.Error("Could not get agency names.", except);
				}
			}
			// Only the first agency id goes into the key, though all names are shown.
			myUserList.AddItem(CreateKey(userProfile, agencyID), new string[]{userProfile.status, name, userProfile.userId, agencyNames}, userProfile);

			CalcLongestEntries(name, userProfile.userId, agencyNames);
		}

		/// <summary>
		/// Measures all three texts in the name column's font, capped at the control's width. It
		/// adds padding and keeps the largest value per column. E.g. a width of 120.7 truncates to
		/// 120 and becomes 128.
		/// </summary>
		private void CalcLongestEntries(string name, string userID, string agencyName)
		{
			if (IsDisposed)
			{
				return; // a closed pane's list is filled on the work item's thread: no text is measured there beside the UI thread
			}
			try
			{
				System.Drawing.Font columnFont = myUserList.Splits[0].DisplayColumns[NAME_COLUMN].Style.Font;
				System.Drawing.SizeF sizef = myFontGraphics.MeasureString(name, columnFont, this.Width, System.Drawing.StringFormat.GenericDefault);
				int nameWidth = (int)sizef.Width + APPEARENT_CELL_PADDING;
				if (nameWidth > myLongestNameWidth)
				{
					myLongestNameWidth = nameWidth;
				}

				sizef = myFontGraphics.MeasureString(userID, columnFont, this.Width, System.Drawing.StringFormat.GenericDefault);
				int userIDWidth = (int)sizef.Width + APPEARENT_CELL_PADDING;
				if (userIDWidth > myLongestUserIDWidth)
				{
					myLongestUserIDWidth = userIDWidth;
				}

				sizef = myFontGraphics.MeasureString(agencyName, columnFont, this.Width, System.Drawing.StringFormat.GenericDefault);
				int agLength = (int)sizef.Width + APPEARENT_CELL_PADDING;
				if (agLength > myLongestAgencyWidth)
				{
					myLongestAgencyWidth = agLength;
				}

				// Each added row queues one relayout, so a bulk fill queues one per row.
				InvokeUpdateColumnFormatAndStyle();
			}
			catch(Exception except)
			{
				myLog.Error("Exception on UserAdminListingControl.CalcLongestEntries.", except);
			}
		}

		public string[] GetKeys()
		{
			return myUserList.GetKeys();
		}

		public bool ContainsUser(string userID)
		{
			return myUserList.ContainsItem(userID);
		}
		
		/// <summary>
		/// Create a key that will allow searching for UserSearchProfile using userID and agencyID.
		/// </summary>
		public string CreateKey(UserSearchProfile userProfile, string agencyID)
		{
			// Appending a char to a string gives a string, e.g. "u1" + '/' + "a2" is "u1/a2".
			return userProfile.userId + '/' + agencyID;
		}

		private void InvokeUpdateColumnFormatAndStyle()
		{
			if (!(this.Handle == System.IntPtr.Zero))
			{
				System.Delegate d = new UpdateColumnFormatAndStyleDelegate(this.UpdateColumnFormatAndStyle);
				// BeginInvoke returns at once and runs the update later on the thread that owns
				// the control's handle.
				this.BeginInvoke(d);
			}
		}

		/// <summary>
		/// Sets each column to its longest measured width, then shares the rest of the control's
		/// width among the name, user id and agency columns. The status column stays at a fixed 32.
		/// </summary>
		private void recalcFieldSpace()
		{
			try
			{
				myUserList.Splits[0].DisplayColumns[STATUS_COLUMN].Width = 32;
				myUserList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width = myLongestAgencyWidth;
				myUserList.Splits[0].DisplayColumns[USERID_COLUMN].Width = myLongestUserIDWidth;
				myUserList.Splits[0].DisplayColumns[NAME_COLUMN].Width = myLongestNameWidth;

				//Now evenly resize the remaining space between the columns rather than
				//having all the extra space stuffed in the AgencyName column (This chunk of code)

				// we have dynamic column widths
				// that need to be fit into the width of the listbox
				// THREEWAY SPLIT SCENARIO
				// 2 lines per Column to show separation
				// (# of columns * lines per column (2)) * width(2) + (scrollbar if visible)
				int extraSpace = this.Width - myUserList.Splits[0].DisplayColumns[NAME_COLUMN].Width - myUserList.Splits[0].DisplayColumns[USERID_COLUMN].Width - myUserList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width - 24;

				// Estimates whether rows overflow the height, e.g. 20 rows of 30 plus a caption of
				// 30 gives 630, more than 450. In that case the scroll bar's width is taken from
				// the spare space.
				if (this.Height < (myUserList.ListCount * myUserList.ItemHeight + myUserList.ColumnCaptionHeight))
				{
					// we need room for a scroll bar
					extraSpace -= myUserList.VScrollBar.Width;
				}

				// E.g. a width of 600 with name 150, id 100 and agency 200 gives 600-450-24 = 126.
				if (extraSpace > 0)
				{
					// Integer division gives two equal thirds, and the agency column takes the
					// remainder. E.g. 127 splits as 42, 42 and 43.
					int added = (extraSpace / 3);
					int split1 = added; // Division rounding
					int split2 = added;
					int split3 = extraSpace - split1 - split2;
					
					if (split1 != 0)
					{
						myUserList.Splits[0].DisplayColumns[NAME_COLUMN].Width = myUserList.Splits[0].DisplayColumns[NAME_COLUMN].Width + split1;
					}
					if (split2 != 0)
					{
						myUserList.Splits[0].DisplayColumns[USERID_COLUMN].Width = myUserList.Splits[0].DisplayColumns[USERID_COLUMN].Width + split2;
					}
					if (split3 != 0)
					{
						myUserList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width = myUserList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width + split3;
					}
				}
				else if (extraSpace < 0)
				{
					// we need to shrink the remaining space
					int split = extraSpace;
					// A shortfall is taken entirely from the agency column; name and user id keep
					// their measured widths.
					myUserList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width = myUserList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width + split;
				}

			}
			catch(Exception ex)
			{
				myLog.Error(ex.Message,ex);
			}
		}

		/// <summary>
		/// Widths are set first; then FetchStyle turns on the per-cell callback for the status
		/// column.
		/// </summary>
		private  void UpdateColumnFormatAndStyle()
		{
			recalcFieldSpace();
			myUserList.Splits[0].DisplayColumns[STATUS_COLUMN].FetchStyle = true; //Causes the FetchCellStyle event to be called below, to get DisplayImage part
		}

		//***********************************************************************
		//  PUBLIC METHOD RemoveUser
		//
		//  This method removes user specified by userID [String] from the list.
		//
		//  INPUT:
		//      userID - [string]
		//
		//  OUTPUT:
		//      
		//
		//***********************************************************************

		public string[] SelectedUserIDs
		{
			// Rows whose data is not a UserSearchProfile are skipped; ids follow the order of
			// SelectedItemsData.
			get
			{
				object[] selectedUsers = myUserList.SelectedItemsData;
				ArrayList ids = new ArrayList();
				foreach(object obj in selectedUsers)
				{
					if (obj is UserSearchProfile)
					{
						ids.Add(((UserSearchProfile)obj).userId);
					}
				}
				string[] actualIds = new string[ids.Count];
				ids.CopyTo(actualIds,0);
				return actualIds;
			}
		}

		public string[] SelectedAgencyIDs
		{
			get
			{
				// Takes only the first association id of each profile and skips profiles with
				// none. The result can be shorter than SelectedUserIDs, so the indexes of the two
				// arrays need not line up.
				object[] selectedUsers = myUserList.SelectedItemsData;
				ArrayList ids = new ArrayList();
				foreach(object obj in selectedUsers)
				{
					if (obj is UserSearchProfile)
					{
						UserSearchProfile profile = (UserSearchProfile)obj;
						if (profile.associationIds != null && profile.associationIds.Length > 0)
						{
							ids.Add(profile.associationIds[0]);
						}
					}
				}
				string[] actualIds = new string[ids.Count];
				ids.CopyTo(actualIds,0);
				return actualIds;
			}
		}

		public UserSearchProfile[] SelectedProfiles
		{
			get
			{
				// Returns the stored profile objects themselves, including any associationIds set
				// by AddUser.
				object[] selectedUsers = myUserList.SelectedItemsData;
				ArrayList profiles = new ArrayList();
				foreach(object obj in selectedUsers)
				{
					if (obj is UserSearchProfile)
					{
						profiles.Add(obj);
					}
				}
				UserSearchProfile[] actualProfiles = new UserSearchProfile[profiles.Count];
				profiles.CopyTo(actualProfiles,0);
				return actualProfiles;
			}
		}

		public void RemoveUser(string userID)
		{
			myUserList.RemoveItem(userID);
		}

		public void Clear()
		{
			myUserList.Clear();
		}

		/// <summary>
		/// Passes the list's sender and args straight on to any subscribers.
		/// </summary>
		private void myUserList_RowChange(object sender, System.EventArgs e)
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(sender, e);
			}
		}

		// DESIGNER EVENT HANDLERS
		private void userTypePortion_FetchCellStyle(object sender, C1.Win.C1List.FetchCellStyleEventArgs e)
		{
			// Runs only for columns with FetchStyle enabled, which UpdateColumnFormatAndStyle sets
			// on the status column.
			try
			{
				// populate column if it's "Status" column for hte cell and if it has "Cancelled" status
				// then populate image...otherwise just skip it
				if (e.Col == STATUS_COLUMN)
				{
					e.CellStyle.ForeGroundPicturePosition = C1.Win.C1List.ForeGroundPicturePositionEnum.LeftMiddle;
					// Reads the row's status text from the list, not from the stored profile.
					string status = myUserList.Splits[0].DisplayColumns[e.Col].DataColumn.CellText(e.Row);
					// Cleared first, so a cell whose status is ACTIVE never shows the image.
					e.CellStyle.ForegroundImage = null;
					// The check ignores case, so "active" also counts as ACTIVE. Any other value,
					// including an empty one, shows the first image in AdminImageList.
					if (!status.ToUpper().Equals("ACTIVE"))
					{
						e.CellStyle.ForegroundImage = AdminImageList.Images[0];
					}
					else
					{
						// other than that we'll hide the text for regular people
						// so that it doesn't take up any space
						e.CellStyle.ForeColor = e.CellStyle.BackColor;
					}
					e.CellStyle.HorizontalAlignment = C1.Win.C1List.AlignHorzEnum.Center;
					e.CellStyle.VerticalAlignment = C1.Win.C1List.AlignVertEnum.Center;
				}
			}
			catch(Exception ex)
			{
				myLog.Error(ex.Message,ex);
			}
		}

		private void UserAdminListingControl_FontChanged(object sender, System.EventArgs e)
		{
			RecalcHeadingWidths();
		}

		/// <summary>
		/// Measures the three header captions, all in the agency column's font, and stores each
		/// width plus padding. It then queues the same relayout that adding a row does.
		/// </summary>
		private void RecalcHeadingWidths()
		{
			string agencyHeaderCaption = myUserList.Columns[AGENCY_COLUMN].Caption;
			string userIDHeaderCaption = myUserList.Columns[USERID_COLUMN].Caption;
			string nameHeaderCaption = myUserList.Columns[NAME_COLUMN].Caption;

			System.Drawing.Font headerFont = myUserList.Splits[0].DisplayColumns[AGENCY_COLUMN].Style.Font;
			System.Drawing.SizeF sizef = myFontGraphics.MeasureString(agencyHeaderCaption, headerFont, this.myUserList.Width, System.Drawing.StringFormat.GenericDefault);
			myAgencyHeaderWidth = (int)sizef.Width + APPEARENT_CELL_PADDING;

			sizef = myFontGraphics.MeasureString(userIDHeaderCaption, headerFont, this.myUserList.Width, System.Drawing.StringFormat.GenericDefault);
			myUserIDHeaderWidth = (int)sizef.Width + APPEARENT_CELL_PADDING;

			sizef = myFontGraphics.MeasureString(nameHeaderCaption, headerFont, this.myUserList.Width, System.Drawing.StringFormat.GenericDefault);
			myNameHeaderWidth = (int)sizef.Width + APPEARENT_CELL_PADDING;

			InvokeUpdateColumnFormatAndStyle();
		}

		/// <summary>
		/// Handlers attach to the inner list, so they receive the list, not this control, as
		/// sender.
		/// </summary>
		public void AddClickEvent(System.EventHandler handler)
		{
			myUserList.Click += handler;
		}

		public void AddDoubleClickEvent(System.EventHandler handler)
		{
			myUserList.DoubleClick += handler;
		}

		public void RemoveClickEvent(System.EventHandler handler)
		{
			myUserList.Click -= handler;
		}

		public void RemoveDoubleClickEvent(System.EventHandler handler)
		{
			myUserList.DoubleClick -= handler;
		}

		public int Count
		{
			// Counts every row in the inner list.
			get{return myUserList.ListCount;}
		}

		public bool EnableToolTip
		{
			get{ return myUserList.EnableToolTip; }
			set{ myUserList.EnableToolTip = value; }
		}

		private void myUserList_VisibleChanged(object sender, System.EventArgs e)
		{
			// Reapplies the same look as on resize whenever the inner list's visibility changes.
			Utils.SetC1ListLook(myUserList, true, myUserList.SelectionMode, C1.Win.C1List.ScrollBarStyleEnum.Automatic);	
		}

	} //End of class "UserAdminListingControl"
} //End of namespace "org.fentetix.client.admin"

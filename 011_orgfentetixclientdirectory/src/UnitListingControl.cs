/*
 * Shows user rows in a C1 list with a hidden first column, then presence, unit, location and name
 * columns. AddUser stores each row under a "userId/unitName" key with the profile as row data. It
 * also measures the text and keeps the widest value seen for each column, then queues a width
 * recalculation on the UI thread. recalcFieldSpace sizes the columns from those widths and shares
 * out any leftover control width. The FetchCellStyle handler turns the numeric presence text into
 * an icon from presenceImages. A single click on the presence column, or a double click on any
 * later column, raises an event with the first selected user and agency IDs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Reflection;

using log4net;

using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.gui;


using C1.Win.C1List;

namespace org.fentetix.client.directory
{
    /// <summary>
    /// This class displays user profiles in a list box with presence, unit, location and name columns.
    /// Clicking the presence field or double clicking another field raises an event with the selected user and agency.
    /// </summary>
    public class UnitListingControl : System.Windows.Forms.UserControl
    {
        #region Constants and Member Variables
        /// <summary>
        /// The logger is named after the declaring type, found through reflection at type
        /// initialisation.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Column indices start at 1 because column 0 is hidden in the constructor. The padding
        /// constant is added to every measured width and subtracted three times when the spare
        /// width is computed.
        /// </summary>
        private const int PRESENCE_COLUMN_WIDTH = 31;
        private const int PRESENCE_COLUMN = 1;
        private const int UNIT_COLUMN = 2;
        private const int LOCATION_COLUMN = 3;
        private const int NAME_COLUMN = 4;
        private const int COLUMN_DIVIDER_WIDTH = 2;
        private const int APPEARENT_CELL_PADDING = 8;

        /// <summary>
        /// Widest measured cell text per column, padding included. AddUser only ever raises these,
        /// and neither Clear nor RemoveUser resets them, so columns keep the widest value seen.
        /// </summary>
        private int myLongestUnitWidth;
        private int myLongestLocationWidth;
        private int myLongestNameWidth;


        protected gui.ImprovedC1ListControl myUnitList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList presenceImages;
        #endregion

        #region Events
        /// <summary>
        /// Defines a delegate for the PresenceFieldDoubleClicked event.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="agencyId"></param>
        public delegate void PresenceFieldClickedEventHandler(string userId, string agencyId);


        /// <summary>
        /// Defines a delegate for the ProfileFieldDoubleClicked event.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="agencyId"></param>
        public delegate void ProfileFieldDoubleClickedEventHandler(string userId, string agencyId);


        /// <summary>
        /// This event is raised when the presence field of an element in the list box is clicked.
        /// </summary>
        public event PresenceFieldClickedEventHandler PresenceFieldClicked;


        /// <summary>
        /// This event is raised when any field (other than presence field) of an element in the list box is double clicked.
        /// </summary>
        public event ProfileFieldDoubleClickedEventHandler ProfileFieldDoubleClicked;

        /// <summary>
        /// This event is raised when the selection in the lisbox changes.
        /// </summary>
        public event EventHandler SelectionChanged;
        #endregion

        #region Private Member Variables
        /// <summary>
        /// Created once in the constructor and used for every MeasureString call. It must exist
        /// before RecalcHeadingWidths or AddUser run.
        /// </summary>
        private Graphics myFontGraphics = null;

        /// <summary>
        /// Caption widths plus padding, refreshed by RecalcHeadingWidths whenever the font changes.
        /// </summary>
        private int myNameHeaderWidth = 0;
        private int myUnitHeaderWidth = 0;
        private int myLocationHeaderWidth = 0;
		#endregion

		#region Constructor
		public UnitListingControl()
        {


            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            try
            {
                // Adds a throwaway five-field row so that Sort has data and can record the unit
                // column as the ascending sort column. The row is then removed. This relies on the
                // '\0' AddItemSeparator set in InitializeComponent, so InitializeComponent must
                // run first.
                this.myUnitList.AddItem("0" + this.myUnitList.AddItemSeparator
                        + "0" + this.myUnitList.AddItemSeparator + "Set sort temporary item(unit)"
                        + this.myUnitList.AddItemSeparator + "Set sort temporary item(location)" + this.myUnitList.AddItemSeparator + "-(name)");

                this.myUnitList.Sort(UNIT_COLUMN, SortDirEnum.Ascending);
                this.myUnitList.RemoveItem(0);
                // Hides column 0, which received the first "0" of the temporary row.
                this.myUnitList.Splits[0].DisplayColumns[0].Visible = false;
            }
            catch (Exception e)
            {
                myLog.Error("Exception setting default sort column", e);
            }

            // Without this subscription no presence icons are drawn. UpdateColumnFormatAndStyle
            // also has to turn on FetchStyle for the presence column.
            this.myUnitList.FetchCellStyle += new C1.Win.C1List.FetchCellStyleEventHandler(this.roomTypePortion_FetchCellStyle);
            this.myUnitList.RowChange += new EventHandler(this.myUnitList_RowChange);
            this.myUnitList.Click += new EventHandler(this.myUnitList_Click);
            this.myUnitList.DoubleClick += new EventHandler(this.myUnitList_DoubleClick);
			
			this.myFontGraphics = this.CreateGraphics();
			this.FontChanged += new EventHandler(RoomListingControl_FontChanged);
			this.Resize += new EventHandler(UnitListingControl_Resize);

			RecalcHeadingWidths();
        }
        #endregion

        #region Event Handlers
        private void myUnitList_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Columns above PRESENCE_COLUMN are unit, location and name. If nothing is
                // selected, the [0] index throws and the catch logs it instead of raising the
                // event.
                if (this.myUnitList.Col > PRESENCE_COLUMN)
                {
                    if (this.ProfileFieldDoubleClicked != null)
                    {
                        string userId = this.SelectedUserIDs[0];
                        string agencyId = this.SelectedAgencyIDs[0];
                        this.ProfileFieldDoubleClicked(userId, agencyId);
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Error("myUnitList_DoubleClick failed.", ex);
            }
        }

        private void myUnitList_Click(object sender, EventArgs e)
        {
            try
            {
                // Reacts to a single click only on the presence column, using the same
                // first-selected-item lookup as the double-click handler.
                if (this.myUnitList.Col == PRESENCE_COLUMN)
                {
                    if (this.PresenceFieldClicked != null)
                    {
                        string userId = this.SelectedUserIDs[0];
                        string agencyId = this.SelectedAgencyIDs[0];
                        this.PresenceFieldClicked(userId, agencyId);
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Error("myUnitList_Click failed.", ex);
            }
        }
        /// <summary>
        /// Reapplies the shared list look on resize, keeping the current selection mode and
        /// continuous scrolling.
        /// </summary>
        private void UnitListingControl_Resize(object sender, EventArgs e)
        {
            gui.Utils.SetC1ListLook(this.myUnitList, true, 
                this.myUnitList.SelectionMode, C1.Win.C1List.ScrollBarStyleEnum.Continuous);
        }
        #endregion
		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitListingControl));
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.presenceImages = new System.Windows.Forms.ImageList(this.components);
            this.myUnitList = new org.fentetix.client.gui.ImprovedC1ListControl();
            ((System.ComponentModel.ISupportInitialize)(this.myUnitList)).BeginInit();
            this.SuspendLayout();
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
            // myUnitList
            // 
            this.myUnitList.AddItemSeparator = '\0';
            this.myUnitList.AllowColMove = false;
            this.myUnitList.AllowColSelect = false;
            this.myUnitList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.myUnitList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myUnitList.Caption = "";
            this.myUnitList.CaptionHeight = 0;
            this.myUnitList.CaptionStyle = style1;
            this.myUnitList.ColumnCaptionHeight = 30;
            this.myUnitList.ColumnFooterHeight = 17;
            this.myUnitList.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
            this.myUnitList.DeadAreaBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.myUnitList.EnableToolTip = false;
            this.myUnitList.EvenRowStyle = style2;
            this.myUnitList.ExtendRightColumn = true;
            this.myUnitList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myUnitList.FooterStyle = style3;
            this.myUnitList.HeadingStyle = style4;
            this.myUnitList.HighLightRowStyle = style5;
            this.myUnitList.Images.Add(((System.Drawing.Image)(resources.GetObject("myUnitList.Images"))));
            this.myUnitList.ItemHeight = 30;
            this.myUnitList.Location = new System.Drawing.Point(0, 0);
            this.myUnitList.MatchEntryTimeout = ((long)(2000));
            this.myUnitList.Name = "myUnitList";
            this.myUnitList.OddRowStyle = style6;
            this.myUnitList.PartialRightColumn = false;
            this.myUnitList.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.myUnitList.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.myUnitList.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.myUnitList.SelectedStyle = style7;
            this.myUnitList.Size = new System.Drawing.Size(600, 450);
            this.myUnitList.Style = style8;
            this.myUnitList.TabIndex = 3;
            this.myUnitList.PropBag = resources.GetString("myUnitList.PropBag");
            // 
            // UnitListingControl
            // 
            this.Controls.Add(this.myUnitList);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UnitListingControl";
            this.Size = new System.Drawing.Size(600, 450);
            this.VisibleChanged += new System.EventHandler(this.UnitListingControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.myUnitList)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Public Interface

		/// <summary>
		/// Add a new user to the list
		/// </summary>
		/// <param name="userProfile"></param>
		/// <param name="agencyID"></param>
		public void AddUser(UserSearchProfile userProfile, string unitName, string locationName, string agencyID)
		{
			// The enum value is stored as text in the presence column.
			// roomTypePortion_FetchCellStyle later parses it back into an index into
			// presenceImages.
			ContactOnlineStatus onlineState = ContactOnlineStatus.Online;
			if (!userProfile.online)
			{
				onlineState = ContactOnlineStatus.Offline;
			}
			// Replaces the caller's associationIds with just this agency, so SelectedAgencyIDs
			// finds it at index 0.
			userProfile.associationIds = new string[]{agencyID};
			string name = userProfile.lastName + ", " + userProfile.firstName;
            // Because the key combines user and unit, the same user can appear once per unit. The
            // profile object is kept as row data for the Selected* properties.
            this.myUnitList.AddItem(this.CreateKey(userProfile, unitName),
                new string[] { ((int)onlineState).ToString(), unitName, locationName, userProfile.lastName + ", " + userProfile.firstName },
                userProfile);
			

			// measure the values for each column width and keep track of the longest.

			Font itemFont = this.myUnitList.Splits[0].DisplayColumns[NAME_COLUMN].Style.Font;

			// The name column's font is used for all three measurements, with the control's Width
			// as the layout limit. For example, a measured width of 120.6 becomes 120 + 8 = 128.
			SizeF nameSize = myFontGraphics.MeasureString(name, 
				itemFont, Width,
				StringFormat.GenericDefault);
			int nameWidth = (int)nameSize.Width + APPEARENT_CELL_PADDING;
			if (nameWidth > myLongestNameWidth)
				myLongestNameWidth = nameWidth;

			SizeF locationSize = myFontGraphics.MeasureString(locationName, 
				itemFont, Width,
				StringFormat.GenericDefault);
			int locationWidth = (int)locationSize.Width + APPEARENT_CELL_PADDING;
			if (locationWidth > myLongestLocationWidth)
				myLongestLocationWidth = locationWidth;

			SizeF unitSize = myFontGraphics.MeasureString(unitName, 
				itemFont, Width,
				StringFormat.GenericDefault);
			int unitWidth = (int)unitSize.Width + APPEARENT_CELL_PADDING;
			if (unitWidth > myLongestUnitWidth)
				myLongestUnitWidth = unitWidth;


			// Widths are only applied later on the UI thread, not before this method returns.
			InvokeUpdateColumnFormatAndStyle();
		}

		public string[] GetKeys()
		{
			return this.myUnitList.GetKeys();
		}

		/// <summary>
		/// Check to see if the user exists in the list box
		/// </summary>
		/// <param name="userID"></param>
		/// <returns></returns>
		public bool ContainsUser(string userID)
		{
			return this.myUnitList.ContainsItem(userID);
		}

		/// <summary>
		/// For example, user "u1" in unit "North" gives the key "u1/North".
		/// </summary>
		public string CreateKey(UserSearchProfile userProfile, string unitName)
		{
			return userProfile.userId + "/" + unitName;
		}

		#region Misc Private Methods
		//This function updates the column format and style amd is threadsafe when handles are valid.
		private void InvokeUpdateColumnFormatAndStyle()
		{
			//Invoke UpdateColumnFormatAndStyle if it is 
			// safe to do so.
			if (this.Handle != IntPtr.Zero)
			{
				// BeginInvoke posts the update to the control's thread and returns at once.
				// Several queued updates each recompute from the current widths.
				this.BeginInvoke(new UpdateColumnFormatAndStyleDelegate(
					this.UpdateColumnFormatAndStyle), null);
			}
		}

		//Set all columns to a width where there is no truncation and with a little space betweem them (divide remainder up).
		private void recalcFieldSpace()
		{
			try
			{
                // The fixed presence width and the longest measured widths form the baseline
                // before any spare space is shared out.
                this.myUnitList.Splits[0].DisplayColumns[PRESENCE_COLUMN].Width = PRESENCE_COLUMN_WIDTH;
                this.myUnitList.Splits[0].DisplayColumns[UNIT_COLUMN].Width = this.myLongestUnitWidth;
                this.myUnitList.Splits[0].DisplayColumns[LOCATION_COLUMN].Width = this.myLongestLocationWidth;
                this.myUnitList.Splits[0].DisplayColumns[NAME_COLUMN].Width = this.myLongestNameWidth;

                // Spare width after all four columns and three paddings. For example, Width 600
                // with unit 100, location 120 and name 150 gives 600 - 31 - 150 - 120 - 100 - 24 =
                // 175.
                int remainder = this.Width - PRESENCE_COLUMN_WIDTH 
                    - this.myUnitList.Splits[0].DisplayColumns[NAME_COLUMN].Width
                    - this.myUnitList.Splits[0].DisplayColumns[LOCATION_COLUMN].Width
                    - this.myUnitList.Splits[0].DisplayColumns[UNIT_COLUMN].Width
                    - APPEARENT_CELL_PADDING * 3;
				// Account for scroll bar width if visible
				if (this.Height < this.myUnitList.ListCount *
					this.myUnitList.ItemHeight + this.myUnitList.ColumnCaptionHeight)
				{
					remainder -= this.myUnitList.VScrollBar.Width;
				}

				if (remainder > 0)
				{
					// Integer division sends the rounding leftover to the unit column. With 175:
					// name +58, location +58, unit +59.
					int share1 = remainder / 3;
					int share2 = share1;
					int share3 = remainder - share1 - share2;
					if (share1 != 0)
					{
                        this.myUnitList.Splits[0].DisplayColumns[NAME_COLUMN].Width += share1;
					}
					if (share2 != 0)
					{
                        this.myUnitList.Splits[0].DisplayColumns[LOCATION_COLUMN].Width += share2;
					}
					if (share3 != 0)
					{
                        this.myUnitList.Splits[0].DisplayColumns[UNIT_COLUMN].Width += share3;
					}
				}
				else if (remainder < 0)
				{
					// Split the remainder
					int share3 = remainder / 2;
					int share2 = remainder - share3;
					if (share3 != 0)
					{
                        this.myUnitList.Splits[0].DisplayColumns[UNIT_COLUMN].Width += share3;
					}
					if (share2 != 0)
					{
                        this.myUnitList.Splits[0].DisplayColumns[LOCATION_COLUMN].Width += share2;
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure while sizing columns is logged, and the columns keep whatever widths
				// were already set.
				myLog.Error(ex.Message, ex);
			}
		}

		private void UpdateColumnFormatAndStyle()
		{
			this.recalcFieldSpace();

			// Turns on FetchCellStyle callbacks for the presence column. Without it,
			// roomTypePortion_FetchCellStyle is never asked for icons.
			this.myUnitList.Splits[0].DisplayColumns[PRESENCE_COLUMN].FetchStyle=true;
		}

		#endregion

		/// <summary>
		/// Removes the user from the profiles list
		/// </summary>
		/// <param name="userID"></param>
		public void RemoveUser(string userID)
		{
			// Removal is by key, so the argument must be the "userId/unitName" form from
			// CreateKey.
			this.myUnitList.RemoveItem(userID);
		}
		/// <summary>
		/// Clear the list
		/// </summary>
		public void Clear()
		{
			this.myUnitList.Clear();
		}
		
		/// <summary>
		/// Get the selected user id as string
		/// </summary>
		public string[] SelectedUserIDs
		{
			get
			{
				// Builds the result from the row data objects, skipping any that are not
				// UserSearchProfile. With no selection the result is an empty array.
				Object[] profileArray = this.myUnitList.SelectedItemsData;

				StringBuilder ids = new StringBuilder();
				ArrayList arrayList = new ArrayList();
				foreach(object obj in profileArray)
				{
					UserSearchProfile userSearchProfile = obj as UserSearchProfile; 
					if (userSearchProfile != null) 
					{
						arrayList.Add(userSearchProfile.userId);
					}
				}

                string[] idArray = new string[arrayList.Count];
                arrayList.CopyTo(idArray, 0);
                return idArray;
			}
		}
		
		/// <summary>
		/// Get the selected user agency id as string
		/// </summary>
		public string[] SelectedAgencyIDs
		{
			get
			{
				Object[] profileArray = this.myUnitList.SelectedItemsData;

				StringBuilder ids = new StringBuilder();
				ArrayList arrayList = new ArrayList();
				foreach(object obj in profileArray)
				{
					UserSearchProfile userSearchProfile = obj as UserSearchProfile; 
					if (userSearchProfile != null) 
					{
						// Profiles without association IDs are skipped, so this array can be
						// shorter than SelectedUserIDs. Rows added through AddUser always carry
						// exactly one.
						if (userSearchProfile.associationIds != null 
							&& userSearchProfile.associationIds.Length > 0)
						{
							arrayList.Add(userSearchProfile.associationIds[0]);
						}
					}
				}

                string[] idArray = new string[arrayList.Count];
                arrayList.CopyTo(idArray, 0);
                return idArray;
			}
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Base on the online-status value, a proper image is displayed on the user profile panel.
		/// </summary>
		private void roomTypePortion_FetchCellStyle(object sender, C1.Win.C1List.FetchCellStyleEventArgs e)
		{
			try
			{
				// Only presence cells get an image; every other cell keeps its default style.
				if (e.Col == PRESENCE_COLUMN)
				{
					e.CellStyle.ForeGroundPicturePosition = C1.Win.C1List.ForeGroundPicturePositionEnum.PictureOnly;
                    string onlineState = this.myUnitList.Splits[0].DisplayColumns[e.Col].DataColumn.CellText(e.Row);

					// An empty cell gets no image. Text that is not a number makes int.Parse
					// throw, which the catch logs. The parsed value must fall within the seven
					// presenceImages entries (0 to 6).
					if (onlineState != string.Empty)
					{
                        int state = int.Parse(onlineState);
                        e.CellStyle.ForegroundImage = this.presenceImages.Images[state];
						e.CellStyle.HorizontalAlignment = C1.Win.C1List.AlignHorzEnum.Center;
						e.CellStyle.VerticalAlignment = C1.Win.C1List.AlignVertEnum.Center;
					}
				}
			}
			catch (Exception exc)
			{
				myLog.Error(exc.Message, exc);
			}
		}

		/// <summary>
		/// Raises SelectionChanged when the current row changes
		/// </summary>
		private void myUnitList_RowChange(object sender, System.EventArgs e)
		{
			// Forwards the inner list as sender, not this control.
			if (this.SelectionChanged != null)
			{
				this.SelectionChanged(sender, e);
			}
		}

		/// <summary>
		/// When the list font is changed
		/// </summary>
		private void RoomListingControl_FontChanged(object sender, EventArgs e)
		{
			// A font change alters text sizes, so header widths are measured again and a column
			// update is queued.
			this.RecalcHeadingWidths();
		}
		/// <summary>
		/// compute the header with measure without searching if possible.
		/// </summary>
		private void RecalcHeadingWidths()
		{
			// All three captions are measured with the unit column's style font and the inner
			// list's width as the layout limit.
			string unitCaption = this.myUnitList.Columns[UNIT_COLUMN].Caption;
			string locationCaption = this.myUnitList.Columns[LOCATION_COLUMN].Caption;
			string nameCaption = this.myUnitList.Columns[NAME_COLUMN].Caption;
			
			Font headingFont =  this.myUnitList.Splits[0].DisplayColumns[UNIT_COLUMN].Style.Font;
			SizeF unitHeaderSize = this.myFontGraphics.MeasureString(unitCaption, headingFont, this.myUnitList.Width,
				StringFormat.GenericDefault);
			this.myUnitHeaderWidth = (int)unitHeaderSize.Width + APPEARENT_CELL_PADDING;
			
			unitHeaderSize = this.myFontGraphics.MeasureString(locationCaption, headingFont, this.myUnitList.Width,
				StringFormat.GenericDefault);
			this.myLocationHeaderWidth= (int)unitHeaderSize.Width + APPEARENT_CELL_PADDING;
			
			unitHeaderSize = this.myFontGraphics.MeasureString(nameCaption, headingFont, this.myUnitList.Width,
				StringFormat.GenericDefault);
			this.myNameHeaderWidth= (int)unitHeaderSize.Width + APPEARENT_CELL_PADDING;
			
			this.InvokeUpdateColumnFormatAndStyle();
		}

		/// <summary>
		/// Add a click event listener.
		/// </summary>
		/// <param name="handler">Event handler</param>
		public void AddClickEvent(EventHandler handler)
		{
			// The handler is attached directly to the inner list and runs alongside
			// myUnitList_Click. It gets the list as sender and no user IDs.
			this.myUnitList.Click += handler;
		}

		/// <summary>
		/// Add a double click event listener.
		/// </summary>
		/// <param name="handler">Event handler</param>
		public void AddDoubleClickEvent(EventHandler handler)
		{
			this.myUnitList.DoubleClick += handler;
		}

		/// <summary>
		/// Remove click listener
		/// </summary>
		/// <param name="handler">Event handler</param>
		public void RemoveClickEvent(EventHandler handler)
		{
			this.myUnitList.Click -= handler;
		}
		
		/// <summary>
		/// Remove double click listener
		/// </summary>
		/// <param name="handler">Event handler</param>
		public void RemoveDoubleClickEvent(EventHandler handler)
		{
			this.myUnitList.DoubleClick -= handler;
		}
		

		/// <summary>
		/// Matches UpdateColumnFormatAndStyle so it can be passed to BeginInvoke.
		/// </summary>
		private delegate void UpdateColumnFormatAndStyleDelegate();
		#endregion

		/// <summary>
		/// Get the number of profiles in the list
		/// </summary>
		public int Count
		{
			get
			{
				// Counts list rows, so one user listed under two units counts twice.
				return this.myUnitList.ListCount;
			}
		}

		public bool EnableToolTip
		{
				get { return myUnitList.EnableToolTip; }
				set { myUnitList.EnableToolTip = value; }
		}

		private void UnitListingControl_VisibleChanged(object sender, EventArgs e)
		{
			// Reapplies the shared list look whenever visibility changes, the same call the resize
			// handler makes.
			gui.Utils.SetC1ListLook(this.myUnitList, true, 
				this.myUnitList.SelectionMode, C1.Win.C1List.ScrollBarStyleEnum.Continuous);
		}

	}
}

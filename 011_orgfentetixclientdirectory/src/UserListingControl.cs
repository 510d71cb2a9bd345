/*
 * Displays a list of users, one row per user, with columns for a presence icon, name, agency, an
 * optional location, a discipline icon and a hidden data index, and raises events when rows are
 * clicked. Callers add, update or remove users through public methods, which marshal onto the UI
 * thread with Invoke and then lock SyncRoot. Under that lock the code keeps the parallel lists
 * myUserData and myAgencyData, the ID maps and the list rows consistent with each other. Each
 * row's hidden index column points back into the parallel lists, which is how clicks and
 * selections recover the data behind a row. Column widths are measured from the text and
 * rebalanced to fill the control after inserts, removals and resizes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.client.common;
using org.fentetix.client.gui;

namespace org.fentetix.client.directory {

    /// <summary>
    /// Owns one C1List and mirrors its rows in parallel lists. In duplicate mode rows are only
    /// appended, or all cleared by Clear. In unique mode each user ID has at most one data slot and
    /// at most one row.
    /// </summary>
    public class UserListingControl : System.Windows.Forms.UserControl {
        /// <summary>
        /// Signatures that match InvokedRemoveUser and InvokedUpdateUser, so RemoveUser and
        /// UpdateUser can pass them to Control.Invoke with boxed arguments.
        /// </summary>
        private delegate void InvokedRemoveUserDelegate(string userID);
        private delegate void InvokedUpdateUserDelegate(ContactOnlineStatus onlineStatus, string name, string agencyID, string locationName, object userData, bool addNew);
        /// <summary>
        /// Logger for this class: inside a static field initializer, GetCurrentMethod returns the
        /// type initializer, whose declaring type is UserListingControl.
        /// </summary>
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Column positions shared by both layouts. The location column exists only when
        /// IncludeLocation is true, and then the discipline and index columns each shift one place
        /// to the right.
        /// </summary>
        private const int ONLINE_STATUS_COLUMN = 0;
        private const int NAME_COLUMN = 1;
        private const int AGENCY_COLUMN = 2;
        private const int LOCATION_COLUMN = 3;

        /// <summary>
        /// Discipline column position for the two layouts. DISCIPLINE_COLUMN holds the position in
        /// use and is switched by IncludeLocation, which is why it is an instance field despite its
        /// constant-style name.
        /// </summary>
        private const int DISCIPLINE_WITHOUT_LOCATION_COLUMN = 3;
        private const int DISCIPLINE_WITH_LOCATION_COLUMN = 4;
        private int DISCIPLINE_COLUMN = DISCIPLINE_WITHOUT_LOCATION_COLUMN;

        /// <summary>
        /// The same for the hidden index column, which stores the row's position in myUserData as
        /// text: column 4 without location, column 5 with it.
        /// </summary>
        private const int INDEX_WITHOUT_LOCATION_COLUMN = 4;
        private const int INDEX_WITH_LOCATION_COLUMN = 5;
        private int INDEX_COLUMN = INDEX_WITHOUT_LOCATION_COLUMN;

        /// <summary>
        /// Pixel widths. The presence column is fixed at 31, and 34 is reserved for the discipline
        /// column except in sidebar style, where recalcFieldSpace uses 0.
        /// </summary>
        private const int PRESENCE_COLUMN_WIDTH = 31;
        private const int DISCIPLINE_COLUMN_WIDTH = 34;

        /// <summary>
        /// recalcFieldSpace subtracts this many pixels for the column dividers. The padding below
        /// is added to every measured text width so that cell margins do not clip the text.
        /// </summary>
        private const int ALLOW_SPACE_FOR_SEPERATORS = 8;
        private const int APPEARENT_CELL_PADDING = 2;

        protected C1.Win.C1List.C1List profileList;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList disciplineImages;
        private org.fentetix.client.gui.CustomToolTip myToolTip;
        private System.Windows.Forms.ImageList presenceImages;

        /// <summary>
        /// Created in the constructor from this control and disposed in Dispose; it is used only to
        /// measure text for the column width maxima.
        /// </summary>
        private Graphics myFontGraphics = null;
        /// <summary>
        /// Widest measured name, agency and location text in pixels, padding included. Each add or
        /// update can raise them, rebuildMaxColumnLengths recomputes them from all rows after a
        /// removal, and Clear zeroes them.
        /// </summary>
        private int myLongestName = 0;
        private int myLongestAgency = 0;
        private int myLongestLocation = 0;
        /// <summary>
        /// Parallel lists: entry i of myUserData and entry i of myAgencyData belong to the same
        /// user, and i is the data index written into that user's hidden index column. Removing an
        /// entry from one list without the other puts them out of step.
        /// </summary>
        private System.Collections.ArrayList myUserData = new System.Collections.ArrayList();
        private System.Collections.ArrayList myAgencyData = new System.Collections.ArrayList();
        /// <summary>
        /// Maps user ID to data index; filled only when duplicates are not allowed.
        /// </summary>
        private System.Collections.Hashtable myDataIndex = new System.Collections.Hashtable();
        /// <summary>
        /// Maps user ID to the position that SetAddItemData needs for that user's row. It counts
        /// rows in insertion order, not sorted order, and is compacted when a row is removed, so
        /// its Count is the number of visible rows.
        /// </summary>
        private System.Collections.Hashtable myVisibleInsertIndex = new System.Collections.Hashtable();
        /// <summary>
        /// Used as a set (all values are null) of user IDs that have data but no row, because they
        /// are offline while ShowOfflineUsers is false.
        /// </summary>
        private System.Collections.Hashtable myInvisibleUsers = new System.Collections.Hashtable();
        private bool mySideBarStyleStatus = false;
        private bool myShowOfflineUsers = true;

        public delegate void PresenceFieldClickedEventHandler(UserData userData, Agency agencyData);
        
        public delegate void ProfileFieldClickedEventHandler(UserData userData, Agency agencyData);

        public delegate void ProfileFieldDoubleClickedEventHandler(UserData userData, Agency agencyData);

        /// <summary>
        /// While true, every add appends a new row and data entry without consulting the ID maps.
        /// One user can therefore appear several times, updates never change an existing row, and
        /// RemoveUser fails.
        /// </summary>
        protected bool myAllowDuplicateUserIDs = true;
        private bool myIncludeLocation = false;

        /// <summary>
        /// Set by a mouse-down outside the rows so that the Click which follows is swallowed;
        /// cleared by that click or by a mouse-up outside the list.
        /// </summary>
        private bool myIgnoreNextClick = false;

        private bool myEnableToolTip = false;
        
        /// <summary>
        /// Builds the designer controls, primes the list's sort order, applies the column settings
        /// and subscribes to list and control events. myFontGraphics is assigned last, so text
        /// measuring depends on construction having completed.
        /// </summary>
        public UserListingControl() {
            InitializeComponent();
            
            try {
                //
                // this is clearly a hack on C1List sufficient to say I was unhappy with the recommended way to sort ...
                // since a sort is always done automatically on insert it needs a sort to be done before any inserts
                // are done to make the call last
                //
                this.profileList.AddItem("0" + this.profileList.AddItemSeparator + "Set sort temporary item" + this.profileList.AddItemSeparator + "-" + this.profileList.AddItemSeparator + "-" + this.profileList.AddItemSeparator + "0");
                // Column 1 is NAME_COLUMN, so from here on rows stay in ascending name order. A
                // row's visible position therefore differs from its insertion order, which is why
                // lookups scan the index column instead of trusting positions.
                this.profileList.Sort(1, C1.Win.C1List.SortDirEnum.Ascending);
                // The placeholder was the only row, so removing row 0 leaves the list empty while
                // keeping the sort setting.
                this.profileList.RemoveItem(0);
                
                // set the sizes of the columns and hide certain columns
                reassertColumnSettings();
            
            }catch(Exception e) {
                // A failure here is only logged. The control still works, but may lack the name
                // sort and the initial column settings.
                myLog.Error("Exception setting default sort column", e);
            }

            // Two handlers on the same event: one draws the presence icon in column 0, the other
            // draws the discipline icon, and each ignores the other's columns.
            profileList.FetchCellStyle += new C1.Win.C1List.FetchCellStyleEventHandler(presenceListPortion_FetchCellStyle);
            profileList.FetchCellStyle += new C1.Win.C1List.FetchCellStyleEventHandler(profileListPortion_FetchCellStyle);

            profileList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.profileList_MouseDown);
            profileList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.profileList_MouseUp);

            profileList.Click += new System.EventHandler(this.profileList_Click);
            profileList.DoubleClick += new System.EventHandler(this.profileList_DoubleClick);
            profileList.SelectedValueChanged += new System.EventHandler(this.profileList_SelectedValueChanged);
            profileList.RowChange += new System.EventHandler(this.profileList_RowChange);

            this.Resize += new System.EventHandler(this.UserListing_Resize);

            myFontGraphics = this.CreateGraphics();

            profileList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.profileList_MouseMove);
        }
        /// <summary>
        /// Raises ProfileFieldDoubleClicked for a double-click on any column except presence,
        /// passing the data and agency behind the selected row. Any exception is logged instead of
        /// thrown.
        /// </summary>
        private void profileList_DoubleClick(object sender, EventArgs e) {
            try {
                if(this.profileList.Col != UserListingControl.ONLINE_STATUS_COLUMN) {
                    if(ProfileFieldDoubleClicked != null){
                        int dataIndex = GetDataIndexFromSelectedIndex(this.profileList.SelectedIndex);
                        ProfileFieldDoubleClicked(myUserData[dataIndex] as UserData, myAgencyData[dataIndex] as Agency);
                    }
                }
            }catch(Exception C1ListProfileListPortionV2DoubleClickExecute_exception) {
                myLog.Error("profileList_DoubleClick failed.", C1ListProfileListPortionV2DoubleClickExecute_exception);
            }
        }

        /// <summary>
        /// Forwards the list's row change to SelectionChanged, with the list itself as the sender.
        /// </summary>
        private void profileList_RowChange(object sender, EventArgs e) {
            if(SelectionChanged != null) {
                SelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// On explicit disposal, releases the measuring Graphics and the designer components before
        /// the base class cleans up.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if(disposing ) {
                myFontGraphics.Dispose();
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserListingControl));
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            this.profileList = new C1.Win.C1List.C1List();
            this.disciplineImages = new System.Windows.Forms.ImageList(this.components);
            this.presenceImages = new System.Windows.Forms.ImageList(this.components);
            this.myToolTip = new org.fentetix.client.gui.CustomToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.profileList)).BeginInit();
            this.SuspendLayout();
            // 
            // profileList
            // 
            this.profileList.AddItemSeparator = '\0';
            this.profileList.AllowColMove = false;
            this.profileList.AllowColSelect = false;
            this.profileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.profileList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.profileList.Caption = "";
            this.profileList.CaptionHeight = 0;
            this.profileList.CaptionStyle = style1;
            this.profileList.ColumnCaptionHeight = 30;
            this.profileList.ColumnFooterHeight = 17;
            this.profileList.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
            this.profileList.DeadAreaBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.profileList.EvenRowStyle = style2;
            this.profileList.ExtendRightColumn = true;
            this.profileList.FooterStyle = style3;
            this.profileList.HeadingStyle = style4;
            this.profileList.HighLightRowStyle = style5;
            this.profileList.Images.Add(((System.Drawing.Image)(resources.GetObject("profileList.Images"))));
            this.profileList.ItemHeight = 30;
            this.profileList.Location = new System.Drawing.Point(0, 0);
            this.profileList.MatchEntryTimeout = ((long)(2000));
            this.profileList.Name = "profileList";
            this.profileList.OddRowStyle = style6;
            this.profileList.PartialRightColumn = false;
            this.profileList.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.profileList.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.profileList.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.profileList.SelectedStyle = style7;
            this.profileList.Size = new System.Drawing.Size(600, 481);
            this.profileList.Style = style8;
            this.profileList.TabIndex = 3;
            this.profileList.Text = "presenceListPortion";
            this.profileList.PropBag = resources.GetString("profileList.PropBag");
            // 
            // disciplineImages
            // 
            this.disciplineImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("disciplineImages.ImageStream")));
            this.disciplineImages.TransparentColor = System.Drawing.Color.Transparent;
            this.disciplineImages.Images.SetKeyName(0, "civil_defense.gif");
            this.disciplineImages.Images.SetKeyName(1, "Admin.png");
            this.disciplineImages.Images.SetKeyName(2, "fire.gif");
            this.disciplineImages.Images.SetKeyName(3, "police.gif");
            this.disciplineImages.Images.SetKeyName(4, "transport.gif");
            this.disciplineImages.Images.SetKeyName(5, "military.gif");
            this.disciplineImages.Images.SetKeyName(6, "ems.gif");
            this.disciplineImages.Images.SetKeyName(7, "ems.gif");
            this.disciplineImages.Images.SetKeyName(8, "transit.jpg");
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
            // myToolTip
            // 
            this.myToolTip.AutoPopDelay = 30000;
            this.myToolTip.InitialDelay = 0;
            this.myToolTip.OwnerDraw = true;
            this.myToolTip.ReshowDelay = 0;
            this.myToolTip.ShowAlways = true;
            // 
            // UserListingControl
            // 
            this.Controls.Add(this.profileList);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UserListingControl";
            this.Size = new System.Drawing.Size(600, 481);
            this.VisibleChanged += new System.EventHandler (this.UserListingControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.profileList)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Forwards with addNew set to true, so a user not yet listed is added instead of ignored.
        /// The four-argument overload passes an empty location.
        /// </summary>
        public void UpdateExistingUser(ContactOnlineStatus onlineStatus, string name, string agencyID, string locationName, object userData) {
            UpdateUser(onlineStatus, name, agencyID, locationName, userData, true);
        }

        /// <summary>
        /// Adds a batch on the calling thread. It calls InvokedUpdateUser directly, not through
        /// Invoke, so it must run on the UI thread. Profiles are first sorted by the ordering
        /// ContactProfile itself defines, and DisplayUpdated fires once for the whole batch instead
        /// of once per user.
        /// </summary>
        public void AddUsers(ContactProfile[] contactListProfiles){
            profileList.SuspendLayout();
            // An empty array adds nothing and raises no DisplayUpdated, but layout is still
            // resumed and the list look reapplied.
            if(contactListProfiles.Length>0){
                Array.Sort(contactListProfiles);
                foreach(ContactProfile profile in contactListProfiles){
                    // The name is shown as last name, comma and space, first name. The agency ID
                    // stays empty when the profile has no current agency.
                    string activeProfileName = profile.Profile.user.lastName + ", " + profile.Profile.user.firstName;
                    ContactOnlineStatus activeProfileOnlineStatus = profile.ContactStatus;
                    string agencyId = string.Empty;
                    if(profile.Profile.currentAgency != null) agencyId = profile.Profile.currentAgency.agencyId;

                    InvokedUpdateUser(activeProfileOnlineStatus, activeProfileName, agencyId, "", profile.Profile, true);
                }
                NotifyDisplayUpdated();
            }
            profileList.ResumeLayout();
            org.fentetix.client.gui.Utils.SetC1ListLook(profileList, true, profileList.SelectionMode, C1.Win.C1List.ScrollBarStyleEnum.Desktop);
        }

        /// <summary>
        /// Like UpdateExistingUser: both overload pairs route to UpdateUser with addNew set to
        /// true.
        /// </summary>
        public void AddUser(ContactOnlineStatus onlineStatus, string name, string agencyID, string locationName, object userData) {
            UpdateUser(onlineStatus, name, agencyID, locationName, userData, true);
        }
        public void AddUser(ContactOnlineStatus onlineStatus, string name, string agencyID, object userData) {
            UpdateUser(onlineStatus, name, agencyID, "", userData, true);
        }
        public void UpdateExistingUser(ContactOnlineStatus onlineStatus, string name, string agencyID, object userData) {
            UpdateUser(onlineStatus, name, agencyID, "", userData, true);
        }

        /// <summary>
        /// Entry point for all single-user adds and updates from any thread. Invoke runs
        /// InvokedUpdateUser synchronously on the UI thread, and DisplayUpdated is then raised on
        /// the caller's thread. Exceptions from either step, including the unknown-type exception
        /// rethrown through Invoke, are logged and swallowed.
        /// </summary>
        private void UpdateUser(ContactOnlineStatus onlineStatus, string name, string agencyID, string locationName, object userData, bool addNew) {
            try{
                // Control.Invoke needs a window handle, so calls made before the handle exists are
                // dropped silently, not queued.
                if(!IsHandleCreated) {
                    return;
                }
                InvokedUpdateUserDelegate updateDelegate = new InvokedUpdateUserDelegate(this.InvokedUpdateUser);
                this.Invoke(updateDelegate, new object[] {onlineStatus, name, agencyID, locationName, userData, addNew});
                NotifyDisplayUpdated();
            }catch(Exception C1ListAddUserExecuteEvent_exception) {
                myLog.Error("UpdateUser failed.", C1ListAddUserExecuteEvent_exception);
            }
        }

        /// <summary>
        /// Does the work of adding or updating one user under SyncRoot. It resolves agency and
        /// discipline, wraps userData as UserData, then either appends a row (duplicate mode) or
        /// inserts, updates or hides the user's single row, and finally raises the width maxima.
        /// Widths are rebalanced only when a row was inserted or appended.
        /// </summary>
        private void InvokedUpdateUser(ContactOnlineStatus onlineStatus, string name, string agencyID, string locationName, object userData, bool addNew) {
            // Stays true unless an existing row was updated in place. The early returns inside the
            // lock leave the whole method, so they never reach the recalc at the end.
            bool performedRecalcFieldSpace = true;
            lock(SyncRoot) {
                // get the discipline ID from the encapsulated agency object
                org.fentetix.client.ws.SearchAPI.Agency agency = null;
                if(agencyID != null) {
                    // The agency comes from the shared AgencyList instance. When the lookup yields
                    // null, the agency name and discipline stay empty and null is stored in
                    // myAgencyData.
                    agency = org.fentetix.client.common.AgencyList.getInstance()[agencyID];
                }
                string disciplineID = string.Empty;
                string agencyShortName = string.Empty;
                if(agency != null){
                    // Sidebar style shows the short agency name. The choice is baked into the row
                    // text, so a row keeps whichever form was in effect when it was last written.
                    if(SideBarStyle) {
                        agencyShortName = agency.agencyShortName;
                    } else {
                        agencyShortName = agency.agencyName;
                    }
                    disciplineID = agency.disciplineId;
                }

                // A missing or unknown discipline gives -1, and an index past the end of the image
                // list is also discarded. Either way the discipline cell stays empty and the style
                // handler draws no icon.
                int disciplineIconIndex = GetDisciplineIndexFromID(disciplineID);
                
                string disciplineImageDataString = string.Empty;
                if(disciplineIconIndex >= 0 && disciplineIconIndex < disciplineImages.Images.Count ) {
                    disciplineImageDataString = disciplineIconIndex.ToString();
                }
                // determine the user ID;
                string userID = string.Empty;
                UserData internalUserData;
                // Compares exact types. Each known profile type is wrapped in a UserData with the
                // given agency ID, and a UserData is used as is; any other type, subclasses
                // included, throws.
                if(userData.GetType() == typeof(UserSearchProfile)) {
                    internalUserData = new UserData(userData as UserSearchProfile, agencyID);
                } else if(userData.GetType() == typeof(UserContactProfile)) {
                    internalUserData = new UserData(userData as UserContactProfile, agencyID);
                } else if(userData.GetType() == typeof(UserActiveProfile)) {
                    internalUserData = new UserData(userData as UserActiveProfile, agencyID);
                } else if(userData.GetType() == typeof(UserProfile)) {
                    internalUserData = new UserData(userData as UserProfile2, agencyID);
                } else if(userData.GetType() == typeof(UserData)) {
                    internalUserData = userData as UserData;
                } else {
                    myLog.Error("Type passed in as userData to Add/UpdateUser is of unknown type.");
                    throw new ArgumentException("Type passed in as userData to Add/UpdateUser is of unknown type.");
                }
                // The ID is taken from the wrapped data, so every profile kind shares one key
                // space in myDataIndex, myVisibleInsertIndex and myInvisibleUsers.
                userID = internalUserData.UserID;
                // -1 means the user has no data slot yet. Otherwise the value is the user's data
                // index, despite the variable's name.
                int visibleInsertIndex = -1;
                if(myDataIndex.Contains(userID)) {
                    visibleInsertIndex = (int)myDataIndex[userID];
                }

                if(myAllowDuplicateUserIDs) {
                    // In duplicate mode the new entry's data index is the list length before
                    // appending. For example, 5 existing entries give index 5, which becomes the
                    // last field of the row.
                    int newIndex = myUserData.Count;
                    this.myUserData.Add(internalUserData);
                    this.myAgencyData.Add(agency);
                    // Row text is one string of fields joined by AddItemSeparator ('\0' from the
                    // designer), in column order: status as its integer value, name, agency,
                    // location if enabled, discipline icon index or empty, and data index. For
                    // example, status 1, icon 3 and data index 7 give "1", name, agency, "3", "7".
                    System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                    stringBuilder.Append(((int)onlineStatus).ToString());
                    stringBuilder.Append(this.profileList.AddItemSeparator);
                    stringBuilder.Append(name);
                    stringBuilder.Append(this.profileList.AddItemSeparator);
                    stringBuilder.Append(agencyShortName);
                    stringBuilder.Append(this.profileList.AddItemSeparator);
                    if(myIncludeLocation){
                        stringBuilder.Append(locationName);
                        stringBuilder.Append(this.profileList.AddItemSeparator);
                    }
                    stringBuilder.Append(disciplineImageDataString);
                    stringBuilder.Append(this.profileList.AddItemSeparator);
                    stringBuilder.Append(newIndex);
                    this.profileList.AddItem(stringBuilder.ToString());          
                } else {
                    //if user data does not exist
                    if(visibleInsertIndex == -1) {
                        // if we werent allows to add new record then leave
                        if(!addNew) {
                            return;
                        }
                        // create a new data entry 
                        visibleInsertIndex = myUserData.Count;
                        myDataIndex.Add(userID, visibleInsertIndex);
                        myUserData.Add(internalUserData);
                        myAgencyData.Add(agency);

                        // Offline users keep their data but get no row while offline users are
                        // hidden.
                        if(onlineStatus == ContactOnlineStatus.Offline && !myShowOfflineUsers) {
                            myInvisibleUsers.Add(userID, null);
                            return;
                        }
                    } else { // if user data does exist
                        
                        // A known user keeps their data index; only the stored data and agency are
                        // replaced.
                        myUserData[visibleInsertIndex] = internalUserData;
                        myAgencyData[visibleInsertIndex] = agency;
                        
                        // for previously inserted user if the user goes offline then remove them from the list
                        // since this user is really about either adding or updating we dont care if there
                        // is an annoucement or not so we dont worry about checking to see if they are actually in the 
                        // list
                        if(onlineStatus == ContactOnlineStatus.Offline && !myShowOfflineUsers) {
                            RemoveUserVisually(userID);
                            if(!myInvisibleUsers.Contains(userID)) {
                                myInvisibleUsers.Add(userID, null);
                            }
                            return;
                        }
                        // The user is back in view: they leave the invisible set and fall through
                        // to get a row below.
                        if(myInvisibleUsers.Contains(userID)){
                            myInvisibleUsers.Remove(userID);
                        }
                    }
                    // if not insert them into the list box
                    int setItemDataIndex = GetSetAddItemDataIndex(userID);
                    if(setItemDataIndex != -1) {
                        // update
                        // fill in additional columns
                        int selectedIndex = GetVisibleIndex(userID);
                        string setOnlineStatus = profileList.GetItemText(selectedIndex, ONLINE_STATUS_COLUMN);
                        string setName = profileList.GetItemText(selectedIndex, NAME_COLUMN);
                        string setAgency = profileList.GetItemText(selectedIndex, AGENCY_COLUMN);
                        string setLocation = "";
                        if (myIncludeLocation){
                            setLocation = profileList.GetItemText(selectedIndex, LOCATION_COLUMN);
                        }
                        string setDiscipline = profileList.GetItemText(selectedIndex, DISCIPLINE_COLUMN);
                        string setDataIndex = profileList.GetItemText(selectedIndex, INDEX_COLUMN);

                        string updateOnlineStatus = ((int)onlineStatus).ToString();

                        // Cells are rewritten only when a shown field differs. The index column is
                        // left alone because the user keeps the same data index. The maxima below
                        // can still grow, but an in-place update does not rebalance widths.
                        if(setOnlineStatus != updateOnlineStatus || setName != name || setAgency != agencyShortName || (myIncludeLocation && setLocation != locationName) || setDiscipline != disciplineImageDataString) {
                            profileList.SetAddItemData(setItemDataIndex, ONLINE_STATUS_COLUMN, updateOnlineStatus);
                            profileList.SetAddItemData(setItemDataIndex, NAME_COLUMN, name);
                            profileList.SetAddItemData(setItemDataIndex, AGENCY_COLUMN, agencyShortName);
                            if(myIncludeLocation) {
                                profileList.SetAddItemData(setItemDataIndex, LOCATION_COLUMN, locationName);
                            }
                            profileList.SetAddItemData(setItemDataIndex, DISCIPLINE_COLUMN, disciplineImageDataString);
                        }
                        performedRecalcFieldSpace = false;
                    } else {
                        // insert
                        // fill in additional columns
                        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                        stringBuilder.Append(((int)onlineStatus).ToString());
                        stringBuilder.Append(this.profileList.AddItemSeparator);
                        stringBuilder.Append(name);
                        stringBuilder.Append(this.profileList.AddItemSeparator);
                        stringBuilder.Append(agencyShortName);
                        stringBuilder.Append(this.profileList.AddItemSeparator);
                        if(myIncludeLocation){
                            stringBuilder.Append(locationName);
                            stringBuilder.Append(this.profileList.AddItemSeparator);
                        }
                        stringBuilder.Append(disciplineImageDataString);
                        stringBuilder.Append(this.profileList.AddItemSeparator);
                        // Unique mode writes the user's existing data index. That index can be
                        // larger than the row count when hidden users hold data slots.
                        stringBuilder.Append(visibleInsertIndex);
                        
                        profileList.AddItem(stringBuilder.ToString());          
                        performedRecalcFieldSpace = true;
                        // The new row's insertion position equals the number of rows before it;
                        // for example, the fourth visible user gets 3.
                        var insertItemDataIndex = myVisibleInsertIndex.Count;
                        myVisibleInsertIndex.Add(userID, insertItemDataIndex);
                    }
                }
                // Reasserted on every add so the presence width stays fixed and both icon columns
                // keep requesting FetchCellStyle callbacks.
                profileList.Splits[0].DisplayColumns[ONLINE_STATUS_COLUMN].Width = PRESENCE_COLUMN_WIDTH;
                profileList.Splits[0].DisplayColumns[ONLINE_STATUS_COLUMN].FetchStyle = true;
                profileList.Splits[0].DisplayColumns[DISCIPLINE_COLUMN].FetchStyle = true;
                // compute string length
                
                Font font = profileList.Splits[0].DisplayColumns[NAME_COLUMN].Style.Font;
                // Measures the rendered text with the column's font, wrapped at the control width,
                // plus 2 px of padding. Here the maxima only grow; shrinking after a removal is
                // left to rebuildMaxColumnLengths.
                SizeF measuredWidth = myFontGraphics.MeasureString(name, font, this.Width, System.Drawing.StringFormat.GenericDefault);
                int renderedNameWidth = (int)measuredWidth.Width + APPEARENT_CELL_PADDING;
                if(renderedNameWidth > myLongestName) {
                    myLongestName = renderedNameWidth;
                }

                font = profileList.Splits[0].DisplayColumns[AGENCY_COLUMN].Style.Font;
                SizeF measuredAgencyWidth = myFontGraphics.MeasureString(agencyShortName, font, this.Width, System.Drawing.StringFormat.GenericDefault);
                int renderedAgencyWidth = (int)measuredAgencyWidth.Width + APPEARENT_CELL_PADDING;
                if(renderedAgencyWidth > myLongestAgency) {
                    myLongestAgency = renderedAgencyWidth;
                }

                // Location is measured only in the location layout, matching the columns that
                // recalcFieldSpace sizes.
                if(myIncludeLocation){
                    font = profileList.Splits[0].DisplayColumns[LOCATION_COLUMN].Style.Font;
                    SizeF measuredLocationWidth = myFontGraphics.MeasureString(locationName, font, this.Width, System.Drawing.StringFormat.GenericDefault);
                    int renderedLocationWidth = (int)measuredLocationWidth.Width + APPEARENT_CELL_PADDING;
                    if(renderedLocationWidth > myLongestLocation) {
                        myLongestLocation = renderedLocationWidth;
                    }
                }
            }
            if(performedRecalcFieldSpace) {
                recalcFieldSpace();
            }
        }

        /// <summary>
        /// Raises DisplayUpdated on the current thread when there are subscribers.
        /// </summary>
        private void NotifyDisplayUpdated() {
            if(DisplayUpdated != null) {
                DisplayUpdated();
            }
        }

        /// <summary>
        /// Marshals the removal onto the UI thread, then raises DisplayUpdated. Errors, including
        /// the exception thrown in duplicate mode, are logged instead of being passed to the
        /// caller.
        /// </summary>
        public void RemoveUser(string userID) {
            try {
                InvokedRemoveUserDelegate removeDelegate = new InvokedRemoveUserDelegate(this.InvokedRemoveUser);
                this.Invoke(removeDelegate, new object[] {userID});
                NotifyDisplayUpdated();
            }catch(Exception C1ListRemoveUserExecuteEvent_exception) {
                myLog.Error("RemoveUser failed.", C1ListRemoveUserExecuteEvent_exception);
            }
        }

        /// <summary>
        /// Removes the row before the data. RemoveUserData shifts the data slots above the removed
        /// one down, so a row left behind would end up pointing at whichever user moved into the
        /// freed slot. Unknown IDs are ignored.
        /// </summary>
        void InvokedRemoveUser(string userID) {
            lock(SyncRoot){
                if(myAllowDuplicateUserIDs) {
                    throw new Exception("Cannot user remove on UserListingControl with duplicates allowed.");
                } else {
                    if(myDataIndex.Contains(userID)) {
                        RemoveUserVisually(userID);
                        RemoveUserData(userID);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the status shown in the user's row, parsed back from the status cell. A user
        /// without a row, including a hidden offline user, and any parse failure both give Unknown.
        /// </summary>
        public ContactOnlineStatus GetVisibleUserStatus(string userID) {
            lock(SyncRoot){
                try {
                    int dataIndex = -1;
                    if(myDataIndex.Contains(userID)) {
                        dataIndex = (int)myDataIndex[userID];
                    }
                    int visibleIndex = GetVisibleIndex(userID);
                    if(visibleIndex != -1) {
                        string status = this.profileList.GetItemText(visibleIndex, ONLINE_STATUS_COLUMN);
                        ContactOnlineStatus onlineStatus = (ContactOnlineStatus)Int32.Parse(status);
                        return onlineStatus;
                    }
                }catch(Exception e) {
                    myLog.Error(e.Message, e);
                }
                return ContactOnlineStatus.Unknown;
            }
        }

        /// <summary>
        /// Finds the user's current sorted row by scanning the first N rows, where N is the visible
        /// row count, for one whose index column equals the user's data index; returns -1 if the
        /// user has no row. Relies on a myDataIndex entry, which unique mode creates before any
        /// row.
        /// </summary>
        private int GetVisibleIndex(string userID) {
            if(myVisibleInsertIndex.Contains(userID)) {
                int dataIndex = (int)myDataIndex[userID];
                for(int i = 0; i < myVisibleInsertIndex.Count; i++) {
                    string searchDataIndexString = profileList.GetItemText(i, INDEX_COLUMN);
                    int searchDataIndex = Int32.Parse(searchDataIndexString);
                    if(searchDataIndex == dataIndex) {
                        UserData userData = myUserData[searchDataIndex] as UserData;
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the insertion position SetAddItemData needs, or -1 when the user has no row;
        /// this is not the sorted row shown on screen.
        /// </summary>
        private int GetSetAddItemDataIndex(string userID) {
            if(myVisibleInsertIndex.Contains(userID)) {
                return (int)myVisibleInsertIndex[userID];
            }
            return -1;
        }

        /// <summary>
        /// Removes the user's row and compacts the insertion positions, then re-measures every
        /// remaining row and rebalances widths. C# locks are reentrant, so callers that already
        /// hold SyncRoot can call this. Users without a row are ignored.
        /// </summary>
        private void RemoveUserVisually(string userID) {
            lock(SyncRoot){
                if(myVisibleInsertIndex.Contains(userID)) {
                    int selectedIndex = GetVisibleIndex(userID);
                    profileList.RemoveItem(selectedIndex);
                    
                    // Read while the entry still exists; it is the threshold for renumbering the
                    // remaining positions.
                    int parsedSetItemDataIndex = GetSetAddItemDataIndex(userID);

                    // delete the record of where the removed record was located
                    myVisibleInsertIndex.Remove(userID);

                    // The keys are copied first because the loop below writes into the same table.
                    string[] members = new string[myVisibleInsertIndex.Count];
                    myVisibleInsertIndex.Keys.CopyTo(members, 0);

                    // fixup the indices in the filtered table


                    foreach(string checkUserID in members) {
                        // Positions above the removed one move down by one. For example, with A at
                        // 0, B at 1 and C at 2, removing B leaves C at 1.
                        int relativeInsertIndex = (int)myVisibleInsertIndex[checkUserID];
                        if(relativeInsertIndex > parsedSetItemDataIndex) {
                            myVisibleInsertIndex[checkUserID] = (relativeInsertIndex - 1);
                        }
                    }
                    rebuildMaxColumnLengths();
                    recalcFieldSpace();
                }
            }
        }

        /// <summary>
        /// Removes the user's data slot and closes the gap. Every data index above the removed one
        /// drops by one, both in myDataIndex and in the index column of the rows still shown; for
        /// example, removing slot 2 turns 5 into 4. The user is also dropped from the invisible
        /// set.
        /// </summary>
        private void RemoveUserData(string userID) {
            lock(SyncRoot){
                if(myDataIndex.Contains(userID)) {
                    int dataIndex = (int)myDataIndex[userID];
                    myUserData.RemoveAt(dataIndex);
                    myAgencyData.RemoveAt(dataIndex);
                    myDataIndex.Remove(userID);
                    /*
                     * what do we do about the data index?? we've changed the index of every record thats now member
                     * of the array, which makes the index wrong, so find any index greater then the removed index
                     * and reduce it by one
                     */
                    ArrayList keyList = new ArrayList(myDataIndex.Keys);
                    foreach(string keyName in keyList) {
                        int key_index = (int)myDataIndex[keyName];
                        if(key_index > dataIndex) {
                            myDataIndex[keyName] = key_index - 1;
                        }
                    }
                    // After RemoveAt, slot visibleDataIndex - 1 already holds the user whose row
                    // stores visibleDataIndex. That user's ID gives the row's insertion position,
                    // which is needed to rewrite the row.
                    for(int i = 0; i < myVisibleInsertIndex.Count; i++) {
                        string dataIndexString = profileList.GetItemText(i, INDEX_COLUMN);
                        int visibleDataIndex = Int32.Parse(dataIndexString);
                        if(visibleDataIndex > dataIndex) {
                            UserData userData = myUserData[visibleDataIndex - 1] as UserData;
                            int setAddItemIndex = GetSetAddItemDataIndex(userData.UserID);
                            profileList.SetAddItemData(setAddItemIndex, INDEX_COLUMN, (visibleDataIndex - 1).ToString());
                            
                        }
                    }
                }
                // if this record is invisible remove it from the list of invisible guys ...
                if(myInvisibleUsers.Contains(userID)) {
                    myInvisibleUsers.Remove(userID);
                }
            }
        }

        /// <summary>
        /// Recomputes the three width maxima from scratch over every row in the list, measuring the
        /// same way InvokedUpdateUser does, so the maxima can shrink after a removal.
        /// </summary>
        private void rebuildMaxColumnLengths ()
        {
            myLongestAgency = 0;
            myLongestName = 0;
            myLongestLocation = 0;

            Font nameFont = profileList.Splits[0].DisplayColumns[NAME_COLUMN].Style.Font;
            Font agencyFont = profileList.Splits[0].DisplayColumns[AGENCY_COLUMN].Style.Font;
            Font locationFont = profileList.Splits[0].DisplayColumns[LOCATION_COLUMN].Style.Font;
            lock(SyncRoot){
                for(int i = 0; i < profileList.ListCount; i++) {
                    string nameString = profileList.GetItemText(i, NAME_COLUMN);
                    SizeF measuredWidth = myFontGraphics.MeasureString(nameString, nameFont, this.Width, System.Drawing.StringFormat.GenericDefault);
                    int renderedNameWidth = (int)measuredWidth.Width + APPEARENT_CELL_PADDING;
                    if(renderedNameWidth > myLongestName) {
                        myLongestName = renderedNameWidth;
                    }

                    string agencyString = profileList.GetItemText(i, AGENCY_COLUMN);
                    SizeF measuredAgencyWidth = myFontGraphics.MeasureString(agencyString, agencyFont, this.Width, System.Drawing.StringFormat.GenericDefault);
                    int renderedAgencyWidth = (int)measuredAgencyWidth.Width + APPEARENT_CELL_PADDING;
                    if(renderedAgencyWidth > myLongestAgency) {
                        myLongestAgency = renderedAgencyWidth;
                    }

                    if(myIncludeLocation){
                        string locationString = profileList.GetItemText(i, LOCATION_COLUMN);
                        SizeF measuredLocationWidth = myFontGraphics.MeasureString(locationString, locationFont, this.Width, System.Drawing.StringFormat.GenericDefault);
                        int renderedLocationWidth = (int)measuredLocationWidth.Width + APPEARENT_CELL_PADDING;
                        if(renderedLocationWidth > myLongestLocation) {
                            myLongestLocation = renderedLocationWidth;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Empties the list, every map and both data lists, and zeroes the width maxima. The column
        /// widths themselves stay as they are until the next insert or resize.
        /// </summary>
        public void Clear() {
            lock(SyncRoot){
                this.profileList.ClearItems();
                myDataIndex.Clear();
                myVisibleInsertIndex.Clear();
                myInvisibleUsers.Clear();
                myUserData.Clear();
                myAgencyData.Clear();
                myLongestName = 0;
                myLongestAgency = 0;
                myLongestLocation = 0;
            }
        }

        /// <summary>
        /// In the location layout, titles the location column and shows the discipline column. In
        /// every layout it blanks the discipline caption and hides the index column, which holds
        /// only data indexes.
        /// </summary>
        private void reassertColumnSettings() {
            if(myIncludeLocation){
                this.profileList.Columns[LOCATION_COLUMN].Caption = "Location";
                this.profileList.Splits[0].DisplayColumns[DISCIPLINE_COLUMN].Visible = true;
            }
            this.profileList.Columns[DISCIPLINE_COLUMN].Caption = "";
            // we dont want users to see the index field
            if(this.profileList.Splits[0].DisplayColumns[INDEX_COLUMN] != null) {
                if(this.profileList.Splits[0].DisplayColumns[INDEX_COLUMN].Visible) {
                    this.profileList.Splits[0].DisplayColumns[INDEX_COLUMN].Visible = false;
                }
            }
        }

        /// <summary>
        /// Sizes name, agency and location to their widest text, then shares the control's leftover
        /// width among them. Without location, half goes to name and the rest to agency; with
        /// location, a third each goes to name and location and the rest to agency. A shortfall
        /// comes off agency alone, or is split between agency and location. Errors are logged.
        /// </summary>
        private void recalcFieldSpace() {
            try {
                // we couldnt really figure out a way to get there size         
                
                lock(SyncRoot){
                    int disciplineWidth = 0;
                    if(!SideBarStyle) {
                        disciplineWidth = DISCIPLINE_COLUMN_WIDTH;
                    }
                    profileList.Splits[0].DisplayColumns[NAME_COLUMN].Width = myLongestName;
                    profileList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width = myLongestAgency;
                    if(myIncludeLocation){
                        profileList.Splits[0].DisplayColumns[LOCATION_COLUMN].Width = myLongestLocation;
                    }

                    // get the difference between the actual properties and the
                    // desired sizes of the Name and agency field
                    int availableWidth = this.Width
                    - profileList.Splits[0].DisplayColumns[ONLINE_STATUS_COLUMN].Width
                    - profileList.Splits[0].DisplayColumns[NAME_COLUMN].Width
                    - profileList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width
                    - disciplineWidth
                    - ALLOW_SPACE_FOR_SEPERATORS;       // ok we also need to allow for seperator spaces
                    if(myIncludeLocation){
                        availableWidth -= profileList.Splits[0].DisplayColumns[LOCATION_COLUMN].Width;
                    }
                

                    // if the vertical scroll bar is visiable gimmie some space back...
                    if(Height < myUserData.Count * profileList.ItemHeight + profileList.ColumnCaptionHeight) {
                        availableWidth -= profileList.VScrollBar.Width;
                    }


                    // dont bother starting the interpolation if the available width is 0

                    /* here we need to decide how we adjust the fields if theres left over space
                    * or we need to read back the additional space if a failure to fit means we need to 
                    * layover the oversized field
                    */ 
                    if(!myIncludeLocation){
                        // values in here mean there is a field size issue
                        // total out values from initial dimensions to be used inside the inequalities
                        if(availableWidth > 0) {
                            int adjustNameWidth = availableWidth / 2;
                            int adjustAgencyWidth = availableWidth - adjustNameWidth;
                            if(adjustNameWidth != 0) {
                                profileList.Splits[0].DisplayColumns[NAME_COLUMN].Width += adjustNameWidth;
                            }
                            if(adjustAgencyWidth != 0) {
                                profileList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width += adjustAgencyWidth;
                            }
                        } else if(availableWidth < 0) {
                            // Without location the whole shortfall comes off agency; for example,
                            // -40 makes agency 40 px narrower.
                            int adjustAgencyWidth = availableWidth;
                            if(adjustAgencyWidth != 0) {
                                profileList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width += adjustAgencyWidth;
                            }
                        }
                    }else{
                        if(availableWidth > 0) {
                            // For example, 100 spare pixels give 33 to name, 33 to location and 34
                            // to agency.
                            int adjustNameWidth = availableWidth / 3;
                            int adjustLocationWidth = adjustNameWidth;
                            int adjustAgencyWidth = availableWidth - adjustNameWidth - adjustLocationWidth;
                            if(adjustNameWidth != 0) {
                                profileList.Splits[0].DisplayColumns[NAME_COLUMN].Width += adjustNameWidth;
                            }
                            if(adjustAgencyWidth != 0) {
                                profileList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width += adjustAgencyWidth;
                            }
                            if(adjustLocationWidth != 0) {
                                profileList.Splits[0].DisplayColumns[LOCATION_COLUMN].Width += adjustLocationWidth;
                            }
                        } else if(availableWidth < 0) {
                            // Integer division truncates toward zero, so -41 gives -20 to agency
                            // and -21 to location.
                            int adjustAgencyWidth = availableWidth / 2;
                            int adjustLocationWidth = availableWidth - adjustAgencyWidth;
                            if(adjustAgencyWidth != 0) {
                                profileList.Splits[0].DisplayColumns[AGENCY_COLUMN].Width += adjustAgencyWidth;
                            }
                            if(adjustLocationWidth != 0) {
                                profileList.Splits[0].DisplayColumns[LOCATION_COLUMN].Width += adjustLocationWidth;
                            }
                        }
                    }
                    // this doesnt always get recalced set the size manually here
                    if(profileList.Splits[0].DisplayColumns[DISCIPLINE_COLUMN].Width != disciplineWidth) {
                        profileList.Splits[0].DisplayColumns[DISCIPLINE_COLUMN].Width = disciplineWidth;
                    }
                    // Reapplied after the widths change so the index column stays hidden and the
                    // captions match the current layout.
                    reassertColumnSettings();
                }
            }catch(Exception exe) {
                myLog.Error(exe.Message, exe);
            }

        }

        /// <summary>
        /// Draws column 0 as an icon only. The cell text is the status integer, used as an index
        /// into presenceImages, so "1" shows image 1. Empty text leaves the cell unstyled, and
        /// parse or range errors are logged.
        /// </summary>
        private void presenceListPortion_FetchCellStyle(object sender, C1.Win.C1List.FetchCellStyleEventArgs e) {
            try {
                lock(SyncRoot){
                    if(e.Col==0) {
                        e.CellStyle.ForeGroundPicturePosition = C1.Win.C1List.ForeGroundPicturePositionEnum.PictureOnly;
                        string disciplineDataIndex = profileList.Splits[0].DisplayColumns[e.Col].DataColumn.CellText(e.Row);
                        if(disciplineDataIndex != string.Empty) {
                            int iconIndex = Int32.Parse(disciplineDataIndex);
                            e.CellStyle.ForegroundImage = presenceImages.Images[iconIndex];
                            e.CellStyle.HorizontalAlignment = C1.Win.C1List.AlignHorzEnum.Center;
                            e.CellStyle.VerticalAlignment = C1.Win.C1List.AlignVertEnum.Center;
                        }
                    }
                }           
            }catch(Exception exe) {
                myLog.Error(exe.Message, exe);
            }
        }
        /// <summary>
        /// Outside sidebar style, draws the discipline column as an icon picked by the stored icon
        /// index. Empty text, which comes from an unknown discipline, shows nothing.
        /// </summary>
        private void profileListPortion_FetchCellStyle(object sender, C1.Win.C1List.FetchCellStyleEventArgs e) {
            try {
                lock(SyncRoot){
                    if((!SideBarStyle) && (e.Col==DISCIPLINE_COLUMN)) {
                        e.CellStyle.ForeGroundPicturePosition = C1.Win.C1List.ForeGroundPicturePositionEnum.PictureOnly;
                        string disciplineDataIndex = profileList.Splits[0].DisplayColumns[e.Col].DataColumn.CellText(e.Row);
                        if(disciplineDataIndex != string.Empty) {
                            int iconIndex = Int32.Parse(disciplineDataIndex);
                            e.CellStyle.ForegroundImage = disciplineImages.Images[iconIndex];
                            e.CellStyle.HorizontalAlignment = C1.Win.C1List.AlignHorzEnum.Center;
                            e.CellStyle.VerticalAlignment = C1.Win.C1List.AlignVertEnum.Center;
                        }
                    }
                }
            }catch(Exception exe) {
                myLog.Error(exe.Message, exe);
            }
        }
        /// <summary>
        /// The single lock object used by every method here. It is myUserData's own sync object and
        /// is public, so outside code that locks it is excluded from the same sections.
        /// </summary>
        public object SyncRoot {
            get {
                return myUserData.SyncRoot;
            }
        }
        /// <summary>
        /// Maps a discipline code to a position in disciplineImages, for example "F" to 2 and "TST"
        /// to 8; null and unmatched codes give -1.
        /// </summary>
        protected int GetDisciplineIndexFromID(string disciplineID) {
            int discipline_index = -1;
            if(disciplineID != null) {
                switch(disciplineID) {
                    case "EM":
                        discipline_index = 0;
                        break;              
                    case "A":
                        discipline_index = 1;
                        break;
                    case "F":
                        discipline_index = 2;
                        break;
                    case "P":
                        discipline_index = 3;
                        break;
                    case "T":
                        discipline_index = 4;
                        break;
                    case "M":
                        discipline_index = 5;
                        break;
                    case "TST":
                        discipline_index = 8;
                        break;
                    default:
                        break;
                }
            }
            return discipline_index;
        }
        /// <summary>
        /// Setting this hides or shows the discipline column at once. Its effects on the agency
        /// name form and the discipline width apply only to rows written and layouts computed
        /// afterward. Errors from the list are swallowed.
        /// </summary>
        public bool SideBarStyle {
            get {
                return mySideBarStyleStatus;
            }
            set {
                try {
                    mySideBarStyleStatus = value;
                    if(mySideBarStyleStatus) {
                        profileList.Splits[0].DisplayColumns[DISCIPLINE_COLUMN].Visible = false;
                    } else { 
                        profileList.Splits[0].DisplayColumns[DISCIPLINE_COLUMN].Visible = true;
                    }
                }catch(Exception) {
                }
            }
        }
        /// <summary>
        /// Changing the value at once hides offline rows or restores hidden users.
        /// </summary>
        public bool ShowOfflineUsers {
            get {
                return myShowOfflineUsers;
            }
            set {
                myShowOfflineUsers = value;
                UpdateOfflineUserVisibility();
            }
        }
        /// <summary>
        /// IDs of the users behind the selected rows, in the order the list reports them; rows
        /// without index text are skipped.
        /// </summary>
        public string[] SelectedUserIDs {
            get {
                lock(SyncRoot){
                    ArrayList selectedUserData = new ArrayList();
                    foreach(int selectedIndex in profileList.SelectedIndices) {
                        int dataIndex = GetDataIndexFromSelectedIndex(selectedIndex);
                        if(dataIndex >= 0) {
                            UserData userData = myUserData[dataIndex] as UserData;
                            if(selectedUserData != null) {
                                selectedUserData.Add(userData.UserID);
                            }
                        }
                    }
                    string[] returnValues = new string[selectedUserData.Count];
                    selectedUserData.CopyTo(returnValues);
                    return returnValues;
                }
            }
        }

        /// <summary>
        /// The same walk as SelectedUserIDs, but it returns the UserData objects themselves.
        /// </summary>
        public UserData[] SelectedUserData {
            get {
                lock(SyncRoot){
                    ArrayList selectedUserData = new ArrayList();
                    foreach(int selectedIndex in profileList.SelectedIndices) {
                        int dataIndex = GetDataIndexFromSelectedIndex(selectedIndex);
                        if(dataIndex >= 0) {
                            UserData userData = myUserData[dataIndex] as UserData;
                            if(userData != null) {
                                selectedUserData.Add(userData);
                            }
                        }
                    }
                    UserData[] returnValues = new UserData[selectedUserData.Count];
                    selectedUserData.CopyTo(returnValues);
                    return returnValues;
                }
            }
        }
        
        /// <summary>
        /// Agency IDs as stored in each selected user's UserData, one per selected row, so the same
        /// ID can appear more than once.
        /// </summary>
        public string[] SelectedAgencyIDs {
            get {
                lock(SyncRoot){
                    ArrayList selectedAgencyIDValues = new ArrayList();
                    foreach(int selectedIndex in profileList.SelectedIndices) {
                        int dataIndex = GetDataIndexFromSelectedIndex(selectedIndex);
                        if(dataIndex >= 0) {
                            UserData userData = myUserData[dataIndex] as UserData;
                            if(userData != null) {
                                selectedAgencyIDValues.Add(userData.AgencyID);
                            }
                        }
                    }
                    string[] returnValues = new string[selectedAgencyIDValues.Count];
                    selectedAgencyIDValues.CopyTo(returnValues);
                    return returnValues;
                }
            }
        }

        /// <summary>
        /// Multi-select means extended selection; any selection mode other than Single reads as
        /// true.
        /// </summary>
        public bool MultiSelectMode {
            get {
                return profileList.SelectionMode != C1.Win.C1List.SelectionModeEnum.Single;
            }
            set {
                if(value) {
                    profileList.SelectionMode = C1.Win.C1List.SelectionModeEnum.ExtendedMulti;
                } else {
                    profileList.SelectionMode = C1.Win.C1List.SelectionModeEnum.Single;
                }
            }
        }

        /// <summary>
        /// Switches the discipline and index column positions between the two layouts. Set this
        /// before any user is added: rows built earlier use the other layout, so reads of those
        /// columns would land on the wrong field.
        /// </summary>
        public bool IncludeLocation {
            get {
                return myIncludeLocation;
            }
            set {
                myIncludeLocation = value;
                if(myIncludeLocation){
                    DISCIPLINE_COLUMN = DISCIPLINE_WITH_LOCATION_COLUMN;
                    INDEX_COLUMN = INDEX_WITH_LOCATION_COLUMN;
                } else {
                    DISCIPLINE_COLUMN = DISCIPLINE_WITHOUT_LOCATION_COLUMN;
                    INDEX_COLUMN = INDEX_WITHOUT_LOCATION_COLUMN;
                }
            }
        }
        /// <summary>
        /// Debug logging only: records the new selected value and its type.
        /// </summary>
        private void profileList_SelectedValueChanged(object sender, EventArgs e) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            object selectedValue = this.profileList.SelectedValue;
            sb.Append(selectedValue == null ? "null" : selectedValue.GetType().ToString());
            sb.Append(" value = ");
            sb.Append(selectedValue);
            myLog.Debug(
                "Selected Value Changed " + 
                System.Environment.NewLine + sb.ToString()
            );
        }
        /// <summary>
        /// A press on the caption band or below the last row marks the next Click to be ignored.
        /// For example, with caption 30, item height 30 and 3 rows, a press at Y 30 or less, or
        /// above 120, sets the flag. An empty list skips the check.
        /// </summary>
        private void profileList_MouseDown(object sender, MouseEventArgs e) {
            myLog.Info("Testing " + e.Y.ToString() + " <= " + this.profileList.ColumnCaptionHeight + " || " + e.Y.ToString() + " > " + (this.profileList.ColumnCaptionHeight + this.profileList.ItemHeight*myVisibleInsertIndex.Count));
            if(myVisibleInsertIndex.Count == 0)
                return;
            if(
                e.Y <= this.profileList.ColumnCaptionHeight
                || e.Y > (this.profileList.ColumnCaptionHeight + this.profileList.ItemHeight*myVisibleInsertIndex.Count)
            ) {
                myLog.Info("Set ignore next click");
                myIgnoreNextClick = true;
            }
        }

        /// <summary>
        /// Releasing outside the list clears the flag, so a press that ends elsewhere does not
        /// swallow a later click.
        /// </summary>
        private void profileList_MouseUp(object sender, MouseEventArgs e) {
            if(!this.profileList.ClientRectangle.Contains(e.X, e.Y)) {
                myLog.Info("Resetting ignore next click");
                myIgnoreNextClick = false;
            }
        }

        /// <summary>
        /// Reads the data index stored in a row's hidden column; returns -1 when the cell is empty.
        /// </summary>
        private int GetDataIndexFromSelectedIndex(int selectedIndex) {
            lock(SyncRoot){
                string dataIndexString = this.profileList.GetItemText(selectedIndex, INDEX_COLUMN);
                if(dataIndexString == string.Empty) {
                    return -1;
                }
                int dataIndex = Int32.Parse(dataIndexString);
                return dataIndex;
            }
        }


        /// <summary>
        /// Ignores the click flagged by MouseDown. Otherwise it raises PresenceFieldClicked for the
        /// presence column and ProfileFieldClicked for any other column, passing the data and
        /// agency behind the selected row. Handlers run on the UI thread while SyncRoot is held.
        /// </summary>
        private void profileList_Click(object sender, EventArgs e) {
            myLog.Info("Checking ignore next click - " + myIgnoreNextClick.ToString());
            if(this.myIgnoreNextClick) {
                this.myIgnoreNextClick = false;
                return;
            }

            try {
                //
                // be nice and do not bother looking for the insertIndex or the issues surrounding it when you have
                // viewing dups enabled ...
                //
                if(myAllowDuplicateUserIDs) {
                    // In duplicate mode every data entry has a row, so the data list length bounds
                    // the valid selected rows.
                    if(this.profileList.SelectedIndex < 0 || this.profileList.SelectedIndex >= this.myUserData.Count) {
                        return;
                    }
                    int dataIndex;
                    lock(SyncRoot){
                        dataIndex = GetDataIndexFromSelectedIndex(profileList.SelectedIndex);
                        //
                        // hack check...  found out that in some situations this will go off leading to cause C# to generate 
                        // invalid index exception that we cannot debug ... since  havent figured out the cause yet
                        //
                        if(dataIndex < 0 || dataIndex >= this.myUserData.Count) {
                            return;
                        }

                        if(this.profileList.Col != ONLINE_STATUS_COLUMN) {
                            if(ProfileFieldClicked != null){
                                ProfileFieldClicked(myUserData[dataIndex] as UserData, myAgencyData[dataIndex] as Agency);                                   
                            }
                        } else {
                            if(PresenceFieldClicked != null){
                                PresenceFieldClicked(myUserData[dataIndex] as UserData, myAgencyData[dataIndex] as Agency);
                            }
                        }
                    }
                }else{
                    // In unique mode the visible row count bounds the selected row, since hidden
                    // users have data but no row.
                    if(this.profileList.SelectedIndex < 0 || this.profileList.SelectedIndex >= this.myVisibleInsertIndex.Count) {
                        return;
                    }
                    lock(SyncRoot){
                        int dataIndex = GetDataIndexFromSelectedIndex(profileList.SelectedIndex);
                        if(this.profileList.Col != ONLINE_STATUS_COLUMN) {
                            if(ProfileFieldClicked != null){
                                ProfileFieldClicked(this.myUserData[dataIndex] as UserData, this.myAgencyData[dataIndex] as Agency);                                   
                            }
                        } else {
                            if(PresenceFieldClicked != null){
                                PresenceFieldClicked(this.myUserData[dataIndex] as UserData, this.myAgencyData[dataIndex] as Agency);
                            }
                        }
                    }
                }
            }catch(Exception exe) {
                myLog.Error(exe.Message, exe);
            }
        }

        /// <summary>
        /// When hiding, every shown user whose status cell holds the Offline value loses their row
        /// and joins the invisible set. When showing, every invisible user is re-added through
        /// UpdateExistingUser with status Unknown and their stored name and agency ID, which also
        /// removes them from the set. Invoke from the UI thread runs at once, and the lock is
        /// reentrant.
        /// </summary>
        private void UpdateOfflineUserVisibility() {
            lock(SyncRoot){
                if(!myShowOfflineUsers){
                    // A snapshot of the IDs, because RemoveUserVisually changes the table during
                    // the loop.
                    string[] members = new string[myVisibleInsertIndex.Count];
                    myVisibleInsertIndex.Keys.CopyTo(members, 0);
                    foreach(string userID in members){
                        try {
                            int relativeVisibleIndex = GetVisibleIndex(userID);
                            int presenceValue = Int32.Parse(this.profileList.GetItemText(relativeVisibleIndex, ONLINE_STATUS_COLUMN));
                            if(presenceValue == (int)ContactOnlineStatus.Offline){
                                RemoveUserVisually(userID);
                                myInvisibleUsers.Add(userID, null);
                            }
                        }catch (FormatException by_bye_you_suck) {
                            myLog.Error(by_bye_you_suck.Message, by_bye_you_suck);
                        }
                    }
                }else{
                    // A snapshot, because re-adding a user removes their ID from the invisible
                    // set.
                    string[] members = new string[myInvisibleUsers.Count];
                    myInvisibleUsers.Keys.CopyTo(members, 0);
                    foreach(string userID in members){
                        int dataIndex = (int)myDataIndex[userID];
                        UserData userData = myUserData[dataIndex] as UserData;
                        UpdateExistingUser(ContactOnlineStatus.Unknown, userData.Name, userData.AgencyID, userData);
                    }
                }
            }
        }

        /// <summary>
        /// A resize reapplies the shared list look and rebalances the widths to the new size.
        /// </summary>
        private void UserListing_Resize(object sender, System.EventArgs e) {
            org.fentetix.client.gui.Utils.SetC1ListLook(profileList, true, profileList.SelectionMode, C1.Win.C1List.ScrollBarStyleEnum.Desktop);
            recalcFieldSpace();
        }

        /// <summary>
        /// Off by default. When on, MouseMove shows the full text of cells too narrow to display
        /// it.
        /// </summary>
        public bool EnableToolTip {
            get { return myEnableToolTip; }
            set { myEnableToolTip = value; }
        }
 
        /// <summary>
        /// The cell under the pointer on the previous move, so the tooltip is reset when the
        /// pointer enters another cell even if the text is the same.
        /// </summary>
        private int myLastMouseRow = -1;
        private int myLastMouseCol = -1;

        /// <summary>
        /// The tooltip text is the cell's text only when it measures wider than its column or than
        /// the list's width minus the scroll bar; otherwise it is empty, which clears the tip.
        /// SetToolTip is called only when the text or the cell changes.
        /// </summary>
        private void profileList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            if(myEnableToolTip) {
                try {
                    C1.Win.C1List.C1List listBox = (C1.Win.C1List.C1List)sender;
                    string toolTipText = string.Empty;
                    int row, col;
                    if(listBox.CellContaining(e.X, e.Y, out row, out col)) {
                        string cellValue = listBox.GetItemText(row, col);
                        Font font = listBox.Font;
                        Size size = System.Windows.Forms.TextRenderer.MeasureText(cellValue, font);
                        int actualWidth = listBox.Width - listBox.VScrollBar.Width;
                        int displayWidth = listBox.Splits[0].DisplayColumns[col].Width;
                        if(size.Width > displayWidth || size.Width > actualWidth) {
                            toolTipText = cellValue;
                        }
                    }
                    if(toolTipText != myToolTip.GetToolTip(listBox) || myLastMouseRow != row || myLastMouseCol != col) {
                        myToolTip.SetToolTip(listBox, toolTipText);
                    }
                    myLastMouseRow = row;
                    myLastMouseCol = col;
                }catch(Exception exe) {
                    myLog.Warn("Exception on mouse move over C1List.", exe);
                }
            }
        }

        /// <summary>
        /// Reapplies the shared list look whenever visibility changes.
        /// </summary>
        private void UserListingControl_VisibleChanged( object sender, System.EventArgs e ) {
            org.fentetix.client.gui.Utils.SetC1ListLook( profileList, true, profileList.SelectionMode, C1.Win.C1List.ScrollBarStyleEnum.Desktop );
        }

        /// <summary>
        /// Counts rows only, so hidden offline users are excluded.
        /// </summary>
        public int Count {
            get {
                return this.profileList.ListCount;
            }
        }

        /// <summary>
        /// Raised by click handling with the user and agency behind the row; the agency can be
        /// null.
        /// </summary>
        public event PresenceFieldClickedEventHandler PresenceFieldClicked;
        public event ProfileFieldClickedEventHandler ProfileFieldClicked;
        public event ProfileFieldDoubleClickedEventHandler ProfileFieldDoubleClicked;
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Raised after each call through UpdateUser or RemoveUser, and once per non-empty AddUsers
        /// batch.
        /// </summary>
        public event MethodInvoker DisplayUpdated;

    }

}

/*
 * The messaging work pane's setup and teardown. The constructor builds the designer controls and
 * hides the invite tab. It then subscribes the load handler and the selection and double-click
 * handlers of both room listing controls, and finally creates the empty-name tooltip. The private
 * fields hold invite state, user search results, room work items and flags for the private and
 * public room requests. Dispose releases the designer component container, then defers to the base
 * form.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1Command;
using System.Threading;
using org.fentetix.client.gui;
using org.fentetix.client.common;
using org.fentetix.client.ws;
using ChatRoomAPI = org.fentetix.client.ws.ChatRoomAPI;
using SearchAPI = org.fentetix.client.ws.SearchAPI;

#endregion

namespace org.fentetix.client.messaging {
    public partial class frmMessaging : frmWorkPane {
        #region Constants
        private const String MY_CONTACTS            = "My Contacts";
        /// <summary>
        /// This is readonly rather than const because Color is a struct, and C# allows const only
        /// for compile-time constant types.
        /// </summary>
        readonly Color TAB_HIGHLIGHT_COLOR = Color.Orange;
        #endregion Constants

        #region Designer Controls
        private C1DockingTabPage c1dtpMessaging;
        private C1DockingTabPage c1DockingTabPage6;
        private System.ComponentModel.IContainer components;
        internal C1DockingTab c1DockingTabMessagePanes;
        private GraphicalButton mybtnRefreshRooms;
        private GraphicalButton mybtnJoinRoom;
        private C1DockingTabPage c1dtpPInviteTab;
        private C1DockingTab c1DockingTabMessaging;
        private CustomToolTip myMsgToolTip;
        private Label lblRoomsMsg;
        private Label lblInviteRoom;
        private Label label3;
        private Label label2;
        private ComboBox cboFilterInvites;
        private C1DockingTabPage c1dtpRoomList;
        private C1DockingTabPage c1dtpRooms;
        private C1DockingTab c1DockingTabRooms;
        private System.Windows.Forms.Timer myRoomRefreshTimer;
        private Label label7;
        private ListBox lstAddGroupsList;
        private ListBox lstGroupsList;
        private Label label6;
        private GraphicalButton cmdGroupsAdd;
        private GraphicalButton mybtnGroupsRemove;
        private GraphicalButton mybtnUsersRemove;
        private GraphicalButton cmdUsersAdd;
        private Label label5;
        private Label label4;
        private ListBox lstAddUsersList;
        private ListBox lstUsersList;
        private Label label8;
        private Label label9;
        private GraphicalButton cmdGlobalGroupsAdd;
        private GraphicalButton cmdGlobalGroupsRemove;
        private ListBox lstGlobalGroupsList;
        private ListBox lstAddGlobalGroupsList;
        private C1DockingTab c1DockingTabInvitees;
        private C1DockingTabPage c1dtpInviteUsers;
        private C1DockingTabPage c1dtpInviteAgencyGroups;
        private C1DockingTabPage c1dtpInviteGlobalGroups;
        private GraphicalButton cmdInviteSelectedUsers;
        private GraphicalButton cmdInviteSelectedAgencyGroups;
        private GraphicalButton cmdInviteSelectedGlobalGroups;
        private Label lblInviteAgGroupsMsg;
        private Label lblInviteGlGroupsMsg;
        private Label lblInviteUsersMsg;
        private Panel pnlRoomList;
        private Panel otherAgenPnlRoomList;
        private Panel pnlRoomInvite;
        private Label lblNoSesssions;
        private ImageList myRoomImages;
        private RoomListingControl myrlcGeneralList;
        private C1.Win.C1List.C1Combo c1cboFilterInvites;
        private GraphicalButton cmdGoToDockedChat;
        private GraphicalButton graphicalButton1;
        private GraphicalButton graphicalButton2;
        private RoomListingControl myrlcOtherAgenGeneralList;
        private C1DockingTabPage c1dtpOtherAgenRoomList;
        private Label label10;
        private GraphicalButton mybtnRefreshOtherAgenRooms;
        private GraphicalButton mybtnJoinOtherAgenRoom;
        private GroupBox groupBox1;
        private Panel pnlCreateNewRoom;
        private GraphicalButton mybtnCreateRoom;
        private RadioButton myrdoPrivate;
        private RadioButton myrdoPublic;
        private Label label1;
        private TextBox mytxtNewRoomName;
        private GroupBox groupBox2;
        private GraphicalButton mybtnInvite;
        private GraphicalButton mybtnDeleteRoom;
        private Label lblOtherAgenRoomsMsg;
        private ToolTip myEmptyNameToolTip;
        #endregion

        #region Private Storage
        bool myAddingMessageControl = false;
        #endregion

        #region Private data
        /// <summary>
        /// Starts null, so no inviting room exists when the form is constructed.
        /// </summary>
        private ChatRoomAPI.ChatRoom myInvitingRoom = null;
        /// <summary>
        /// This and the next two tables are allocated at field initialization, so they are non-null
        /// from construction onward, one each for users, agency groups and global groups.
        /// </summary>
        System.Collections.Hashtable myOriginalInvitedUsers = new System.Collections.Hashtable();
        System.Collections.Hashtable myOriginalInvitedAgGroups = new System.Collections.Hashtable();
        System.Collections.Hashtable myOriginalInvitedGlGroups = new System.Collections.Hashtable();
        private SearchAPI.UserSearchProfile[] myUsers = null;
        /// <summary>
        /// An empty array rather than null, so enumerating it before any assignment yields zero
        /// items instead of throwing.
        /// </summary>
        private org.fentetix.cmcf.dwm.WorkItem[] myRoomWorkItems = new org.fentetix.cmcf.dwm.WorkItem[0];
        /// <summary>
        /// Both flags start true, so before any request is made, both private and public room
        /// requests count as returned.
        /// </summary>
        private bool myGetPrivateRoomsReturned = true;
        private bool myGetPublicRoomsReturned = true;
        
        /// <summary>
        /// Stays null until something assigns a table.
        /// </summary>
        private Hashtable myPreUpdateRoomList = null;
        #endregion

        #region Constructor
        /// <summary>
        /// The four flags pass straight through to frmWorkPane, together with a fixed fifth
        /// argument of true.
        /// </summary>
        public frmMessaging(bool doZOrder, bool showInTaskBar, bool isDocked, bool isModalDialog)
            : base(doZOrder, showInTaskBar, isDocked, isModalDialog, true) {
            // This must run first, because every following line dereferences controls that
            // InitializeComponent creates; reordering would throw a NullReferenceException.
            InitializeComponent();

            // The invite tab page starts hidden.
            c1dtpPInviteTab.TabVisible = false;

            this.Load += new EventHandler(frmMessaging_Load);
            myrlcGeneralList.SelectionChanged += new EventHandler(myrlcGeneralList_SelectionChanged);
            // Double-click is attached through the control's AddDoubleClickEvent method rather
            // than a plain event subscription like SelectionChanged above.
            myrlcGeneralList.AddDoubleClickEvent(new EventHandler(myrlcGeneralList_DoubleClick));

            myrlcOtherAgenGeneralList.SelectionChanged += new EventHandler(myrlcOtherAgenGeneralList_SelectionChanged);
            myrlcOtherAgenGeneralList.AddDoubleClickEvent(new EventHandler(myrlcOtherAgenGeneralList_DoubleClick));

            // This runs after InitializeComponent, so the new tooltip replaces whatever the field
            // held after designer setup.
            this.setEmptyNameToolTip();
        }

        protected void setEmptyNameToolTip() {
            // Assigning a CustomToolTip to a field typed ToolTip compiles only because
            // CustomToolTip derives from ToolTip.
            this.myEmptyNameToolTip = new CustomToolTip();
            // Times are in milliseconds: the tip stays visible for 2 seconds and appears after a
            // 0.5 second hover.
            this.myEmptyNameToolTip.AutoPopDelay = 2000;
            this.myEmptyNameToolTip.InitialDelay = 500;

            // Force Tooltip to show, regardless of whether or not the containing control is focused
            this.myEmptyNameToolTip.ShowAlways = true;

            // Control the Fading of the ToolTip
            this.myEmptyNameToolTip.UseFading = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing) {
            // disposing is true only on an explicit Dispose call, so the managed component
            // container is released only then and not from a finalizer.
            if( disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            // The base call runs on both paths, so the base form frees its own resources whether
            // or not disposing is true.
            base.Dispose( disposing );
        }
        #endregion
    }
}

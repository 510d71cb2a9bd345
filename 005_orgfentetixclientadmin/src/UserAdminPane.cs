/*
 * Runs the user administration pane of an admin screen, a partial class built on AdminPane whose
 * controls are spread over several docking tab pages (search, reset password, profile, contact
 * info, affiliation with roles, skills and groups, and confirmation pages). On load it sets the
 * display status from the current admin task, hides the helper tabs and styles the combos. It then
 * fills ranks, agencies, locations and carriers, limits the date of birth, and only after that
 * opens the screen for the current task. Switching tabs resets sub-task state, cancels pending
 * edits and hides the tabs that depend on the one left. A chosen user is fetched through a queued
 * work item whose completion handler stores the user and fills the contact and affiliation views.
 * A temporary password is spelled out character by character with phonetic words.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Input;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.ws.UserAdminAPI;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.common.workItems;
using org.fentetix.client.ws.UserServices;
using org.fentetix.client.ws.SearchAPI;
using Agency = org.fentetix.client.ws.SearchAPI.Agency;
using log4net;

namespace org.fentetix.client.admin
{
	public partial class UserAdminPane : AdminPane
	{
        // Globals
		private System.Windows.Forms.ErrorProvider dobErrorProvider;
		/// <summary>
		/// Error providers for individual input fields; InitializeErrorProviders is the first step
		/// of the Load handler, so it runs before any screen is opened.
		/// </summary>
		private System.Windows.Forms.ErrorProvider lastNameErrorProvider;
		private System.Windows.Forms.ErrorProvider firstNameErrorProvider;
		private System.Windows.Forms.ErrorProvider addAffilErrorProvider;
		private System.Windows.Forms.ErrorProvider currAffilErrorProvider;
        private System.Windows.Forms.ErrorProvider defLocationErrorProvider;
        private System.Windows.Forms.ErrorProvider emailErrorProvider;
        /// <summary>
        /// Holds the last user returned by the get-user work item; it stays null until that item
        /// completes, and it is also null if the result is not a user.
        /// </summary>
        private user mySelectedUserData = null;
        private UserAdminProfile myUserProfile;
        private CompletionStatus myAddAffiliationComplete = CompletionStatus.NotFinished;
        private CompletionStatus myAddRolesComplete = CompletionStatus.NotFinished;
        private CompletionStatus myAddSkillsComplete = CompletionStatus.NotFinished;
        private CompletionStatus myAddGroupsComplete = CompletionStatus.NotFinished;
        private C1.Win.C1Command.C1DockingTabPage c1dtpPasswordReset;
        private System.Windows.Forms.Panel pnlPasswordReset;
        private System.Windows.Forms.Label label59;
        private C1.Win.C1List.C1Combo c1cboResetPwdAgency;
        private System.Windows.Forms.Label label39;
        private org.fentetix.client.admin.UserAdminListingControl ctrResetPwdUserListing;
        private System.Windows.Forms.Label lblResetPwdInfo;
        private C1.Win.C1Command.C1DockingTabPage c1dtpUserSearch;
        private System.Windows.Forms.Panel pnlUserAdministration;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.GroupBox grpFindUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSearchUserID;
        private GraphicalButton cmdUserSearchClear;
        private System.Windows.Forms.Label label3;
        private GraphicalButton cmdUserSearch;
        private System.Windows.Forms.Label label2;
        private C1.Win.C1List.C1Combo c1cboSearchRole;
        private System.Windows.Forms.TextBox txtSearchFirstName;
        private C1.Win.C1List.C1Combo c1cboSearchAgency;
        private System.Windows.Forms.TextBox txtSearchLastName;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label lblUserSearchInfo;
        private org.fentetix.client.admin.UserAdminListingControl ctrUserAdminListing;
        private C1.Win.C1Command.C1DockingTabPage c1dtpUser;
        private System.Windows.Forms.Panel pnlModifyUser;
        private System.Windows.Forms.Label lblUserProfileInfo;
        private C1.Win.C1Command.C1DockingTabPage c1dtpConfirmUser;
        private System.Windows.Forms.Panel pnlConfirmUser;
        private System.Windows.Forms.Label lblConfirmUserUserID;
        private System.Windows.Forms.Label lblConfirmUserName;
        private System.Windows.Forms.Label lblConfirmUserStatus;
        private System.Windows.Forms.Label lblConfirmUserContactNo;
        private System.Windows.Forms.Label lblConfirmUserUniqueID;
        private System.Windows.Forms.Label lblConfirmUserDOB;
        private System.Windows.Forms.TextBox txtPwdResetText;
        private System.Windows.Forms.Label lblPwdWarning;
        private System.Windows.Forms.Label lblResetPwd;
        private System.Windows.Forms.Label lblConfirmUserError;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label34;
        private C1.Win.C1Command.C1DockingTabPage c1dtpAffiliation;
        private System.Windows.Forms.Panel pnlModifyAffiliation;
        private C1.Win.C1Command.C1DockingTab c1DockTabAffiliation;
        private C1.Win.C1Command.C1DockingTabPage c1dtpRoles;
        private System.Windows.Forms.Panel pnlRoles;
        private System.Windows.Forms.ListBox lstRolesList;
        private GraphicalButton cmdRolesRemove;
        private System.Windows.Forms.ListBox lstSelRolesList;
        private System.Windows.Forms.Label label12;
        private GraphicalButton cmdRolesAdd;
        private C1.Win.C1Command.C1DockingTabPage c1dtpSkills;
        private System.Windows.Forms.Panel pnlSkills;
        private System.Windows.Forms.ListBox lstSelSkillsList;
        private System.Windows.Forms.ListBox lstSkillsList;
        private System.Windows.Forms.Label label14;
        private GraphicalButton cmdSkillsRemove;
        private GraphicalButton cmdSkillsAdd;
        private System.Windows.Forms.Label label15;
        private C1.Win.C1Command.C1DockingTabPage c1dtpGroups;
        private System.Windows.Forms.Panel pnlGroups;
        private System.Windows.Forms.ListBox lstSelGroupsList;
        private System.Windows.Forms.ListBox lstGroupsList;
        private System.Windows.Forms.Label label17;
        private GraphicalButton cmdGroupsRemove;
        private GraphicalButton cmdGroupsAdd;
        private System.Windows.Forms.Label label19;
        private C1.Win.C1Command.C1DockingTabPage c1dtpInfo;
        private System.Windows.Forms.Panel pnlInfo;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtAdminMemo;
        private System.Windows.Forms.Label lblModifAffilUserId;
        private System.Windows.Forms.Label lblModifyAffiliationInfo;
        private System.Windows.Forms.Label lblModifyAffilUserName;
        private System.Windows.Forms.Label lblModifAffilAgency;
        private System.Windows.Forms.Label lblModifyAffilUserIdLbl;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private C1.Win.C1Command.C1DockingTabPage c1dtpConfirmAffiliation;
        private System.Windows.Forms.Panel pnlConfirmAffiliation;
        private System.Windows.Forms.Label lblConfirmAffAgNo;
        private System.Windows.Forms.Label lblConfirmAffDefLoc;
        private System.Windows.Forms.Label lblConfirmAffSkills;
        private System.Windows.Forms.Label lblConfirmAffRoles;
        private System.Windows.Forms.Label lblConfirmAffAgency;
        private System.Windows.Forms.Label lblConfirmAffUserID;
        private System.Windows.Forms.Label lblConfirmAffName;
        private GraphicalButton cmdConfirmAffilPrint;
        private GraphicalButton cmdConfirmAffSubmit;
        private GraphicalButton cmdConfirmAffSimilarUser;
        private GraphicalButton cmdConfirmAffCancel;
        private System.Windows.Forms.TextBox txtConfirmAffMemo;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label lblConfirmAffError;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTempPwd;
        /// <summary>
        /// Internal rather than private so it can be reached from elsewhere in the assembly; its
        /// SelectedIndexChanged handler holds the tab-to-tab state rules, and AnchorAdminPaneCtr
        /// stretches it with the pane.
        /// </summary>
        internal C1.Win.C1Command.C1DockingTab c1DockTabUserAdmin;

        // Globals
        private bool myTabReadOnlyFlag = false;
        private GraphicalButton cmdConfirmUserPrint;
        private GraphicalButton cmdConfirmUserCancel;
        private GraphicalButton cmdConfirmUserEdit;
        private GraphicalButton cmdConfirmUserSubmit;
        private GraphicalButton cmdSaveModifyAffiliation;
        private GraphicalButton cmdCancelAffiliation;
        private GraphicalButton cmdRefreshResetPwd;
        private GraphicalButton cmdCancelResetPassword;
        private GraphicalButton cmdResetPassword;
        private GraphicalButton cmdUserProfile;
        private GraphicalButton cmdCancelUserProfile;
        private GraphicalButton cmdResetPwdUser;
        private GraphicalButton cmdDeactivateUser;
        private GraphicalButton cmdSaveModifyUser;
        private CheckBox chkIncludeInactive;
        private C1.Win.C1Command.C1DockingTabPage c1dtpMain;
        private System.Windows.Forms.TextBox txtMyUniqueID;
        private System.Windows.Forms.Label label10;
        private C1.Win.C1Input.C1DateEdit dtMyUserDob;
        private System.Windows.Forms.Label lblDob;
        private System.Windows.Forms.TextBox txtMySuffix;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtMyMidName;
        private System.Windows.Forms.TextBox txtMyLastName;
        private System.Windows.Forms.TextBox txtMyFirstName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private C1.Win.C1List.C1Combo cboMyAgency;
        private System.Windows.Forms.Label label5;
        private C1.Win.C1List.C1Combo cboMyDefaultLocation;
        private System.Windows.Forms.Label lblUserDefaultLocationLbl;
        private C1.Win.C1Command.C1DockingTabPage c1dtpContactInfo;
        private System.Windows.Forms.Panel pnlContactInfo;
        private C1.Win.C1Input.C1TextBox txtMyPhoneWork;
        private C1.Win.C1Input.C1TextBox txtMyPhoneOtherExt;
        private C1.Win.C1Input.C1TextBox txtMyPhone247Ext;
        private C1.Win.C1Input.C1TextBox txtMyPhoneWorkExt;
        private C1.Win.C1Input.C1TextBox txtMyPhoneIDEN;
        private C1.Win.C1Input.C1TextBox txtMyPhoneOther;
        private C1.Win.C1Input.C1TextBox txtMyPhone247;
        private C1.Win.C1Input.C1TextBox txtMyPhoneMobile;
        private System.Windows.Forms.Label label42;
        private C1.Win.C1List.C1Combo cboMyPhoneCarrierOther;
        private C1.Win.C1List.C1Combo cboMyPhoneCarrier247;
        private C1.Win.C1List.C1Combo cboMyPhoneCarrierMobile;
        private C1.Win.C1List.C1Combo cboMyPhoneCarrierWork;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox chkMyOtherText;
        private System.Windows.Forms.CheckBox chkMy247Text;
        private System.Windows.Forms.CheckBox chkMyMobText;
        private System.Windows.Forms.CheckBox chkMyWorkText;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Panel panelPrimaryPhoneSelector;
        private System.Windows.Forms.RadioButton optMyPrimOther;
        private System.Windows.Forms.RadioButton optMyPrim247;
        private System.Windows.Forms.RadioButton optMyPrimMob;
        private System.Windows.Forms.RadioButton optMyPrimWork;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox txtMyEmail;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label20;
        private C1.Win.C1List.C1Combo cboMyUserRank;
        private System.Windows.Forms.TextBox txtMyUserNotes;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label lblLoadingContactInfo;
        private System.Windows.Forms.Label lblLoadingSelectedRoles;
        private System.Windows.Forms.Label lblLoadingAvailableRoles;
        private System.Windows.Forms.Label lblLoadingAvailableSkills;
        private System.Windows.Forms.Label lblLoadingSelectedSkills;
        private System.Windows.Forms.Label lblMyUserID;
        private System.Windows.Forms.Label lblModifyUserUserIdLbl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel5;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the controls; lists, display status and the opening screen are all set up
        /// later in UserAdminPane_Load.
        /// </summary>
        public UserAdminPane()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes each tab's content panel to the shared Utils.AnchorPanel helper; a panel added to
        /// a new tab gets the same treatment only if it is added to this list.
        /// </summary>
        protected internal override void AnchorPanels()
        {
            Utils.AnchorPanel(pnlConfirmAffiliation);
            Utils.AnchorPanel(pnlConfirmUser);
            Utils.AnchorPanel(pnlInfo);
            Utils.AnchorPanel(pnlModifyAffiliation);
            Utils.AnchorPanel(pnlModifyUser);
            Utils.AnchorPanel(pnlPasswordReset);
            Utils.AnchorPanel(pnlRoles);
            Utils.AnchorPanel(pnlUserAdministration);
            Utils.AnchorPanel(pnlGroups);
            Utils.AnchorPanel(pnlSkills);
        }

        /// <summary>
        /// Anchoring to all four edges makes both the docking tab and the pane itself grow and
        /// shrink with their parent when it is resized.
        /// </summary>
        protected internal override void AnchorAdminPaneCtr()
        {
            this.c1DockTabUserAdmin.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

		/// <summary>
		/// Order matters here: the display status is set from the task first, every combo and list
		/// is filled before OpenCurrentTask shows the first screen, and the profile controls are
		/// locked or unlocked before that screen appears.
		/// </summary>
		private void UserAdminPane_Load(object sender, EventArgs e)
		{
			InitializeErrorProviders();

            // Reads myCurrentAdminTask, so the task has to be assigned before the pane loads or
            // the pane falls into the read-only branch for NoTask.
            SetDisplayTaskBytAdminTask();

            // Since these tabs are being used to contain submit / cancel type functions...
            // they are vestigial; the tabs are only here for placement of their contents.
            // Therefore, their visibility is turned off.
            this.c1dtpPasswordReset.TabVisible = false;
            this.c1dtpUserSearch.TabVisible = false;
            this.c1dtpUser.TabVisible = false;
            this.c1dtpConfirmUser.TabVisible = false;
            this.c1dtpAffiliation.TabVisible = false;
            this.c1dtpConfirmAffiliation.TabVisible = false;

            // Styles the agency, role and location combos now; the four phone carrier combos are
            // styled further down, after OpenCurrentTask.
            Utils.SetC1CboLook(this.c1cboResetPwdAgency);
            Utils.SetC1CboLook(this.cboMyAgency);
            Utils.SetC1CboLook(this.c1cboSearchAgency);
            Utils.SetC1CboLook(this.c1cboSearchRole);
            Utils.SetC1CboLook(this.cboMyDefaultLocation);

			// Starts on the first page; the tab pages below it are still hidden until a task or a
			// tab change shows them.
			this.c1DockTabUserAdmin.SelectedIndex = 0;

            PopulateRanks();

            PopulateAgencyCombos();

            PopulateLocationsCombos();

            GetCarriers();

            // The two true flags make both ends inclusive, so any date from 1 January 1500 up to
            // and including today passes post-validation. DateTime.Today is read once here, so the
            // upper bound is the date the pane loaded.
            this.dtMyUserDob.PostValidation.Intervals.Add(new ValueInterval(new DateTime(1500,1,1), DateTime.Today, true, true));
            // Gives the date editor the same font as the agency combo so the profile fields look
            // alike.
            this.dtMyUserDob.Font = this.cboMyAgency.Font;

            // Control user profile fields - allowed to edit all user profile
            // fields, or none.
            HandleUserProfileControls();

            // Runs after every list is filled so the screen it opens starts with complete combos.
            OpenCurrentTask();

            Utils.SetC1CboLook(this.cboMyPhoneCarrier247);
            Utils.SetC1CboLook(this.cboMyPhoneCarrierMobile);
            Utils.SetC1CboLook(this.cboMyPhoneCarrierOther);
            Utils.SetC1CboLook(this.cboMyPhoneCarrierWork);

            // The C1 phone text boxes get the font of a standard TextBox so the contact page
            // matches the name fields.
            this.txtMyPhone247.Font = this.txtMyFirstName.Font;
            this.txtMyPhone247Ext.Font = this.txtMyFirstName.Font;
            this.txtMyPhoneWork.Font = this.txtMyFirstName.Font;
            this.txtMyPhoneWorkExt.Font = this.txtMyFirstName.Font;
            this.txtMyPhoneOther.Font = this.txtMyFirstName.Font;
            this.txtMyPhoneOtherExt.Font = this.txtMyFirstName.Font;
            this.txtMyPhoneMobile.Font = this.txtMyFirstName.Font;
            this.txtMyPhoneIDEN.Font = this.txtMyFirstName.Font;

            // Shows the affiliation info label on every load, whichever task is opened.
            this.lblModifyAffiliationInfo.Visible = true;
        }

        /// <summary>
        /// Maps the admin task to a display mode: NoTask, user administration and group
        /// administration give ReadOnly, while reset password and create user give Edit. A task
        /// value not listed leaves DisplayStatus as it was.
        /// </summary>
        private void SetDisplayTaskBytAdminTask()
        {
            switch (myCurrentAdminTask)
            {
                case AdminTasks.NoTask:
                case AdminTasks.UserAdministration:
                case AdminTasks.GroupAdministration:
                    {
                        this.DisplayStatus = AdminDisplayStatus.ReadOnly;
                        break;
                    }
                case AdminTasks.ResetPassword:
                case AdminTasks.CreateUser:
                    {
                        this.DisplayStatus = AdminDisplayStatus.Edit;
                        break;
                    }
            }
        }

        /// <summary>
        /// Picks the first screen from the task. NoTask shares the user search screen with user
        /// administration, group administration opens nothing here, and a task not listed also
        /// opens nothing.
        /// </summary>
        private void OpenCurrentTask()
        {
            switch (myCurrentAdminTask)
            {
                case AdminTasks.NoTask:
                case AdminTasks.UserAdministration:
                    {
                        ShowUserSearchScreen();
                        break;
                    }
                case AdminTasks.ResetPassword:
                    {
                        ShowResetPasswordScreen();
                        break;
                    }
                case AdminTasks.CreateUser:
                    {
                        ShowCreateUserScreen();
                        break;
                    }
                case AdminTasks.GroupAdministration:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// When the location cache is already loaded the combo is filled and enabled at once.
        /// Otherwise the combo is disabled, shows a placeholder, and the pane subscribes to
        /// LocationsRefreshed so the handler can fill it when the data arrives.
        /// </summary>
        private void PopulateLocationsCombos()
        {
            // Get the groupedByState locations and populate the controls with them.
            ListItem[] sortedLocations = CommonTasksManager.GetGroupedByStateLocationsListItemArray();
            // An empty array means the locations have not been retrieved yet, not that none exist;
            // the refresh handler is where "No Locations" gets shown.
            if (sortedLocations.Length > 0)
            {
                Utils.PopulateC1Cbo(this.cboMyDefaultLocation, sortedLocations);
                this.cboMyDefaultLocation.Enabled = true;
            }
            else
            {
                cboMyDefaultLocation.Enabled = false;
                this.cboMyDefaultLocation.Text = "Retrieving data...";
                CommonTasksManager.GetInstance().LocationsRefreshed += new CommonTasksManager.LocationsRefreshedEventHandler(UserAdminPane_LocationsRefreshed);
            }
        }

        /// <summary>
        /// Builds one name-to-id item list from the agency array kept in the session and shares it
        /// between the reset-password and search combos. The profile agency combo gets a copy with
        /// a blank entry in front. With a null session entry all three combos get one blank item,
        /// show "No Agencies" and are disabled. A non-null empty array gives empty lists and leaves
        /// the combos enabled.
        /// </summary>
        private void PopulateAgencyCombos()
        {
            // Get the agency list from the session.
            Agency[] allAgenciesList = (Agency[])Session.GetInstance().Get("org.fentetix.client.allAgenciesList");

            // Populate the comboboxes.
            if (allAgenciesList != null)
            {
                // Each item carries the agency name as display text and the agency id as its
                // value.
                ListItem[] test = new ListItem[allAgenciesList.Length];
                int counter = 0;
                foreach (Agency agency in allAgenciesList)
                {
                    test[counter++] = new ListItem(agency.agencyName, agency.agencyId);
                }
                Utils.PopulateC1Cbo(this.c1cboResetPwdAgency, test);
                Utils.PopulateC1Cbo(this.c1cboSearchAgency, test);

                // One slot larger so index 0 can hold a blank entry. For example, three agencies
                // give three items in the search and reset combos and four in the profile combo,
                // with the blank first.
                ListItem[] add = new ListItem[allAgenciesList.Length+1];
                add[0] = new ListItem("","");
                // Copies from index 1 so the blank item at index 0 is kept and every agency moves
                // down by one.
                test.CopyTo(add, 1);
                Utils.PopulateC1Cbo(this.cboMyAgency, add);
            }
            else
            {
                ListItem[] allAgencyItems = new ListItem[1];
                allAgencyItems[0] = new ListItem("","");

                Utils.PopulateC1Cbo(this.c1cboResetPwdAgency, allAgencyItems);
                Utils.PopulateC1Cbo(this.c1cboSearchAgency, allAgencyItems);
                Utils.PopulateC1Cbo(this.cboMyAgency, allAgencyItems);

                this.cboMyAgency.Text = "No Agencies";
                this.cboMyAgency.Enabled = false;

                this.c1cboResetPwdAgency.Text = "No Agencies";
                this.c1cboResetPwdAgency.Enabled = false;

                this.c1cboSearchAgency.Text = "No Agencies";
                this.c1cboSearchAgency.Enabled = false;                
            }
        }

        /// <summary>
        /// Raised through CommonTasksManager once locations have been refreshed. It re-reads the
        /// grouped list, fills and enables the combo if the list has entries, and otherwise leaves
        /// the combo disabled with "No Locations". Exceptions are logged and not rethrown, so a
        /// failure leaves the combo as it was.
        /// </summary>
        void UserAdminPane_LocationsRefreshed(object sender, EventArgs e)
        {
            try
            {
                // Get the grouped by state locs and set the combo boxes up.
                ListItem[] sortedLocations = CommonTasksManager.GetGroupedByStateLocationsListItemArray();
                if (sortedLocations.Length > 0)
                {
                    Utils.PopulateC1Cbo(this.cboMyDefaultLocation, sortedLocations);
                    this.cboMyDefaultLocation.Enabled = true;
                }
                else
                {
                    this.cboMyDefaultLocation.Enabled = false;
                    this.cboMyDefaultLocation.Text = "No Locations";
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Exception frmAdmin_LocationsRefreshed.", ex);
            }
        }

        /// <summary>
        /// Builds the message shown for a temporary password: the password itself, then each
        /// character's spoken form in parentheses. For "a1" the result is "The temporary password
        /// is: a1 (lower case alpha, the number one)".
        /// </summary>
        private string GenerateNewPasswordText(string password)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("The temporary password is: ");
            sb.Append(password);
            sb.Append(" (");
            for(int y=0; y<password.Length; y++)
            {
                char character = password[y];
                sb.Append(GetCharacterCode(character));
                // A comma is added only between entries, so none follows the last character.
                if (y !=(password.Length-1))
                    sb.Append(", ");
            }
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// Turns one character into a spoken form. Digits 0 to 9 become "the number" plus the word,
        /// and ASCII letters become a case prefix plus a phonetic word. Any other character, such
        /// as punctuation or a non-ASCII letter, falls through to the final return and comes back
        /// unchanged. For example 'Q' gives "upper case quebec" and '#' gives "#".
        /// </summary>
        private string GetCharacterCode(char character)
        {
            // Need to check if it is a digit first, otherwise
            // it'll return the character.
            if(character >= '0' && character <= '9')
            {
                switch(character)
			    {
				    case '0':
					    return "the number zero";
				    case '1':
					    return "the number one";
				    case '2':
					    return "the number two";
				    case '3':
					    return "the number three";
				    case '4':
					    return "the number four";
				    case '5':
					    return "the number five";
				    case '6':
					    return "the number six";
				    case '7':
					    return "the number seven";
				    case '8':
					    return "the number eight";
				    case '9':
					    return "the number nine";
			    }
            }

            // Need to check if it is a char first, otherwise
            // it'll return the character.
            if( (character >= 'a' && character <= 'z') ||
                (character >= 'A' && character <= 'Z') )
            {
                // Defaults to upper case; only a to z switch it to lower, and that is safe because
                // this branch is reached only for ASCII letters.
                string uppercase = "upper case ";

                // If the first character is lowercase, reset the uppercase var.
                if( character >= 'a' && character <= 'z' )
                    uppercase = "lower case ";

                // Lower-casing first lets one set of cases serve both upper- and lower-case
                // letters; the case has already been saved in the prefix.
                switch(Char.ToLower(character))
                {
					case 'a':
						return uppercase + "alpha";
					case 'b':
						return uppercase + "bravo";
					case 'c':
						return uppercase + "charlie";
					case 'd':
						return uppercase + "delta";
					case 'e':
						return uppercase + "echo";
					case 'f':
						return uppercase + "foxtrot";
					case 'g':
						return uppercase + "golf";
					case 'h':
						return uppercase + "hotel";
					case 'i':
						return uppercase + "india";
					case 'j':
						return uppercase + "juliet";
					case 'k':
						return uppercase + "kilo";
					case 'l':
						return uppercase + "lima";
					case 'm':
						return uppercase + "mike";
					case 'n':
						return uppercase + "november";
					case 'o':
						return uppercase + "oscar";
					case 'p':
						return uppercase + "papa";
					case 'q':
						return uppercase + "quebec";
					case 'r':
						return uppercase + "romeo";
					case 's':
						return uppercase + "sierra";
					case 't':
						return uppercase + "tango";
					case 'u':
						return uppercase + "uniform";
					case 'v':
						return uppercase + "victor";
					case 'w':
						return uppercase + "wiskey";
					case 'x':
						return uppercase + "xray";
					case 'y':
						return uppercase + "yankee";
					case 'z':
						return uppercase + "zulu";
				}
            }

            // The default is to just return the character.
			return character.ToString();
		}

        /// <summary>
        /// Applies state rules for whichever tab has just become selected. Only one SelectedTab can
        /// match, so at most one block runs. Each block hides the tabs that belong to a later step
        /// and sets or clears myDefaultButton for the page.
        /// </summary>
        private void c1DockTabUserAdmin_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset password.
            if (this.c1DockTabUserAdmin.SelectedTab == this.c1dtpPasswordReset)
            {
                // Selecting this tab switches the pane's task to password reset, so the task
                // follows the visible page as well as the initial setup.
                myCurrentAdminTask = AdminTasks.ResetPassword;

                // Bug #2606 - if going to reset a pass, remove the confirm ...
                this.c1dtpConfirmUser.TabVisible = false;

                myDefaultButton = null;
            }

            // User search.
            if (this.c1DockTabUserAdmin.SelectedTab == this.c1dtpUserSearch)
            {
                // Returning to search abandons any sub-task; the pending affiliation and profile
                // edits are cancelled and all four later-step tabs are hidden.
                myCurrentAdminSubTask = AdminSubTasks.NoTask;

                CancelAffiliation();
                CancelUserProfile();

                this.c1dtpUser.TabVisible = false;
                this.c1dtpAffiliation.TabVisible = false;
                this.c1dtpConfirmUser.TabVisible = false;
                this.c1dtpConfirmAffiliation.TabVisible = false;

                // Search is the only page here that sets a default button; the other pages clear
                // it to null.
                myDefaultButton = cmdUserSearch;

                // Clears any message left over from an earlier search.
                this.lblUserSearchInfo.Text = string.Empty;
            }

            // My user data.
            if (this.c1DockTabUserAdmin.SelectedTab == this.c1dtpUser)
            {
                // If doing either of the other tasks - don't reset the display states.
                if (myCurrentAdminSubTask != AdminSubTasks.CreateSimilarUser)
                {
                    // A create-similar-user sub-task is kept when moving to the profile page; any
                    // other sub-task is reset.
                    myCurrentAdminSubTask = AdminSubTasks.NoTask;
                }

                // While a user is being created the affiliation is kept, because it is part of the
                // new user and not left over from an earlier edit.
                if (CurrentAdminTask != AdminTasks.CreateUser)
                {
                    this.CancelAffiliation();
                }

                this.c1dtpAffiliation.TabVisible = false;
                this.c1dtpConfirmUser.TabVisible = false;
                this.c1dtpConfirmAffiliation.TabVisible = false;

                myDefaultButton = null;
            }

            // Affiliation.
            if (this.c1DockTabUserAdmin.SelectedTab == this.c1dtpAffiliation)
            {
                // Going back to the affiliation page hides its confirmation, so the change has to
                // be confirmed again.
                this.c1dtpConfirmAffiliation.TabVisible = false;
                myDefaultButton = null;
            }
        }

        // Get the user info and populate the profile screen.
        private void GetSelectedUserInfo(string sUserID)
        {
            // Fetches the user in the background through the work item queue; the numeric
            // arguments are passed as they stand. The result arrives only through the handlers
            // attached below.
            WIGetUser workItem = new WIGetUser(sUserID, 5u, 2u, 1u);
            // Handlers are attached before the item is queued, so a work item that finishes
            // quickly still reports back.
            workItem.OnWorkItemComplete += new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiGetUser_OnWorkItemComplete);
            workItem.OnWorkItemFailed += new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiGetUser_OnWorkItemFailed);
            org.fentetix.cmcf.CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
        }

        /// <summary>
        /// Stores the returned user before filling the views, because the contact-info call takes
        /// no argument, and then fills contact info before affiliation. A result that is not a user
        /// is stored as null.
        /// </summary>
        private void wiGetUser_OnWorkItemComplete(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            // Store the user data.
            mySelectedUserData = e.Result as user;

            // Populate the user contact info if it exists.
            PopulateUserProfileContactInfo();

            // Populate the user affiliation if it exists.
            DisplaySelectedUserAffiliation(mySelectedUserData);
        }

        /// <summary>
        /// A failed fetch is only logged; no message is shown and mySelectedUserData keeps its
        /// previous value.
        /// </summary>
        private void wiGetUser_OnWorkItemFailed(object sender, org.fentetix.cmcf.dwm.WorkItemEventArgs e)
        {
            myLog.Error("wiGetUser_OnWorkItemFailed " + e.ErrorDescr, e.Exception);
        }
	}
}

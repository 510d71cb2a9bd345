/*
 * Fills the directory form's lookup controls and the signed-in user's own profile panel. The data
 * comes either from XML files under the local application-data folder or from work items placed on
 * the shared CMCF work-item queue. Each queued request hooks a completion handler and a failure
 * handler before it is enqueued. Completion handlers turn the returned array into list items and
 * bind them to a C1 control, while failure handlers disable the control or mark it with a text
 * row. Form load drives the sequence, and rank retrieval in turn requests the user's own details,
 * so the rank combo is filled before the profile's rank is selected.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using log4net;
using C1.Win.C1Command;
using C1.Win.C1Input;
using C1.Win.C1List;
using C1.Win.C1Sizer;
using org.fentetix.client.common;
using org.fentetix.client.common.workItems;
using org.fentetix.client.directory.workItems;
using org.fentetix.client.gui;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.ws.UserServices;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using WIGetAllSkills = org.fentetix.client.directory.workItems.WIGetAllSkills;

namespace org.fentetix.client.directory
{
    public partial class frmDirectory : frmWorkPane
    {

        // Get list of locations for given (selected) state.
        private void wiGetStateLocations_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            // The "as" cast gives null for a missing result or one of another type, so both cases
            // take the else branch.
            Location[] locationList = e.Result as Location[];

            if (locationList != null)
            {
                // One extra slot holds a blank first entry. For example, 3 locations give an array
                // of 4, with index 0 blank and the locations at 1 to 3.
                var c = new DirListItem[locationList.Length + 1];
                c[0] = new DirListItem("", "");
                int i = 1;
                foreach (Location currLocation in locationList)
                {
                    // The item's value wraps the whole Location object rather than just an id, so
                    // consumers of the selection get the full record.
                    c[i] = new DirListItem(currLocation.locationName, new LocationWrapper(currLocation));
                    i++;
                }
                DirPopulateC1Cbo(cboLocation, c);
                cboLocation.Enabled = true;
                // Index 0 is the blank entry, so a freshly filled combo shows no location until
                // the user picks one.
                cboLocation.SelectedIndex = 0;
            }
            else
            {
                // With no usable result, the combo is locked and its text explains why, because
                // there are no items to show.
                cboLocation.Enabled = false;
                cboLocation.Text = "No Locations";
            }
        }

        private void GetAllSkillsLocalFile()
        {
            // If the variable is not set, GetEnvironmentVariable returns null and Path.Combine
            // throws ArgumentNullException.
            string s_locAppDataDir = Environment.GetEnvironmentVariable("LocalAppData");
            string strXMLDataPath = "FenteTixClient";
            // Path.Combine is nested because only two parts are joined at a time, giving
            // <LocalAppData>\<app folder>\data\DirSkills.xml.
            string s_dataPath = Path.Combine(Path.Combine(s_locAppDataDir, strXMLDataPath), @"data\DirSkills.xml"); 
            
            // The shared helper is given the file path together with the "skill", "descr" and
            // "key" names, and it fills c1LstSkills from that file.
            Utils.PopulateC1ListWithXml(c1LstSkills, s_dataPath, "", "skill",
                          "descr", "key");
        }

        private void GetAllSkills()
        {
            // The list is emptied, locked and given placeholder text so the user cannot pick stale
            // skills while the request is pending.
            c1LstSkills.ClearItems();
            c1LstSkills.Enabled = false;
            c1LstSkills.Text = "Retrieving data...";
            WIGetAllSkills wi = new WIGetAllSkills(5, 2, 2);
            // Both handlers are attached before the item is queued, so neither outcome can be
            // raised without a subscriber.
            wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAllSkills_OnWorkItemComplete);
            wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAllSkills_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
        }

        private void wiGetAllSkills_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                // The array is kept in a field so other code can reuse the last result. The
                // failure handler resets this field to null.
                myAllSkillsList = e.Result as Skill[]; //get the skills from the ws



                if (myAllSkillsList != null)
                {
                    // Unbinding first lets ClearItems empty the list before it is rebound to the
                    // new array.
                    c1LstSkills.DataSource = null;
                    c1LstSkills.ClearItems();

                    // Unlike the combos, this list gets no blank first entry, so the array length
                    // equals the skill count.
                    var c = new DirListItem[myAllSkillsList.Length];
                    int i = 0;
                    foreach (Skill currSkill in myAllSkillsList)
                    {
                        c[i] = new DirListItem(currSkill.skillName, currSkill.skillId);
                        i++;
                    }

                    // DisplayMember and ValueMember are set before DataSource so that binding
                    // shows each item's Text and stores its Value, which is the skillId.
                    c1LstSkills.DisplayMember = "Text";
                    c1LstSkills.ValueMember = "Value";
                    c1LstSkills.DataSource = c;

                    c1LstSkills.Enabled = true;
                }
                else
                {
                    // A null result, whether nothing came back or the type was wrong, leaves the
                    // list disabled with explanatory text.
                    c1LstSkills.Enabled = false;
                    c1LstSkills.ClearItems();
                    c1LstSkills.Text = "No Skills";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the list stays in whatever state it
                // had reached.
                myLog.Error("Error on get all skill workitem completed.",
                    ex);
            }
        }

        private void wiGetAllSkills_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // clear the array
            myAllSkillsList = null;
            // DataSource is cleared before ClearItems so that the single text row below can be
            // added to an unbound list.
            c1LstSkills.Enabled = false;
            c1LstSkills.DataSource = null;
            c1LstSkills.ClearItems();

            // AddItem mode is switched on only long enough to add the one row, then the list goes
            // back to Display mode.
            c1LstSkills.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
            c1LstSkills.AddItem("Failed refresh");
            c1LstSkills.DataMode = C1.Win.C1List.DataModeEnum.Display;
        }

        private void GetAllDisciplinesLocalFile()
        {
            string s_locAppDataDir = Environment.GetEnvironmentVariable("LocalAppData");
            string strXMLDataPath = "FenteTixClient";
            string s_dataPath = Path.Combine(Path.Combine(s_locAppDataDir, strXMLDataPath), @"data\DirDisciplines.xml"); 
            
            Utils.PopulateC1ListWithXml(c1LstDisciplines, s_dataPath, "", "discipline",
                          "descr", "key");
            // The ID array is sized from the rows the helper just loaded. If the file yields no
            // rows, the array is empty.
            myAllDisciplineIDsList = new string[c1LstDisciplines.ListCount];
            for (int i = 0; i < c1LstDisciplines.ListCount; i++)
            {
                // Column 1 holds the lookup value. For example, with 4 rows the array receives 4
                // IDs in row order.
                myAllDisciplineIDsList[i] = c1LstDisciplines.GetItemText(i, 1); //get the lookup value
            }
        }

        private void GetAllDisciplines()
        {
            c1LstDisciplines.DataSource = null;
            c1LstDisciplines.ClearItems();

            c1LstDisciplines.Enabled = false;
            // The same AddItem and Display toggle as the failure path is used, to show one
            // placeholder row while the request runs.
            c1LstDisciplines.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
            c1LstDisciplines.AddItem("Retrieving data...");
            c1LstDisciplines.DataMode = C1.Win.C1List.DataModeEnum.Display;

            WIGetAllDisciplines wi = new WIGetAllDisciplines(5, 2, 2);
            wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAllDisciplines_OnWorkItemComplete);
            wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAllDisciplines_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
        }

        private void wiGetAllDisciplines_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                myAllDisciplinesList = e.Result as Discipline[];


                if (myAllDisciplinesList != null)
                {
                    c1LstDisciplines.DataSource = null;
                    c1LstDisciplines.ClearItems();

                    // There is no blank first entry here either, so the array holds exactly one
                    // item per discipline.
                    var c = new DirListItem[myAllDisciplinesList.Length];

                    int i = 0;
                    foreach (Discipline currDiscipline in myAllDisciplinesList)
                    {
                        c[i] = new DirListItem(currDiscipline.disciplineName, currDiscipline.disciplineId);
                        i++;
                    }

                    // The filled array is handed to DirPopulateC1List for binding, instead of
                    // setting DataSource directly as the skills handler does.
                    DirPopulateC1List(c1LstDisciplines, c);

                    c1LstDisciplines.Enabled = true;
                }
                else
                {
                    // A null result clears the list and replaces its contents with a single "No
                    // Disciplines" row.
                    c1LstDisciplines.Enabled = false;
                    c1LstDisciplines.DataSource = null;
                    c1LstDisciplines.ClearItems();
                    c1LstDisciplines.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
                    c1LstDisciplines.AddItem("No Disciplines");
                    c1LstDisciplines.DataMode = C1.Win.C1List.DataModeEnum.Display;
                }
            }
            catch (Exception ex)
            {
                // Errors while filling the list are logged and not rethrown.
                myLog.Error("Error on get all disciplines workitem completed.",
                       ex);
            }
        }

        private void wiGetAllDisciplines_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // clear the array
            myAllDisciplinesList = null;
            // On failure the cached array is dropped and the list is locked with a single
            // explanatory row.
            c1LstDisciplines.Enabled = false;
            c1LstDisciplines.ClearItems();

            c1LstDisciplines.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
            c1LstDisciplines.AddItem("Failed refresh");
            c1LstDisciplines.DataMode = C1.Win.C1List.DataModeEnum.Display;
        }

        private void mycboState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the blank entry and means no state, so only a real state (index > 0)
            // triggers a location load. A negative index, meaning no selection, matches neither
            // branch and changes nothing.
            if (cboState.SelectedIndex > 0)
            {
                // Locations are read from the local file. SelectedValue is cast with "as", so a
                // non-string value arrives as null.
                GetStatesLocationsLocalFile(cboState.SelectedValue as string);
            }
            else if (cboState.SelectedIndex == 0)
            {
                // Choosing the blank state empties and locks the location combo and forgets the
                // last requested state ID.
                cboLocation.ClearItems();
                cboLocation.Text = "";
                cboLocation.Enabled = false;
                myLastRequestedStateID = null;
            }
        }

        /// <summary>
        /// Builds the comma-separated skills label from the profile's skill array.
        /// </summary>
        private void GetUserProfile(UserProfile userProfile)
        {
            // Populate skills
            Skill[] skillList = userProfile.skills;

            if (skillList != null)
            {
                // A separator is appended after every skill except the last, by comparing the
                // running index with Length - 1. For example, skills A, B and C give "A, B, C". An
                // empty array yields an empty string.
                var profileSkillListBuilder = new StringBuilder();
                int i = 0;
                foreach (Skill skill in skillList)
                {
                    profileSkillListBuilder.Append(skill.skillName);
                    if (i != skillList.Length - 1)
                    {
                        profileSkillListBuilder.Append(", ");
                    }
                    i++;
                }
                lblProfileSkills.Text = profileSkillListBuilder.ToString();
            }
            else
            {
                // A null skill array clears the label, the same as an empty one.
                lblProfileSkills.Text = String.Empty;
            }
        }

        private void cmdProfileAddToContacts_Click(object sender, EventArgs e)
        {
            try
            {
                // The button does nothing until a profile has been loaded into myProfileUserData.
                if (myProfileUserData != null)
                {
                    // The contact is added under the profile's own AgencyID.
                    AddOneContact(myProfileUserData, myProfileUserData.AgencyID);
                }
            }
            catch (Exception ex)
            {
                // Errors from adding the contact are logged as full text and not rethrown.
                myLog.Error(ex.ToString());
            }

        }

        private void AddOneContact(UserData userData, string agencyId)
        {
            // Only the empty string is rejected here. Any other UserID value is passed on to the
            // contact list.
            if (userData.UserID != String.Empty)
            {
                ContactList.getInstance().AddContact(userData, agencyId);
            }
        }

        private void AddMultipleContacts(UserData[] userDataArr)
        {
            // The whole array is passed on, without the per-item UserID check that AddOneContact
            // applies.
            ContactList.getInstance().AddContactSet(userDataArr);
        }

        private void SetC1ControlsLook()
        {
            // Applies the shared combo style to the search and profile combos.
            Utils.SetC1CboLook(cboAgency);
            Utils.SetC1CboLook(cboLocation);
            Utils.SetC1CboLook(cboState);
            Utils.SetC1CboLook(cboUnit);
            // The skills and disciplines lists allow multiple selection.
            Utils.SetC1ListLook(c1LstSkills, SelectionModeEnum.Multiple);
            Utils.SetC1ListLook(c1LstDisciplines, SelectionModeEnum.Multiple);

            Utils.SetC1CboLook(cboMyProfCurLoc);
            Utils.SetC1CboLook(cboMyProfCurUnit);
            Utils.SetC1CboLook(cboMyProfDefLoc);
            Utils.SetC1CboLook(cboMyProfDefUnit);
            Utils.SetC1CboLook(cboMyPhoneCarrier247);
            Utils.SetC1CboLook(cboMyPhoneCarrierMobile);
            Utils.SetC1CboLook(cboMyPhoneCarrierOther);
            Utils.SetC1CboLook(cboMyPhoneCarrierWork);

            // The phone boxes copy the email box's font so that all profile fields look the same.
            txtMyPhone247.Font = txtMyEmail.Font;
            txtMyPhone247Ext.Font = txtMyEmail.Font;
            txtMyPhoneWork.Font = txtMyEmail.Font;
            txtMyPhoneWorkExt.Font = txtMyEmail.Font;
            txtMyPhoneOther.Font = txtMyEmail.Font;
            txtMyPhoneOtherExt.Font = txtMyEmail.Font;
            txtMyPhoneMobile.Font = txtMyEmail.Font;
            txtMyPhoneIDEN.Font = txtMyEmail.Font;
        }

        private void frmDirectory_Load(object sender, EventArgs e)
        {   
            // Controls are styled first, so the placeholder texts set by the Get methods below
            // appear on already-styled combos.
            SetC1ControlsLook();
            
            DisplayLoadingControls();

            //Get data for controls and populate them
            GetAllAgencies();
            cboAgency.Enabled = true;
            
            // GetRanks also leads to the profile user request once ranks arrive. GetCarriers fills
            // the four phone-carrier combos.
            GetRanks();
            GetCarriers();

            // The handler is subscribed before the flag is checked. Files generated later raise
            // the event, and files already generated are loaded right away.
            DirectoryFileManager.GetInstance().FinishedGeneratingSkillsDirectoryFile += frmDirectory_FinishedGeneratingSkillsDirectoryFile;
            if (DirectoryFileManager.GetInstance().SkillsDirectoryFilesGenerated)
            {
                SingleLoadSkillsDirectoryFiles();
            }

            // The same subscribe-then-check pattern is used for the disciplines directory file.
            DirectoryFileManager.GetInstance().FinishedGeneratingDisciplinesDirectoryFile += frmDirectory_FinishedGeneratingDisciplinesDirectoryFile;
            if (DirectoryFileManager.GetInstance().DisciplinesDirectoryFilesGenerated)
            {
                SingleLoadDisciplinesDirectoryFiles();
            }
            
            GetAllStatesLocalFile();

            // The label shows the session username until the user details arrive and overwrite it.
            lblMyProfUserID.Text = CMCFManager.GetInstance().CMM.Username;

            // The error provider marks the email box with an icon on its right, 5 pixels away,
            // that never blinks.
            emailErrorProvider = new ErrorProvider();
            emailErrorProvider.SetIconAlignment(txtMyEmail, ErrorIconAlignment.MiddleRight);
            emailErrorProvider.SetIconPadding(txtMyEmail, 5);
            emailErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // Set profile info
            try
            {
                // The direct cast throws if the session value is not a string. The catch below
                // then logs it and skips the profile request and the contact refresh.
                string v_sAgencyID = (string)Session.GetInstance().Get("org.fentetix.client.agencyId");

                WIGetUserSearchProfile wi = new WIGetUserSearchProfile(CMCFManager.GetInstance().CMM.Username, v_sAgencyID, 5, 2, 0);
                wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(getProfile_OnWorkItemComplete);
                wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(getProfile_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);

                // This runs inside the same try, so any failure while building or queuing the
                // profile request also skips the contact refresh.
                PopulateRefreshedContacts();
            }
            catch (Exception ex)
            {
                myLog.Error(ex.ToString());
            }
            
            //Set default tabs
            c1DockingTabMain.SelectedTab = c1dtpUsers;

            // The docking tabs are set last so the form opens on the users, search and
            // profile-info tabs.
            c1DockingTabSearch.SelectedTab = c1dtpSearch;
            c1dtMyProfileTab.SelectedTab = c1dtpMyProfileInfo;
        }

        private void GetMyProfileUserInfo()
        {
            // Requests the signed-in user's record. It is called after ranks load, so the rank
            // combo already has items when the profile selects one.
            WIGetUser wiGetUser = new WIGetUser(CMCFManager.GetInstance().CMM.Username,
                      5, 2, 1);
            wiGetUser.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetMyProfileUserInfo_OnWorkItemComplete);
            wiGetUser.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetMyProfileUserInfo_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetUser);
        }

        private void wiGetMyProfileUserInfo_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                // A null result makes the next line throw. The catch logs that, and the panel
                // keeps its earlier values.
                user m_User = e.Result as user;

                lblMyProfName.Text = m_User.firstName + " " + m_User.lastName;
                lblMyProfUserID.Text = m_User.userId;

                // Rank
                if (m_User.rank != null)
                {
                    // The rank is selected by its rankId. The combo's values were built from
                    // rankId.ToString() in the ranks handler.
                    cboMyProfRank.SelectedValue = m_User.rank.rankId;
                }

                // These characters are handed to Utils.C1TextBox_Set for every phone number and
                // extension set below.
                string[] removeList = new[] { "(", ")", "-", " " };

                // Work phone
                if (m_User.workPhoneNumber != null)
                {
                    // Each phone block sets the number, the extension, the primary flag, the
                    // text-capable flag and, when present, the carrier by carrierId.
                    Utils.C1TextBox_Set(txtMyPhoneWork, m_User.workPhoneNumber.number, removeList);
                    Utils.C1TextBox_Set(txtMyPhoneWorkExt, m_User.workPhoneNumber.extension, removeList);
                    optMyPrimWork.Checked = m_User.workPhoneNumber.isPrimary;
                    chkMyWorkText.Checked = m_User.workPhoneNumber.isText;

                    if (m_User.workPhoneNumber.carrier != null)
                    {
                        cboMyPhoneCarrierWork.SelectedValue = m_User.workPhoneNumber.carrier.carrierId;
                    }
                }


                // The primary option is enabled only when its number box holds text. Nothing here
                // disables an option that is already enabled.
                if (txtMyPhoneWork.Text != "")
                    optMyPrimWork.Enabled = true;


                // 24/7
                if (m_User.operationCenterPhoneNumber != null)
                {
                    Utils.C1TextBox_Set(txtMyPhone247, m_User.operationCenterPhoneNumber.number, removeList);
                    Utils.C1TextBox_Set(txtMyPhone247Ext, m_User.operationCenterPhoneNumber.extension, removeList);
                    optMyPrim247.Checked = m_User.operationCenterPhoneNumber.isPrimary;
                    chkMy247Text.Checked = m_User.operationCenterPhoneNumber.isText;

                    if (m_User.operationCenterPhoneNumber.carrier != null)
                    {
                        cboMyPhoneCarrier247.SelectedValue = m_User.operationCenterPhoneNumber.carrier.carrierId;
                    }
                }

                if (txtMyPhone247.Text != "")
                    optMyPrim247.Enabled = true;

                // Other phone
                if (m_User.otherPhoneNumber != null)
                {
                    Utils.C1TextBox_Set(txtMyPhoneOther, m_User.otherPhoneNumber.number, removeList);
                    Utils.C1TextBox_Set(txtMyPhoneOtherExt, m_User.otherPhoneNumber.extension, removeList);
                    optMyPrimOther.Checked = m_User.otherPhoneNumber.isPrimary;
                    chkMyOtherText.Checked = m_User.otherPhoneNumber.isText;

                    if (m_User.otherPhoneNumber.carrier != null)
                    {
                        cboMyPhoneCarrierOther.SelectedValue = m_User.otherPhoneNumber.carrier.carrierId;
                    }
                }

                if (txtMyPhoneOther.Text != "")
                    optMyPrimOther.Enabled = true;

                // Mobile
                if (m_User.mobilePhoneNumber != null)
                {
                    // The mobile phone has no extension box, so only its number is set.
                    Utils.C1TextBox_Set(txtMyPhoneMobile, m_User.mobilePhoneNumber.number, removeList);
                    optMyPrimMob.Checked = m_User.mobilePhoneNumber.isPrimary;
                    chkMyMobText.Checked = m_User.mobilePhoneNumber.isText;

                    if (m_User.mobilePhoneNumber.carrier != null)
                    {
                        cboMyPhoneCarrierMobile.SelectedValue = m_User.mobilePhoneNumber.carrier.carrierId;
                    }
                }

                // The IDEN number that follows uses only a space as the character given to the
                // helper, not the full phone list.
                if (txtMyPhoneMobile.Text != "")
                    optMyPrimMob.Enabled = true;

                // IDEN
                Utils.C1TextBox_Set(txtMyPhoneIDEN, m_User.directConnectNumber,
                                    new[] { " " });

                // Email
                txtMyEmail.Text = m_User.emailAddress;
            }
            catch (Exception ex)
            {
                // Errors are logged with the exception, and any fields filled before the error
                // keep their new values.
                myLog.Error("Error getting my profile", ex);
            }
        }

        private void wiGetMyProfileUserInfo_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Error("wiGetMyProfileUserInfo_OnWorkItemFailed " + e.ErrorDescr, e.Exception);
        }


        private void GetUserInfo(string sUserID)
        {
            WIGetUser wiGetUser = new WIGetUser(sUserID,
                      5, 2, 1);
            wiGetUser.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetUser_OnWorkItemComplete);
            wiGetUser.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetUser_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetUser);
        }

        private void wiGetUser_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            // The "as" cast stores null when the result is missing or of another type.
            // PopulateUserProfileExtraData then reads the field.
            myUserData = e.Result as user;

            PopulateUserProfileExtraData();
        }

        private void wiGetUser_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // Failures are only logged, and myUserData keeps its previous value.
            myLog.Error("wiGetUser_OnWorkItemFailed " + e.ErrorDescr, e.Exception);
        }

        private void GetCarriers()
        {
            // Needed to clear default value for combo boxes but leave them
            // disabled until we get the values from the WS.
            Utils.SetC1CboLook(cboMyPhoneCarrier247);
            // Each carrier combo is styled, locked and given placeholder text until the service
            // replies.
            cboMyPhoneCarrier247.Enabled = false;
            cboMyPhoneCarrier247.Text = "Retrieving carriers ...";
            Utils.SetC1CboLook(cboMyPhoneCarrierMobile);
            cboMyPhoneCarrierMobile.Enabled = false;
            cboMyPhoneCarrierMobile.Text = "Retrieving carriers ...";
            Utils.SetC1CboLook(cboMyPhoneCarrierOther);
            cboMyPhoneCarrierOther.Enabled = false;
            cboMyPhoneCarrierOther.Text = "Retrieving carriers ...";
            Utils.SetC1CboLook(cboMyPhoneCarrierWork);
            cboMyPhoneCarrierWork.Enabled = false;
            cboMyPhoneCarrierWork.Text = "Retrieving carriers ...";

            WIGetMobileCarriers wi = new WIGetMobileCarriers(5, 1, 1);
            wi.OnWorkItemComplete += wiGetMobileCarriers_OnWorkItemComplete;
            wi.OnWorkItemFailed += wiGetMobileCarriers_OnWorkItemFailed;
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
        }

        private void wiGetMobileCarriers_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                carrier[] carrierList = e.Result as carrier[];

                if (carrierList != null)
                {
                    // Create list item arrays for each combo box.
                    var carriers247 = new ListItem[carrierList.Length + 1];
                    var carriersMobile = new ListItem[carrierList.Length + 1];
                    var carriersOther = new ListItem[carrierList.Length + 1];
                    var carriersWork = new ListItem[carrierList.Length + 1];
                    // Each combo gets its own array with a blank first entry. For example, 2
                    // carriers give 3 items per combo, at index 0 blank and at 1 and 2 the
                    // carriers.
                    carriers247[0] = new ListItem("", "");
                    carriersMobile[0] = new ListItem("", "");
                    carriersOther[0] = new ListItem("", "");
                    carriersWork[0] = new ListItem("", "");

                    for (int j = 0; j < carrierList.Length; j++)
                    {
                        // The display text is the carrier name and the value is the carrierId as a
                        // string. Profile loading later matches on carrierId.
                        carriers247[j + 1] = new ListItem(carrierList[j].name, carrierList[j].carrierId.ToString());
                        carriersMobile[j + 1] = new ListItem(carrierList[j].name, carrierList[j].carrierId.ToString());
                        carriersOther[j + 1] = new ListItem(carrierList[j].name, carrierList[j].carrierId.ToString());
                        carriersWork[j + 1] = new ListItem(carrierList[j].name, carrierList[j].carrierId.ToString());
                    }

                    // Needed to clear text for combo boxes so default values
                    // do not show up.
                    cboMyPhoneCarrier247.Text = "";
                    // Each combo's text is cleared before it is filled, so the placeholder does
                    // not remain visible.
                    Utils.PopulateC1Cbo(cboMyPhoneCarrier247, carriers247);
                    cboMyPhoneCarrierMobile.Text = "";
                    Utils.PopulateC1Cbo(cboMyPhoneCarrierMobile, carriersMobile);
                    cboMyPhoneCarrierOther.Text = "";
                    Utils.PopulateC1Cbo(cboMyPhoneCarrierOther, carriersOther);
                    cboMyPhoneCarrierWork.Text = "";
                    Utils.PopulateC1Cbo(cboMyPhoneCarrierWork, carriersWork);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                myLog.Error("[wiGetMobileCarriers_OnWorkItemComplete] Carriers were retrieved but could not be displayed." + ex.Message);
            }
        }

        private void wiGetMobileCarriers_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            cboMyProfRank.Text = "Retrieve failed";
            myLog.Error("[wiGetRanks_OnWorkItemFailed] Carriers could not be retrieved." + e.ErrorDescr, e.Exception);
        }

        private void GetRanks()
        {
            // Needed to clear default value for combo boxes but leave them
            // disabled until we get the values from the WS.
            Utils.SetC1CboLook(cboMyProfRank);
            // The rank combo stays locked with placeholder text until ranks arrive.
            cboMyProfRank.Enabled = false;
            cboMyProfRank.Text = "Retrieving ranks ...";

            // The rank request carries the session's security token.
            WIGetRanks wi = new WIGetRanks(CMCFManager.GetInstance().CMM.SecurityToken, 5, 1, 1);
            wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetRanks_OnWorkItemComplete);
            wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetRanks_OnWorkItemFailed);
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
        }

        private void wiGetRanks_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                // Needed to clear text for combo box so default value does not show up.
                cboMyProfRank.Text = "";
                // The combo text is cleared before the cast, so even a null result removes the
                // placeholder.
                rank[] rankList = e.Result as rank[];

                if (rankList != null)
                {
                    // There is a blank first entry at index 0, then one item per rank, valued by
                    // rankId as a string.
                    var c = new ListItem[rankList.Length + 1];
                    c[0] = new ListItem("", "");
                    for (int j = 0; j < rankList.Length; j++)
                    {
                        c[j + 1] = new ListItem(rankList[j].rankName, rankList[j].rankId.ToString());
                    }
                    Utils.PopulateC1Cbo(cboMyProfRank, c);

                    // The combo is enabled only when ranks were returned. A null result leaves it
                    // locked and empty.
                    cboMyProfRank.Enabled = true;
                }

                // The profile is requested whether or not ranks came back, but an exception during
                // filling skips this call.
                GetMyProfileUserInfo();
            }
            catch (Exception ex)
            {
                myLog.Error("[wiGetRanks_OnWorkItemComplete] Ranks were retrieved but could not be displayed." + ex.Message);
            }
        }

    }
}

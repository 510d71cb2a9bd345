namespace org.fentetix.client.admin
{
    public partial class AgencyAdminPane
    {
        // The agency pane's designer part: a Search page (criteria, result grid) and a Profile page whose
        // Info, Roles, Skills and LE Settings pages hold the agency's record, its roles and skills, and its ORIs.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.c1DockTabAgencyAdmin = new C1.Win.C1Command.C1DockingTab();
            this.c1dtpAgencySearch = new C1.Win.C1Command.C1DockingTabPage();
            this.c1dtpAgencyProfile = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlAgencySearch = new System.Windows.Forms.Panel();
            this.label60 = new System.Windows.Forms.Label();
            this.grpFindAgency = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSearchName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSearchShortName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.c1cboSearchDiscipline = new C1.Win.C1List.C1Combo();
            this.label18 = new System.Windows.Forms.Label();
            this.c1cboSearchState = new C1.Win.C1List.C1Combo();
            this.label16 = new System.Windows.Forms.Label();
            this.c1cboSearchLocation = new C1.Win.C1List.C1Combo();
            this.chkIncludeInactive = new System.Windows.Forms.CheckBox();
            this.cmdAgencySearch = new org.fentetix.client.gui.GraphicalButton();
            this.cmdAgencySearchClear = new org.fentetix.client.gui.GraphicalButton();
            this.c1grdAgencies = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.lblSearchInfo = new System.Windows.Forms.Label();
            this.cmdShowProfile = new org.fentetix.client.gui.GraphicalButton();
            this.cmdNewAgency = new org.fentetix.client.gui.GraphicalButton();
            this.cmdCancelAgencySearch = new org.fentetix.client.gui.GraphicalButton();
            this.pnlAgencyProfile = new System.Windows.Forms.Panel();
            this.c1DockTabAgencyProfile = new C1.Win.C1Command.C1DockingTab();
            this.label9 = new System.Windows.Forms.Label();
            this.lblProfileStatus = new System.Windows.Forms.Label();
            this.lblProfileInfo = new System.Windows.Forms.Label();
            this.cmdSaveModifyProfile = new org.fentetix.client.gui.GraphicalButton();
            this.cmdDeactivate = new org.fentetix.client.gui.GraphicalButton();
            this.cmdCancelProfile = new org.fentetix.client.gui.GraphicalButton();
            this.c1dtpInfo = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlInfo = new System.Windows.Forms.Panel();
            this.c1dtpRoles = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlRoles = new System.Windows.Forms.Panel();
            this.c1dtpSkills = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlSkills = new System.Windows.Forms.Panel();
            this.c1dtpLESettings = new C1.Win.C1Command.C1DockingTabPage();
            this.pnlLESettings = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAgencyName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtAgencyShortName = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtAgencyDescr = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAgencyPhoneNo1 = new System.Windows.Forms.TextBox();
            this.txtAgencyPhoneNo2 = new System.Windows.Forms.TextBox();
            this.txtAgencyPhoneNo3 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtAgency2ndPhoneNo1 = new System.Windows.Forms.TextBox();
            this.txtAgency2ndPhoneNo2 = new System.Windows.Forms.TextBox();
            this.txtAgency2ndPhoneNo3 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtAgencyFaxNo1 = new System.Windows.Forms.TextBox();
            this.txtAgencyFaxNo2 = new System.Windows.Forms.TextBox();
            this.txtAgencyFaxNo3 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAgencyAddress = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAgencyCity = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.c1cboAgencyState = new C1.Win.C1List.C1Combo();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAgencyZip = new System.Windows.Forms.TextBox();
            this.lblModifyUserUserIdLbl = new System.Windows.Forms.Label();
            this.lblWebDomain = new System.Windows.Forms.Label();
            this.grpJurisdiction = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.c1cboJurisdictionState = new C1.Win.C1List.C1Combo();
            this.label5 = new System.Windows.Forms.Label();
            this.c1cboJurisdictionDiscipline = new C1.Win.C1List.C1Combo();
            this.label23 = new System.Windows.Forms.Label();
            this.c1cboJurisdictionLocation = new C1.Win.C1List.C1Combo();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lstRolesList = new System.Windows.Forms.ListBox();
            this.lstSelRolesList = new System.Windows.Forms.ListBox();
            this.cmdRolesAdd = new org.fentetix.client.gui.GraphicalButton();
            this.cmdRolesRemove = new org.fentetix.client.gui.GraphicalButton();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lstSkillsList = new System.Windows.Forms.ListBox();
            this.lstSelSkillsList = new System.Windows.Forms.ListBox();
            this.cmdSkillsAdd = new org.fentetix.client.gui.GraphicalButton();
            this.cmdSkillsRemove = new org.fentetix.client.gui.GraphicalButton();
            this.label39 = new System.Windows.Forms.Label();
            this.lstOris = new System.Windows.Forms.ListBox();
            this.lblNewOri = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtOri = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtOriDescr = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.c1cboOriType = new C1.Win.C1List.C1Combo();
            this.cmdAddNewOri = new org.fentetix.client.gui.GraphicalButton();
            this.cmdSaveOri = new org.fentetix.client.gui.GraphicalButton();
            this.cmdRemoveOri = new org.fentetix.client.gui.GraphicalButton();
            this.SuspendLayout();
            // c1DockTabAgencyAdmin
            this.c1DockTabAgencyAdmin.Name = "c1DockTabAgencyAdmin";
            this.c1DockTabAgencyAdmin.Location = new System.Drawing.Point(0, 0);
            this.c1DockTabAgencyAdmin.Size = new System.Drawing.Size(514, 636);
            this.c1DockTabAgencyAdmin.SelectedIndexChanged += new System.EventHandler(this.c1DockTabAgencyAdmin_SelectedIndexChanged);
            this.Controls.Add(this.c1DockTabAgencyAdmin);
            // c1dtpAgencySearch
            this.c1dtpAgencySearch.Name = "c1dtpAgencySearch";
            this.c1dtpAgencySearch.Location = new System.Drawing.Point(1, 34);
            this.c1dtpAgencySearch.Size = new System.Drawing.Size(512, 601);
            this.c1dtpAgencySearch.Text = "Search";
            this.c1DockTabAgencyAdmin.Controls.Add(this.c1dtpAgencySearch);
            // c1dtpAgencyProfile
            this.c1dtpAgencyProfile.Name = "c1dtpAgencyProfile";
            this.c1dtpAgencyProfile.Location = new System.Drawing.Point(1, 34);
            this.c1dtpAgencyProfile.Size = new System.Drawing.Size(512, 601);
            this.c1dtpAgencyProfile.Text = "Profile";
            this.c1DockTabAgencyAdmin.Controls.Add(this.c1dtpAgencyProfile);
            // pnlAgencySearch
            this.pnlAgencySearch.Name = "pnlAgencySearch";
            this.pnlAgencySearch.Location = new System.Drawing.Point(0, 0);
            this.pnlAgencySearch.Size = new System.Drawing.Size(512, 601);
            this.pnlAgencySearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1dtpAgencySearch.Controls.Add(this.pnlAgencySearch);
            // label60
            this.label60.Name = "label60";
            this.label60.Location = new System.Drawing.Point(8, 6);
            this.label60.Size = new System.Drawing.Size(490, 26);
            this.label60.Text = "Find an agency";
            this.pnlAgencySearch.Controls.Add(this.label60);
            // grpFindAgency
            this.grpFindAgency.Name = "grpFindAgency";
            this.grpFindAgency.Location = new System.Drawing.Point(8, 34);
            this.grpFindAgency.Size = new System.Drawing.Size(494, 262);
            this.grpFindAgency.Text = "Search criteria";
            this.pnlAgencySearch.Controls.Add(this.grpFindAgency);
            // label1
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(10, 32);
            this.label1.Size = new System.Drawing.Size(138, 26);
            this.label1.Text = "Name:";
            this.grpFindAgency.Controls.Add(this.label1);
            // txtSearchName
            this.txtSearchName.Name = "txtSearchName";
            this.txtSearchName.Location = new System.Drawing.Point(150, 29);
            this.txtSearchName.Size = new System.Drawing.Size(334, 30);
            this.txtSearchName.TextChanged += new System.EventHandler(this.searchInput_TextChanged);
            this.grpFindAgency.Controls.Add(this.txtSearchName);
            // label3
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(10, 68);
            this.label3.Size = new System.Drawing.Size(138, 26);
            this.label3.Text = "Short Name:";
            this.grpFindAgency.Controls.Add(this.label3);
            // txtSearchShortName
            this.txtSearchShortName.Name = "txtSearchShortName";
            this.txtSearchShortName.Location = new System.Drawing.Point(150, 65);
            this.txtSearchShortName.Size = new System.Drawing.Size(334, 30);
            this.txtSearchShortName.TextChanged += new System.EventHandler(this.searchInput_TextChanged);
            this.grpFindAgency.Controls.Add(this.txtSearchShortName);
            // label2
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(10, 104);
            this.label2.Size = new System.Drawing.Size(138, 26);
            this.label2.Text = "Discipline:";
            this.grpFindAgency.Controls.Add(this.label2);
            // c1cboSearchDiscipline
            this.c1cboSearchDiscipline.Name = "c1cboSearchDiscipline";
            this.c1cboSearchDiscipline.Location = new System.Drawing.Point(150, 101);
            this.c1cboSearchDiscipline.Size = new System.Drawing.Size(334, 30);
            this.c1cboSearchDiscipline.TextChanged += new System.EventHandler(this.searchInput_TextChanged);
            this.grpFindAgency.Controls.Add(this.c1cboSearchDiscipline);
            // label18
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(10, 140);
            this.label18.Size = new System.Drawing.Size(138, 26);
            this.label18.Text = "State:";
            this.grpFindAgency.Controls.Add(this.label18);
            // c1cboSearchState
            this.c1cboSearchState.Name = "c1cboSearchState";
            this.c1cboSearchState.Location = new System.Drawing.Point(150, 137);
            this.c1cboSearchState.Size = new System.Drawing.Size(334, 30);
            this.c1cboSearchState.TextChanged += new System.EventHandler(this.searchInput_TextChanged);
            this.c1cboSearchState.SelectedValueChanged += new System.EventHandler(this.c1cboSearchState_SelectedValueChanged);
            this.grpFindAgency.Controls.Add(this.c1cboSearchState);
            // label16
            this.label16.Name = "label16";
            this.label16.Location = new System.Drawing.Point(10, 176);
            this.label16.Size = new System.Drawing.Size(138, 26);
            this.label16.Text = "Jurisdiction:";
            this.grpFindAgency.Controls.Add(this.label16);
            // c1cboSearchLocation
            this.c1cboSearchLocation.Name = "c1cboSearchLocation";
            this.c1cboSearchLocation.Location = new System.Drawing.Point(150, 173);
            this.c1cboSearchLocation.Size = new System.Drawing.Size(334, 30);
            this.c1cboSearchLocation.TextChanged += new System.EventHandler(this.searchInput_TextChanged);
            this.c1cboSearchLocation.SelectedValueChanged += new System.EventHandler(this.c1cboLocation_SelectedValueChanged);
            this.grpFindAgency.Controls.Add(this.c1cboSearchLocation);
            // chkIncludeInactive
            this.chkIncludeInactive.Name = "chkIncludeInactive";
            this.chkIncludeInactive.Location = new System.Drawing.Point(10, 214);
            this.chkIncludeInactive.Size = new System.Drawing.Size(200, 30);
            this.chkIncludeInactive.Text = "Include Inactive";
            this.grpFindAgency.Controls.Add(this.chkIncludeInactive);
            // cmdAgencySearch
            this.cmdAgencySearch.Name = "cmdAgencySearch";
            this.cmdAgencySearch.Location = new System.Drawing.Point(254, 210);
            this.cmdAgencySearch.Size = new System.Drawing.Size(112, 40);
            this.cmdAgencySearch.Text = "Search";
            this.cmdAgencySearch.Click += new System.EventHandler(this.cmdAgencySearch_Click);
            this.grpFindAgency.Controls.Add(this.cmdAgencySearch);
            // cmdAgencySearchClear
            this.cmdAgencySearchClear.Name = "cmdAgencySearchClear";
            this.cmdAgencySearchClear.Location = new System.Drawing.Point(372, 210);
            this.cmdAgencySearchClear.Size = new System.Drawing.Size(112, 40);
            this.cmdAgencySearchClear.Text = "Clear";
            this.cmdAgencySearchClear.Click += new System.EventHandler(this.cmdAgencySearchClear_Click);
            this.grpFindAgency.Controls.Add(this.cmdAgencySearchClear);
            // c1grdAgencies
            this.c1grdAgencies.Name = "c1grdAgencies";
            this.c1grdAgencies.Location = new System.Drawing.Point(8, 302);
            this.c1grdAgencies.Size = new System.Drawing.Size(494, 214);
            this.c1grdAgencies.ColumnInfo = "5,1,0,0,0,130,Columns:0{Name:\"agencyName\";Caption:\"Name\";}\t1{Name:\"shortName\";Caption:\"Short Name\";}\t" +
                "2{Name:\"state\";Caption:\"State\";}\t3{Name:\"jurisdiction\";Caption:\"Jurisdiction\";}\t4{Name:\"status\";Caption:\"Status\";}\t";
            this.c1grdAgencies.SelChange += new System.EventHandler(this.c1grdAgencies_SelChange);
            this.pnlAgencySearch.Controls.Add(this.c1grdAgencies);
            // lblSearchInfo
            this.lblSearchInfo.Name = "lblSearchInfo";
            this.lblSearchInfo.Location = new System.Drawing.Point(8, 520);
            this.lblSearchInfo.Size = new System.Drawing.Size(494, 26);
            this.lblSearchInfo.TextChanged += new System.EventHandler(this.label_TextChanged);
            this.pnlAgencySearch.Controls.Add(this.lblSearchInfo);
            // cmdShowProfile
            this.cmdShowProfile.Name = "cmdShowProfile";
            this.cmdShowProfile.Location = new System.Drawing.Point(8, 552);
            this.cmdShowProfile.Size = new System.Drawing.Size(160, 40);
            this.cmdShowProfile.Text = "Show Profile";
            this.cmdShowProfile.Click += new System.EventHandler(this.cmdShowProfile_Click);
            this.pnlAgencySearch.Controls.Add(this.cmdShowProfile);
            // cmdNewAgency
            this.cmdNewAgency.Name = "cmdNewAgency";
            this.cmdNewAgency.Location = new System.Drawing.Point(174, 552);
            this.cmdNewAgency.Size = new System.Drawing.Size(160, 40);
            this.cmdNewAgency.Text = "New Agency";
            this.cmdNewAgency.Click += new System.EventHandler(this.cmdNewAgency_Click);
            this.pnlAgencySearch.Controls.Add(this.cmdNewAgency);
            // cmdCancelAgencySearch
            this.cmdCancelAgencySearch.Name = "cmdCancelAgencySearch";
            this.cmdCancelAgencySearch.Location = new System.Drawing.Point(390, 552);
            this.cmdCancelAgencySearch.Size = new System.Drawing.Size(112, 40);
            this.cmdCancelAgencySearch.Text = "Cancel";
            this.cmdCancelAgencySearch.Click += new System.EventHandler(this.cmdCancelAgencySearch_Click);
            this.pnlAgencySearch.Controls.Add(this.cmdCancelAgencySearch);
            // pnlAgencyProfile
            this.pnlAgencyProfile.Name = "pnlAgencyProfile";
            this.pnlAgencyProfile.Location = new System.Drawing.Point(0, 0);
            this.pnlAgencyProfile.Size = new System.Drawing.Size(512, 601);
            this.pnlAgencyProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1dtpAgencyProfile.Controls.Add(this.pnlAgencyProfile);
            // c1DockTabAgencyProfile
            this.c1DockTabAgencyProfile.Name = "c1DockTabAgencyProfile";
            this.c1DockTabAgencyProfile.Location = new System.Drawing.Point(4, 4);
            this.c1DockTabAgencyProfile.Size = new System.Drawing.Size(504, 480);
            this.c1DockTabAgencyProfile.SelectedIndexChanging += new C1.Win.C1Command.SelectedIndexChangingEventHandler(this.c1DockTabAgencyProfile_SelectedIndexChanging);
            this.pnlAgencyProfile.Controls.Add(this.c1DockTabAgencyProfile);
            // label9
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(8, 488);
            this.label9.Size = new System.Drawing.Size(80, 26);
            this.label9.Text = "Status:";
            this.pnlAgencyProfile.Controls.Add(this.label9);
            // lblProfileStatus
            this.lblProfileStatus.Name = "lblProfileStatus";
            this.lblProfileStatus.Location = new System.Drawing.Point(90, 488);
            this.lblProfileStatus.Size = new System.Drawing.Size(150, 26);
            this.pnlAgencyProfile.Controls.Add(this.lblProfileStatus);
            // lblProfileInfo
            this.lblProfileInfo.Name = "lblProfileInfo";
            this.lblProfileInfo.Location = new System.Drawing.Point(8, 516);
            this.lblProfileInfo.Size = new System.Drawing.Size(494, 30);
            this.lblProfileInfo.TextChanged += new System.EventHandler(this.label_TextChanged);
            this.pnlAgencyProfile.Controls.Add(this.lblProfileInfo);
            // cmdSaveModifyProfile
            this.cmdSaveModifyProfile.Name = "cmdSaveModifyProfile";
            this.cmdSaveModifyProfile.Location = new System.Drawing.Point(8, 552);
            this.cmdSaveModifyProfile.Size = new System.Drawing.Size(112, 40);
            this.cmdSaveModifyProfile.Text = "Modify";
            this.cmdSaveModifyProfile.Click += new System.EventHandler(this.cmdSaveModifyProfile_Click);
            this.pnlAgencyProfile.Controls.Add(this.cmdSaveModifyProfile);
            // cmdDeactivate
            this.cmdDeactivate.Name = "cmdDeactivate";
            this.cmdDeactivate.Location = new System.Drawing.Point(126, 552);
            this.cmdDeactivate.Size = new System.Drawing.Size(130, 40);
            this.cmdDeactivate.Text = "Deactivate";
            this.cmdDeactivate.Click += new System.EventHandler(this.cmdDeactivate_Click);
            this.pnlAgencyProfile.Controls.Add(this.cmdDeactivate);
            // cmdCancelProfile
            this.cmdCancelProfile.Name = "cmdCancelProfile";
            this.cmdCancelProfile.Location = new System.Drawing.Point(390, 552);
            this.cmdCancelProfile.Size = new System.Drawing.Size(112, 40);
            this.cmdCancelProfile.Text = "Cancel";
            this.cmdCancelProfile.Click += new System.EventHandler(this.cmdCancelProfile_Click);
            this.pnlAgencyProfile.Controls.Add(this.cmdCancelProfile);
            // c1dtpInfo
            this.c1dtpInfo.Name = "c1dtpInfo";
            this.c1dtpInfo.Location = new System.Drawing.Point(1, 34);
            this.c1dtpInfo.Size = new System.Drawing.Size(502, 445);
            this.c1dtpInfo.Text = "Info";
            this.c1DockTabAgencyProfile.Controls.Add(this.c1dtpInfo);
            // pnlInfo
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlInfo.Size = new System.Drawing.Size(502, 445);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1dtpInfo.Controls.Add(this.pnlInfo);
            // c1dtpRoles
            this.c1dtpRoles.Name = "c1dtpRoles";
            this.c1dtpRoles.Location = new System.Drawing.Point(1, 34);
            this.c1dtpRoles.Size = new System.Drawing.Size(502, 445);
            this.c1dtpRoles.Text = "Roles";
            this.c1DockTabAgencyProfile.Controls.Add(this.c1dtpRoles);
            // pnlRoles
            this.pnlRoles.Name = "pnlRoles";
            this.pnlRoles.Location = new System.Drawing.Point(0, 0);
            this.pnlRoles.Size = new System.Drawing.Size(502, 445);
            this.pnlRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1dtpRoles.Controls.Add(this.pnlRoles);
            // c1dtpSkills
            this.c1dtpSkills.Name = "c1dtpSkills";
            this.c1dtpSkills.Location = new System.Drawing.Point(1, 34);
            this.c1dtpSkills.Size = new System.Drawing.Size(502, 445);
            this.c1dtpSkills.Text = "Skills";
            this.c1DockTabAgencyProfile.Controls.Add(this.c1dtpSkills);
            // pnlSkills
            this.pnlSkills.Name = "pnlSkills";
            this.pnlSkills.Location = new System.Drawing.Point(0, 0);
            this.pnlSkills.Size = new System.Drawing.Size(502, 445);
            this.pnlSkills.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1dtpSkills.Controls.Add(this.pnlSkills);
            // c1dtpLESettings
            this.c1dtpLESettings.Name = "c1dtpLESettings";
            this.c1dtpLESettings.Location = new System.Drawing.Point(1, 34);
            this.c1dtpLESettings.Size = new System.Drawing.Size(502, 445);
            this.c1dtpLESettings.Text = "LE Settings";
            this.c1DockTabAgencyProfile.Controls.Add(this.c1dtpLESettings);
            // pnlLESettings
            this.pnlLESettings.Name = "pnlLESettings";
            this.pnlLESettings.Location = new System.Drawing.Point(0, 0);
            this.pnlLESettings.Size = new System.Drawing.Size(502, 445);
            this.pnlLESettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1dtpLESettings.Controls.Add(this.pnlLESettings);
            // label4
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(6, 9);
            this.label4.Size = new System.Drawing.Size(140, 26);
            this.label4.Text = "Name:";
            this.pnlInfo.Controls.Add(this.label4);
            // txtAgencyName
            this.txtAgencyName.Name = "txtAgencyName";
            this.txtAgencyName.Location = new System.Drawing.Point(150, 6);
            this.txtAgencyName.Size = new System.Drawing.Size(330, 28);
            this.pnlInfo.Controls.Add(this.txtAgencyName);
            // label6
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(6, 40);
            this.label6.Size = new System.Drawing.Size(140, 26);
            this.label6.Text = "Short Name:";
            this.pnlInfo.Controls.Add(this.label6);
            // txtAgencyShortName
            this.txtAgencyShortName.Name = "txtAgencyShortName";
            this.txtAgencyShortName.Location = new System.Drawing.Point(150, 37);
            this.txtAgencyShortName.Size = new System.Drawing.Size(330, 28);
            this.pnlInfo.Controls.Add(this.txtAgencyShortName);
            // label21
            this.label21.Name = "label21";
            this.label21.Location = new System.Drawing.Point(6, 71);
            this.label21.Size = new System.Drawing.Size(140, 26);
            this.label21.Text = "Description:";
            this.pnlInfo.Controls.Add(this.label21);
            // txtAgencyDescr
            this.txtAgencyDescr.Name = "txtAgencyDescr";
            this.txtAgencyDescr.Location = new System.Drawing.Point(150, 68);
            this.txtAgencyDescr.Size = new System.Drawing.Size(330, 28);
            this.pnlInfo.Controls.Add(this.txtAgencyDescr);
            // label11
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(6, 102);
            this.label11.Size = new System.Drawing.Size(140, 26);
            this.label11.Text = "Phone:";
            this.pnlInfo.Controls.Add(this.label11);
            // txtAgencyPhoneNo1
            this.txtAgencyPhoneNo1.Name = "txtAgencyPhoneNo1";
            this.txtAgencyPhoneNo1.Location = new System.Drawing.Point(150, 99);
            this.txtAgencyPhoneNo1.Size = new System.Drawing.Size(60, 28);
            this.txtAgencyPhoneNo1.TextChanged += new System.EventHandler(this.txtAgencyPhoneNo1_TextChanged);
            this.pnlInfo.Controls.Add(this.txtAgencyPhoneNo1);
            // txtAgencyPhoneNo2
            this.txtAgencyPhoneNo2.Name = "txtAgencyPhoneNo2";
            this.txtAgencyPhoneNo2.Location = new System.Drawing.Point(220, 99);
            this.txtAgencyPhoneNo2.Size = new System.Drawing.Size(60, 28);
            this.txtAgencyPhoneNo2.TextChanged += new System.EventHandler(this.txtAgencyPhoneNo2_TextChanged);
            this.pnlInfo.Controls.Add(this.txtAgencyPhoneNo2);
            // txtAgencyPhoneNo3
            this.txtAgencyPhoneNo3.Name = "txtAgencyPhoneNo3";
            this.txtAgencyPhoneNo3.Location = new System.Drawing.Point(290, 99);
            this.txtAgencyPhoneNo3.Size = new System.Drawing.Size(70, 28);
            this.txtAgencyPhoneNo3.TextChanged += new System.EventHandler(this.txtAgencyPhoneNo3_TextChanged);
            this.pnlInfo.Controls.Add(this.txtAgencyPhoneNo3);
            // label20
            this.label20.Name = "label20";
            this.label20.Location = new System.Drawing.Point(6, 133);
            this.label20.Size = new System.Drawing.Size(140, 26);
            this.label20.Text = "2nd Phone:";
            this.pnlInfo.Controls.Add(this.label20);
            // txtAgency2ndPhoneNo1
            this.txtAgency2ndPhoneNo1.Name = "txtAgency2ndPhoneNo1";
            this.txtAgency2ndPhoneNo1.Location = new System.Drawing.Point(150, 130);
            this.txtAgency2ndPhoneNo1.Size = new System.Drawing.Size(60, 28);
            this.txtAgency2ndPhoneNo1.TextChanged += new System.EventHandler(this.txtAgency2ndPhoneNo1_TextChanged);
            this.pnlInfo.Controls.Add(this.txtAgency2ndPhoneNo1);
            // txtAgency2ndPhoneNo2
            this.txtAgency2ndPhoneNo2.Name = "txtAgency2ndPhoneNo2";
            this.txtAgency2ndPhoneNo2.Location = new System.Drawing.Point(220, 130);
            this.txtAgency2ndPhoneNo2.Size = new System.Drawing.Size(60, 28);
            this.txtAgency2ndPhoneNo2.TextChanged += new System.EventHandler(this.txtAgency2ndPhoneNo2_TextChanged);
            this.pnlInfo.Controls.Add(this.txtAgency2ndPhoneNo2);
            // txtAgency2ndPhoneNo3
            this.txtAgency2ndPhoneNo3.Name = "txtAgency2ndPhoneNo3";
            this.txtAgency2ndPhoneNo3.Location = new System.Drawing.Point(290, 130);
            this.txtAgency2ndPhoneNo3.Size = new System.Drawing.Size(70, 28);
            this.pnlInfo.Controls.Add(this.txtAgency2ndPhoneNo3);
            // label26
            this.label26.Name = "label26";
            this.label26.Location = new System.Drawing.Point(6, 164);
            this.label26.Size = new System.Drawing.Size(140, 26);
            this.label26.Text = "Fax:";
            this.pnlInfo.Controls.Add(this.label26);
            // txtAgencyFaxNo1
            this.txtAgencyFaxNo1.Name = "txtAgencyFaxNo1";
            this.txtAgencyFaxNo1.Location = new System.Drawing.Point(150, 161);
            this.txtAgencyFaxNo1.Size = new System.Drawing.Size(60, 28);
            this.txtAgencyFaxNo1.TextChanged += new System.EventHandler(this.txtAgencyFaxNo1_TextChanged);
            this.pnlInfo.Controls.Add(this.txtAgencyFaxNo1);
            // txtAgencyFaxNo2
            this.txtAgencyFaxNo2.Name = "txtAgencyFaxNo2";
            this.txtAgencyFaxNo2.Location = new System.Drawing.Point(220, 161);
            this.txtAgencyFaxNo2.Size = new System.Drawing.Size(60, 28);
            this.txtAgencyFaxNo2.TextChanged += new System.EventHandler(this.txtAgencyFaxNo2_TextChanged);
            this.pnlInfo.Controls.Add(this.txtAgencyFaxNo2);
            // txtAgencyFaxNo3
            this.txtAgencyFaxNo3.Name = "txtAgencyFaxNo3";
            this.txtAgencyFaxNo3.Location = new System.Drawing.Point(290, 161);
            this.txtAgencyFaxNo3.Size = new System.Drawing.Size(70, 28);
            this.txtAgencyFaxNo3.TextChanged += new System.EventHandler(this.txtAgencyFaxNo3_TextChanged);
            this.pnlInfo.Controls.Add(this.txtAgencyFaxNo3);
            // label7
            this.label7.Name = "label7";
            this.label7.Location = new System.Drawing.Point(6, 195);
            this.label7.Size = new System.Drawing.Size(140, 26);
            this.label7.Text = "Address:";
            this.pnlInfo.Controls.Add(this.label7);
            // txtAgencyAddress
            this.txtAgencyAddress.Name = "txtAgencyAddress";
            this.txtAgencyAddress.Location = new System.Drawing.Point(150, 192);
            this.txtAgencyAddress.Size = new System.Drawing.Size(330, 28);
            this.pnlInfo.Controls.Add(this.txtAgencyAddress);
            // label8
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(6, 226);
            this.label8.Size = new System.Drawing.Size(140, 26);
            this.label8.Text = "City:";
            this.pnlInfo.Controls.Add(this.label8);
            // txtAgencyCity
            this.txtAgencyCity.Name = "txtAgencyCity";
            this.txtAgencyCity.Location = new System.Drawing.Point(150, 223);
            this.txtAgencyCity.Size = new System.Drawing.Size(330, 28);
            this.pnlInfo.Controls.Add(this.txtAgencyCity);
            // label22
            this.label22.Name = "label22";
            this.label22.Location = new System.Drawing.Point(6, 257);
            this.label22.Size = new System.Drawing.Size(140, 26);
            this.label22.Text = "State:";
            this.pnlInfo.Controls.Add(this.label22);
            // c1cboAgencyState
            this.c1cboAgencyState.Name = "c1cboAgencyState";
            this.c1cboAgencyState.Location = new System.Drawing.Point(150, 254);
            this.c1cboAgencyState.Size = new System.Drawing.Size(330, 28);
            this.pnlInfo.Controls.Add(this.c1cboAgencyState);
            // label10
            this.label10.Name = "label10";
            this.label10.Location = new System.Drawing.Point(6, 288);
            this.label10.Size = new System.Drawing.Size(140, 26);
            this.label10.Text = "Zip:";
            this.pnlInfo.Controls.Add(this.label10);
            // txtAgencyZip
            this.txtAgencyZip.Name = "txtAgencyZip";
            this.txtAgencyZip.Location = new System.Drawing.Point(150, 285);
            this.txtAgencyZip.Size = new System.Drawing.Size(330, 28);
            this.pnlInfo.Controls.Add(this.txtAgencyZip);
            // lblModifyUserUserIdLbl
            this.lblModifyUserUserIdLbl.Name = "lblModifyUserUserIdLbl";
            this.lblModifyUserUserIdLbl.Location = new System.Drawing.Point(6, 319);
            this.lblModifyUserUserIdLbl.Size = new System.Drawing.Size(140, 26);
            this.lblModifyUserUserIdLbl.Text = "Web Domain:";
            this.pnlInfo.Controls.Add(this.lblModifyUserUserIdLbl);
            // lblWebDomain
            this.lblWebDomain.Name = "lblWebDomain";
            this.lblWebDomain.Location = new System.Drawing.Point(150, 319);
            this.lblWebDomain.Size = new System.Drawing.Size(330, 26);
            this.pnlInfo.Controls.Add(this.lblWebDomain);
            // grpJurisdiction
            this.grpJurisdiction.Name = "grpJurisdiction";
            this.grpJurisdiction.Location = new System.Drawing.Point(6, 347);
            this.grpJurisdiction.Size = new System.Drawing.Size(486, 93);
            this.grpJurisdiction.Text = "Jurisdiction";
            this.pnlInfo.Controls.Add(this.grpJurisdiction);
            // label24
            this.label24.Name = "label24";
            this.label24.Location = new System.Drawing.Point(6, 24);
            this.label24.Size = new System.Drawing.Size(70, 26);
            this.label24.Text = "State:";
            this.grpJurisdiction.Controls.Add(this.label24);
            // c1cboJurisdictionState
            this.c1cboJurisdictionState.Name = "c1cboJurisdictionState";
            this.c1cboJurisdictionState.Location = new System.Drawing.Point(78, 21);
            this.c1cboJurisdictionState.Size = new System.Drawing.Size(150, 30);
            this.c1cboJurisdictionState.SelectedValueChanged += new System.EventHandler(this.c1cboJurisdictionState_SelectedValueChanged);
            this.grpJurisdiction.Controls.Add(this.c1cboJurisdictionState);
            // label5
            this.label5.Name = "label5";
            this.label5.Location = new System.Drawing.Point(236, 24);
            this.label5.Size = new System.Drawing.Size(96, 26);
            this.label5.Text = "Discipline:";
            this.grpJurisdiction.Controls.Add(this.label5);
            // c1cboJurisdictionDiscipline
            this.c1cboJurisdictionDiscipline.Name = "c1cboJurisdictionDiscipline";
            this.c1cboJurisdictionDiscipline.Location = new System.Drawing.Point(334, 21);
            this.c1cboJurisdictionDiscipline.Size = new System.Drawing.Size(146, 30);
            this.grpJurisdiction.Controls.Add(this.c1cboJurisdictionDiscipline);
            // label23
            this.label23.Name = "label23";
            this.label23.Location = new System.Drawing.Point(6, 56);
            this.label23.Size = new System.Drawing.Size(110, 26);
            this.label23.Text = "Jurisdiction:";
            this.grpJurisdiction.Controls.Add(this.label23);
            // c1cboJurisdictionLocation
            this.c1cboJurisdictionLocation.Name = "c1cboJurisdictionLocation";
            this.c1cboJurisdictionLocation.Location = new System.Drawing.Point(118, 53);
            this.c1cboJurisdictionLocation.Size = new System.Drawing.Size(362, 30);
            this.c1cboJurisdictionLocation.SelectedValueChanged += new System.EventHandler(this.c1cboLocation_SelectedValueChanged);
            this.grpJurisdiction.Controls.Add(this.c1cboJurisdictionLocation);
            // label12
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(6, 6);
            this.label12.Size = new System.Drawing.Size(210, 26);
            this.label12.Text = "Available Roles";
            this.pnlRoles.Controls.Add(this.label12);
            // label13
            this.label13.Name = "label13";
            this.label13.Location = new System.Drawing.Point(286, 6);
            this.label13.Size = new System.Drawing.Size(210, 26);
            this.label13.Text = "Selected Roles";
            this.pnlRoles.Controls.Add(this.label13);
            // lstRolesList
            this.lstRolesList.Name = "lstRolesList";
            this.lstRolesList.Location = new System.Drawing.Point(6, 34);
            this.lstRolesList.Size = new System.Drawing.Size(210, 400);
            this.pnlRoles.Controls.Add(this.lstRolesList);
            // lstSelRolesList
            this.lstSelRolesList.Name = "lstSelRolesList";
            this.lstSelRolesList.Location = new System.Drawing.Point(286, 34);
            this.lstSelRolesList.Size = new System.Drawing.Size(210, 400);
            this.pnlRoles.Controls.Add(this.lstSelRolesList);
            // cmdRolesAdd
            this.cmdRolesAdd.Name = "cmdRolesAdd";
            this.cmdRolesAdd.Location = new System.Drawing.Point(222, 150);
            this.cmdRolesAdd.Size = new System.Drawing.Size(58, 40);
            this.cmdRolesAdd.Text = ">>";
            this.cmdRolesAdd.Click += new System.EventHandler(this.cmdRolesAdd_Click);
            this.pnlRoles.Controls.Add(this.cmdRolesAdd);
            // cmdRolesRemove
            this.cmdRolesRemove.Name = "cmdRolesRemove";
            this.cmdRolesRemove.Location = new System.Drawing.Point(222, 200);
            this.cmdRolesRemove.Size = new System.Drawing.Size(58, 40);
            this.cmdRolesRemove.Text = "<<";
            this.cmdRolesRemove.Click += new System.EventHandler(this.cmdRolesRemove_Click);
            this.pnlRoles.Controls.Add(this.cmdRolesRemove);
            // label14
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(6, 6);
            this.label14.Size = new System.Drawing.Size(210, 26);
            this.label14.Text = "Available Skills";
            this.pnlSkills.Controls.Add(this.label14);
            // label15
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(286, 6);
            this.label15.Size = new System.Drawing.Size(210, 26);
            this.label15.Text = "Selected Skills";
            this.pnlSkills.Controls.Add(this.label15);
            // lstSkillsList
            this.lstSkillsList.Name = "lstSkillsList";
            this.lstSkillsList.Location = new System.Drawing.Point(6, 34);
            this.lstSkillsList.Size = new System.Drawing.Size(210, 400);
            this.pnlSkills.Controls.Add(this.lstSkillsList);
            // lstSelSkillsList
            this.lstSelSkillsList.Name = "lstSelSkillsList";
            this.lstSelSkillsList.Location = new System.Drawing.Point(286, 34);
            this.lstSelSkillsList.Size = new System.Drawing.Size(210, 400);
            this.pnlSkills.Controls.Add(this.lstSelSkillsList);
            // cmdSkillsAdd
            this.cmdSkillsAdd.Name = "cmdSkillsAdd";
            this.cmdSkillsAdd.Location = new System.Drawing.Point(222, 150);
            this.cmdSkillsAdd.Size = new System.Drawing.Size(58, 40);
            this.cmdSkillsAdd.Text = ">>";
            this.cmdSkillsAdd.Click += new System.EventHandler(this.cmdSkillsAdd_Click);
            this.pnlSkills.Controls.Add(this.cmdSkillsAdd);
            // cmdSkillsRemove
            this.cmdSkillsRemove.Name = "cmdSkillsRemove";
            this.cmdSkillsRemove.Location = new System.Drawing.Point(222, 200);
            this.cmdSkillsRemove.Size = new System.Drawing.Size(58, 40);
            this.cmdSkillsRemove.Text = "<<";
            this.cmdSkillsRemove.Click += new System.EventHandler(this.cmdSkillsRemove_Click);
            this.pnlSkills.Controls.Add(this.cmdSkillsRemove);
            // label39
            this.label39.Name = "label39";
            this.label39.Location = new System.Drawing.Point(6, 6);
            this.label39.Size = new System.Drawing.Size(200, 26);
            this.label39.Text = "ORIs";
            this.pnlLESettings.Controls.Add(this.label39);
            // lstOris
            this.lstOris.Name = "lstOris";
            this.lstOris.Location = new System.Drawing.Point(6, 34);
            this.lstOris.Size = new System.Drawing.Size(200, 400);
            this.lstOris.SelectedIndexChanged += new System.EventHandler(this.lstOris_SelectedIndexChanged);
            this.pnlLESettings.Controls.Add(this.lstOris);
            // lblNewOri
            this.lblNewOri.Name = "lblNewOri";
            this.lblNewOri.Location = new System.Drawing.Point(214, 6);
            this.lblNewOri.Size = new System.Drawing.Size(280, 26);
            this.lblNewOri.Text = "New ORI";
            this.pnlLESettings.Controls.Add(this.lblNewOri);
            // label19
            this.label19.Name = "label19";
            this.label19.Location = new System.Drawing.Point(214, 40);
            this.label19.Size = new System.Drawing.Size(280, 26);
            this.label19.Text = "ORI:";
            this.pnlLESettings.Controls.Add(this.label19);
            // txtOri
            this.txtOri.Name = "txtOri";
            this.txtOri.Location = new System.Drawing.Point(214, 68);
            this.txtOri.Size = new System.Drawing.Size(280, 30);
            this.pnlLESettings.Controls.Add(this.txtOri);
            // label17
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(214, 104);
            this.label17.Size = new System.Drawing.Size(280, 26);
            this.label17.Text = "Description:";
            this.pnlLESettings.Controls.Add(this.label17);
            // txtOriDescr
            this.txtOriDescr.Name = "txtOriDescr";
            this.txtOriDescr.Location = new System.Drawing.Point(214, 132);
            this.txtOriDescr.Size = new System.Drawing.Size(280, 30);
            this.pnlLESettings.Controls.Add(this.txtOriDescr);
            // label25
            this.label25.Name = "label25";
            this.label25.Location = new System.Drawing.Point(214, 168);
            this.label25.Size = new System.Drawing.Size(280, 26);
            this.label25.Text = "Type:";
            this.pnlLESettings.Controls.Add(this.label25);
            // c1cboOriType
            this.c1cboOriType.Name = "c1cboOriType";
            this.c1cboOriType.Location = new System.Drawing.Point(214, 196);
            this.c1cboOriType.Size = new System.Drawing.Size(280, 30);
            this.pnlLESettings.Controls.Add(this.c1cboOriType);
            // cmdAddNewOri
            this.cmdAddNewOri.Name = "cmdAddNewOri";
            this.cmdAddNewOri.Location = new System.Drawing.Point(214, 250);
            this.cmdAddNewOri.Size = new System.Drawing.Size(136, 40);
            this.cmdAddNewOri.Text = "Add New";
            this.cmdAddNewOri.Click += new System.EventHandler(this.cmdAddNewOri_Click);
            this.pnlLESettings.Controls.Add(this.cmdAddNewOri);
            // cmdSaveOri
            this.cmdSaveOri.Name = "cmdSaveOri";
            this.cmdSaveOri.Location = new System.Drawing.Point(358, 250);
            this.cmdSaveOri.Size = new System.Drawing.Size(136, 40);
            this.cmdSaveOri.Text = "Save ORI";
            this.cmdSaveOri.Click += new System.EventHandler(this.cmdSaveOri_Click);
            this.pnlLESettings.Controls.Add(this.cmdSaveOri);
            // cmdRemoveOri
            this.cmdRemoveOri.Name = "cmdRemoveOri";
            this.cmdRemoveOri.Location = new System.Drawing.Point(214, 298);
            this.cmdRemoveOri.Size = new System.Drawing.Size(136, 40);
            this.cmdRemoveOri.Text = "Remove";
            this.cmdRemoveOri.Click += new System.EventHandler(this.cmdRemoveOri_Click);
            this.pnlLESettings.Controls.Add(this.cmdRemoveOri);
            // AgencyAdminPane
            this.Name = "AgencyAdminPane";
            this.Size = new System.Drawing.Size(514, 636);
            this.Load += new System.EventHandler(this.AgencyAdminPane_Load);
            this.ResumeLayout(false);
        }
    }
}

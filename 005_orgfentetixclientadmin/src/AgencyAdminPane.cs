/*
 * Implements a Windows Forms admin pane for finding an agency and viewing or editing its profile.
 * On load it fills the lookup lists and combos and keeps the profile tab hidden. Clicking Show
 * Profile on a grid row queues a WIGetAgencyProfile work item. When that item completes, the
 * result is stored in myAgencyProfile and DisplayAgencyProfile fills the info, roles, skills and
 * ORI tabs, then switches to the profile tab. The Modify/Save button toggles between read-only and
 * edit mode, and on Save it creates or updates the agency depending on the status label. Location
 * combos that are still empty at load wait for CommonTasksManager's LocationsRefreshed event
 * before they are filled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using org.fentetix.client.common;
using org.fentetix.client.common.workItems;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using C1.Win.C1Command;
using log4net;
using C1.Win.C1FlexGrid;
using org.fentetix.client.ws;

namespace org.fentetix.client.admin
{
  public partial class AgencyAdminPane : AdminPane
  {
    private C1.Win.C1Command.C1DockingTabPage c1dtpAgencySearch;
    private System.Windows.Forms.Panel pnlAgencySearch;
    private System.Windows.Forms.Label label60;
    private System.Windows.Forms.GroupBox grpFindAgency;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtSearchName;
    private org.fentetix.client.gui.GraphicalButton cmdAgencySearchClear;
    private System.Windows.Forms.Label label3;
    private org.fentetix.client.gui.GraphicalButton cmdAgencySearch;
    private System.Windows.Forms.Label label2;
    private C1.Win.C1List.C1Combo c1cboSearchLocation;
    private C1.Win.C1List.C1Combo c1cboSearchState;
    private System.Windows.Forms.TextBox txtSearchShortName;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label lblSearchInfo;
    private C1.Win.C1Command.C1DockingTabPage c1dtpAgencyProfile;
    private System.Windows.Forms.Panel pnlAgencyProfile;
    private C1.Win.C1Command.C1DockingTab c1DockTabAgencyProfile;
    private C1.Win.C1Command.C1DockingTabPage c1dtpRoles;
    private System.Windows.Forms.Panel pnlRoles;
    private System.Windows.Forms.ListBox lstRolesList;
    private org.fentetix.client.gui.GraphicalButton cmdRolesRemove;
    private System.Windows.Forms.ListBox lstSelRolesList;
    private System.Windows.Forms.Label label12;
    private org.fentetix.client.gui.GraphicalButton cmdRolesAdd;
    private System.Windows.Forms.Label label13;
    private C1.Win.C1Command.C1DockingTabPage c1dtpSkills;
    private System.Windows.Forms.Panel pnlSkills;
    private System.Windows.Forms.ListBox lstSelSkillsList;
    private System.Windows.Forms.ListBox lstSkillsList;
    private System.Windows.Forms.Label label14;
    private org.fentetix.client.gui.GraphicalButton cmdSkillsRemove;
    private org.fentetix.client.gui.GraphicalButton cmdSkillsAdd;
    private System.Windows.Forms.Label label15;
    private C1.Win.C1Command.C1DockingTabPage c1dtpLESettings;
    private System.Windows.Forms.Panel pnlLESettings;
    private C1.Win.C1Command.C1DockingTabPage c1dtpInfo;
    private System.Windows.Forms.Panel pnlInfo;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.TextBox txtAgencyDescr;
    private C1.Win.C1List.C1Combo c1cboAgencyState;
    private System.Windows.Forms.Label label22;
    internal C1.Win.C1Command.C1DockingTab c1DockTabAgencyAdmin;
    private org.fentetix.client.gui.GraphicalButton cmdShowProfile;
    private System.Windows.Forms.CheckBox chkIncludeInactive;
    private System.Windows.Forms.ErrorProvider agencyNameErrorProvider;
    private System.Windows.Forms.ErrorProvider agencyShortNameErrorProvider;
    private System.Windows.Forms.ErrorProvider contactNumberErrorProvider;
    private System.Windows.Forms.ErrorProvider contactNumber2ErrorProvider;
    private System.Windows.Forms.ErrorProvider faxNumberErrorProvider;
    private System.Windows.Forms.ErrorProvider jurisdictionStateErrorProvider;
    private System.Windows.Forms.ErrorProvider jurisdictionLocationErrorProvider;
    private System.Windows.Forms.ErrorProvider disciplineErrorProvider;
    private System.Windows.Forms.ErrorProvider oriErrorProvider;
    /// <summary>
    /// Holds the profile from the most recent completed profile work item with a non-null result.
    /// DisplayLocalProfile copies fields out of it, and DisplayAgencyProfile reads its status to
    /// choose the button states.
    /// </summary>
    private org.fentetix.client.ws.AgencyAdminAPI.AgencyProfile myAgencyProfile;
    private org.fentetix.client.common.ListItem[] myAllRoles;
    private org.fentetix.client.common.ListItem[] myAllSkills;
    private C1.Win.C1FlexGrid.C1FlexGrid c1grdAgencies;
    private C1.Win.C1List.C1Combo c1cboSearchDiscipline;
    private System.Windows.Forms.TextBox txtAgencyPhoneNo2;
    private System.Windows.Forms.TextBox txtAgencyPhoneNo3;
    private System.Windows.Forms.TextBox txtAgencyPhoneNo1;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox txtAgencyZip;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox txtAgencyCity;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TextBox txtAgencyShortName;
    private System.Windows.Forms.TextBox txtAgencyAddress;
    private System.Windows.Forms.TextBox txtAgencyName;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.GroupBox grpJurisdiction;
    private C1.Win.C1List.C1Combo c1cboJurisdictionState;
    private System.Windows.Forms.Label label24;
    private C1.Win.C1List.C1Combo c1cboJurisdictionLocation;
    private System.Windows.Forms.Label label23;
    private C1.Win.C1List.C1Combo c1cboJurisdictionDiscipline;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label lblWebDomain;
    private System.Windows.Forms.Label lblModifyUserUserIdLbl;
    private System.Windows.Forms.TextBox txtAgency2ndPhoneNo2;
    private System.Windows.Forms.TextBox txtAgency2ndPhoneNo3;
    private System.Windows.Forms.TextBox txtAgency2ndPhoneNo1;
    private System.Windows.Forms.Label label20;
    private org.fentetix.client.gui.GraphicalButton cmdAddNewOri;
    private System.Windows.Forms.ListBox lstOris;
    private System.Windows.Forms.Label lblNewOri;
    private org.fentetix.client.gui.GraphicalButton cmdRemoveOri;
    private org.fentetix.client.gui.GraphicalButton cmdSaveOri;
    private System.Windows.Forms.TextBox txtOriDescr;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.TextBox txtOri;
    private System.Windows.Forms.Label label19;
    private bool myEditingOri = false;
    private System.Windows.Forms.Label label25;
    private C1.Win.C1List.C1Combo c1cboOriType;
    private System.Windows.Forms.Label label39;
    private org.fentetix.client.gui.GraphicalButton cmdCancelAgencySearch;
    private System.Windows.Forms.Label lblProfileInfo;
    private org.fentetix.client.gui.GraphicalButton cmdDeactivate;
    private org.fentetix.client.gui.GraphicalButton cmdSaveModifyProfile;
    private org.fentetix.client.gui.GraphicalButton cmdCancelProfile;
    private System.Windows.Forms.Label lblProfileStatus;
    private System.Windows.Forms.Label label9;
    private org.fentetix.client.gui.GraphicalButton cmdNewAgency;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.TextBox txtAgencyFaxNo2;
    private System.Windows.Forms.TextBox txtAgencyFaxNo3;
    private System.Windows.Forms.TextBox txtAgencyFaxNo1;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// One logger shared by all instances, named after the declaring type, which is found by
    /// reflection on the current method.
    /// </summary>
    private static readonly ILog myLog = LogManager.GetLogger
    (System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

    public AgencyAdminPane()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

    }


    /// <summary>
    /// Anchors each of the six content panels through Utils, so the panels resize with their tab
    /// pages.
    /// </summary>
    protected internal override void AnchorPanels()
    {
      Utils.AnchorPanel(pnlInfo);
      Utils.AnchorPanel(pnlAgencyProfile);
      Utils.AnchorPanel(pnlRoles);
      Utils.AnchorPanel(pnlAgencySearch);
      Utils.AnchorPanel(pnlLESettings);
      Utils.AnchorPanel(pnlSkills);
    }

    protected internal override void AnchorAdminPaneCtr()
    {
      // Anchoring all four sides makes both the outer tab control and the pane itself stretch when
      // their parent is resized, rather than keeping a fixed size.
      this.c1DockTabAgencyAdmin.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    }


    /// <summary>
    /// The lookup data (disciplines, roles, skills) is loaded before the combos are styled and
    /// filled. The profile tab stays hidden until a profile has actually been displayed.
    /// </summary>
    private void AgencyAdminPane_Load(object sender, EventArgs e)
    {

      GetAllDisciplines();
      GetAllRoles();
      GetAllSkills();

      InitializeErrorProviders();

      c1dtpAgencyProfile.TabVisible = false;

      Utils.SetC1GrdLook(c1grdAgencies);

      Utils.SetC1CboLook(c1cboAgencyState);
      Utils.SetC1CboLook(c1cboJurisdictionLocation);
      Utils.SetC1CboLook(c1cboJurisdictionDiscipline);
      Utils.SetC1CboLook(c1cboJurisdictionState);
      Utils.SetC1CboLook(c1cboOriType);
      Utils.SetC1CboLook(c1cboSearchLocation);
      Utils.SetC1CboLook(c1cboSearchDiscipline);
      Utils.SetC1CboLook(c1cboSearchState);

      // Forces the search tab to be the first tab shown before the combos are populated.
      c1DockTabAgencyAdmin.SelectedIndex = 0;
      PopulateStatesCombos();
      PopulateLocationCombos();
      PopulateOriTypeCombo();

      HandleAgencyProfileControls();

      OpenCurrentTask();


      // Show Profile starts disabled, so it cannot be clicked before a grid row has been chosen;
      // cmdShowProfile_Click disables it again if no data row is selected.
      cmdShowProfile.Enabled = false;
    }

    /// <summary>
    /// The jurisdiction state combo is filled from the states the service reports, shown by
    /// stateName with stateId as the value. The search and agency-address state combos are filled
    /// instead from data\States.xml under the startup folder, using descr as the text and key as
    /// the value.
    /// </summary>
    private void PopulateStatesCombos()
    {
      try
      {
        Hashtable ht = CommonTasksManager.GetAllAvailableStates();

        ListItem[] stateItems = new ListItem[ht.Count];
        int idx = 0;
        // Items appear in the Hashtable's enumeration order, which is not sorted. The array is
        // sized from ht.Count, so it is filled exactly with no gaps.
        foreach (org.fentetix.client.ws.SearchAPI.Location region in ht.Values)
        {
          stateItems[idx++] = new ListItem(region.stateName, region.stateId);
        }

        Utils.PopulateC1Cbo(c1cboJurisdictionState, stateItems);
        Utils.PopulateC1CboWithXml(c1cboSearchState, Path.Combine(Application.StartupPath, "data\\States.xml"), "", "state", "descr", "key");
        Utils.PopulateC1CboWithXml(c1cboAgencyState, Path.Combine(Application.StartupPath, "data\\States.xml"), "", "state", "descr", "key");
      }
      catch (Exception ex)
      {
        // On any failure the error is logged and the combos keep whatever they held before, so
        // loading continues.
        myLog.Error("PopulateStatesCombos failed.", ex);
      }
    }

    /// <summary>
    /// Lists every OriType name, using the name as both display text and value. Enum.GetNames
    /// returns them ordered by their underlying values, so the combo follows that order.
    /// </summary>
    private void PopulateOriTypeCombo()
    {
      string[] names = Enum.GetNames(typeof(OriType));
      ListItem[] items = new ListItem[names.Length];
      int idx = 0;
      foreach (string name in names)
      {
        items[idx++] = new ListItem(name, name);
      }
      Utils.PopulateC1Cbo(c1cboOriType, items);
    }

    private void OpenCurrentTask()
    {
      switch (myCurrentAdminTask)
      {
        case AdminTasks.NoTask:
          break;
        case AdminTasks.AgencyAdministration:
          break;
        case AdminTasks.ResetPassword:
          break;
        case AdminTasks.CreateUser:
          break;
        case AdminTasks.GroupAdministration:
          break;
      }
    }

    /// <summary>
    /// Fills the search and jurisdiction location combos separately. Each one checks for itself
    /// whether location data is available yet.
    /// </summary>
    private void PopulateLocationCombos()
    {
      PopulateSearchLocationCbo();
      PopulateJurisdictionLocationCbo();
    }

    /// <summary>
    /// A blank first entry lets the user pick "no location". For example, 3 locations produce a
    /// 4-item array with the blank at index 0 and the locations copied in from index 1.
    /// </summary>
    private void PopulateSearchLocationCbo()
    {
      ListItem[] items = CommonTasksManager.GetGroupedByStateLocationsListItemArray();
      ListItem[] combinedItems = new ListItem[items.Length + 1];
      combinedItems[0] = new ListItem("", "");
      items.CopyTo(combinedItems, 1);
      // When there are no locations yet, the combo is disabled with a placeholder text, and the
      // pane subscribes to LocationsRefreshed so that AgencyAdminPane_LocationsRefreshed can fill
      // it later.
      if (items.Length > 0)
      {
        Utils.PopulateC1Cbo(c1cboSearchLocation, combinedItems);
        c1cboSearchLocation.Enabled = true;
      }
      else
      {
        c1cboSearchLocation.Enabled = false;
        c1cboSearchLocation.Text = "Retrieving data...";
        CommonTasksManager.GetInstance().LocationsRefreshed +=
          new CommonTasksManager.LocationsRefreshedEventHandler(AgencyAdminPane_LocationsRefreshed);
      }
    }

    /// <summary>
    /// Works the same way as PopulateSearchLocationCbo, but for the jurisdiction location combo on
    /// the profile info tab.
    /// </summary>
    private void PopulateJurisdictionLocationCbo()
    {
      ListItem[] items = CommonTasksManager.GetGroupedByStateLocationsListItemArray();
      ListItem[] combinedItems = new ListItem[items.Length + 1];
      combinedItems[0] = new ListItem("", "");
      items.CopyTo(combinedItems, 1);
      if (items.Length > 0)
      {
        Utils.PopulateC1Cbo(c1cboJurisdictionLocation, combinedItems);
        c1cboJurisdictionLocation.Enabled = true;
      }
      else
      {
        c1cboJurisdictionLocation.Enabled = false;
        c1cboJurisdictionLocation.Text = "Retrieving data...";
        CommonTasksManager.GetInstance().LocationsRefreshed +=
          new CommonTasksManager.LocationsRefreshedEventHandler(AgencyAdminPane_LocationsRefreshed);
      }
    }

    /// <summary>
    /// Runs when the shared location list is refreshed. The same combined array, with the blank
    /// entry first, is given to both location combos. If the list is still empty, both combos stay
    /// disabled and show "No Locations" instead of the retrieving placeholder.
    /// </summary>
    private void AgencyAdminPane_LocationsRefreshed(object sender, EventArgs e)
    {
      try
      {
        ListItem[] items = CommonTasksManager.GetGroupedByStateLocationsListItemArray();
        if (items.Length > 0)
        {
          ListItem[] combinedItems = new ListItem[items.Length + 1];
          combinedItems[0] = new ListItem("", "");
          items.CopyTo(combinedItems, 1);
          Utils.PopulateC1Cbo(c1cboSearchLocation, combinedItems);
          c1cboSearchLocation.Enabled = true;
          Utils.PopulateC1Cbo(c1cboJurisdictionLocation, combinedItems);
          c1cboJurisdictionLocation.Enabled = true;
        }
        else
        {
          c1cboSearchLocation.Enabled = false;
          c1cboSearchLocation.Text = "No Locations";
          c1cboJurisdictionLocation.Enabled = false;
          c1cboJurisdictionLocation.Text = "No Locations";
        }
      }
      catch (Exception ex)
      {
        myLog.Error("Exception frmAdmin_LocationsRefreshed.", ex);
      }
    }

    #region Event Handlers

    /// <summary>
    /// Returning to the search tab drops the open profile through CancelAgencyProfile, clears the
    /// sub-task, and makes the search button the default. On the profile tab no default button is
    /// set, so Enter does not trigger a search there.
    /// </summary>
    private void c1DockTabAgencyAdmin_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (c1DockTabAgencyAdmin.SelectedTab == c1dtpAgencySearch)
      {
        CancelAgencyProfile();
        myCurrentAdminSubTask = AdminSubTasks.NoTask;
        myDefaultButton = cmdAgencySearch;
      }
      if (c1DockTabAgencyAdmin.SelectedTab == c1dtpAgencyProfile)
      {
        myDefaultButton = null;
      }
    }

    #region Agency Search and List

    /// <summary>
    /// Clears the status label and then requests the profile of the grid's current row. The agency
    /// ID is read from that row's UserData.
    /// </summary>
    private void cmdShowProfile_Click(object sender, EventArgs e)
    {
      try
      {
        lblSearchInfo.ForeColor = Color.DarkBlue;
        lblSearchInfo.Text = "";
        // A current row below 1 means no data row is selected (row 0 is the grid's header row, and
        // -1 means no selection), so the button is disabled and nothing is requested.
        if (c1grdAgencies.Row < 1)
        {
          cmdShowProfile.Enabled = false;
          return;
        }
        lblSearchInfo.ForeColor = Color.DarkBlue;
        lblSearchInfo.Text = "Retrieving profile";
        GetAgencyProfile(c1grdAgencies.Rows[c1grdAgencies.Row].UserData.ToString());
      }
      catch (Exception ex)
      {
        myLog.Error("Exception in mybtnModifySys_Click.", ex);
      }
    }

    #endregion

    #endregion


    #region private methods
    /// <summary>
    /// Resets all four profile tabs: info fields, role lists, skill lists and the ORI editor.
    /// </summary>
    private void ClearAgencyProfileInput()
    {
      ClearAgencyInfo();
      ClearRoles();
      ClearSkills();
      ClearLeSettings();
    }

    private void ClearAgencyInfo()
    {
      try
      {
        txtAgencyName.Text = "";
        txtAgencyShortName.Text = "";

        txtAgencyDescr.Text = "";

        txtAgencyPhoneNo1.Text = "";
        txtAgencyPhoneNo2.Text = "";
        txtAgencyPhoneNo3.Text = "";

        txtAgency2ndPhoneNo1.Text = "";
        txtAgency2ndPhoneNo2.Text = "";
        txtAgency2ndPhoneNo3.Text = "";

        txtAgencyFaxNo1.Text = "";
        txtAgencyFaxNo2.Text = "";
        txtAgencyFaxNo3.Text = "";

        txtAgencyAddress.Text = "";

        txtAgencyCity.Text = "";

        // SelectedIndex -1 leaves the combos with no selection rather than selecting their first
        // item.
        c1cboAgencyState.SelectedIndex = -1;
        txtAgencyZip.Text = "";

        c1cboJurisdictionState.SelectedIndex = -1;
        c1cboJurisdictionLocation.SelectedIndex = -1;
        c1cboJurisdictionDiscipline.SelectedIndex = -1;
      }
      catch(Exception ex)
      {
        myLog.Error("ClearAgencyInfoScreen failed.",ex);
      }
    }

    private void ClearRoles()
    {
      lstRolesList.Items.Clear();
      lstSelRolesList.Items.Clear();
    }

    private void ClearSkills()
    {
      lstSkillsList.Items.Clear();
      lstSelSkillsList.Items.Clear();
    }

    /// <summary>
    /// Hides the new-ORI label, empties the ORI list, and blanks the ORI value, description and
    /// type inputs.
    /// </summary>
    private void ClearLeSettings()
    {
      lblNewOri.Visible = false;
      lstOris.Items.Clear();
      txtOri.Text = string.Empty;
      txtOriDescr.Text = string.Empty;
      c1cboOriType.SelectedIndex = -1;
    }

    /// <summary>
    /// Runs when the profile work item succeeds. A null result returns early, which leaves the
    /// stored profile unchanged and lblProfileInfo still showing "Retrieving Data...". The label is
    /// cleared only after DisplayAgencyProfile has run.
    /// </summary>
    private void wiGetAgencyProfile_OnWorkItemComplete(object sender, WorkItemEventArgs e)
    {
      try
      {
        if (e.Result == null) return;
        myAgencyProfile = (org.fentetix.client.ws.AgencyAdminAPI.AgencyProfile)e.Result;
        DisplayAgencyProfile();
        lblProfileInfo.ForeColor = Color.DarkBlue;
        lblProfileInfo.Text = "";
      }
      catch (Exception ex)
      {
        myLog.Error("wiGetAgencyProfile_OnWorkItemComplete failed.", ex);
      }
    }

    /// <summary>
    /// Copies myAgencyProfile into the controls. A null state, discipline, jurisdiction state or
    /// jurisdiction value clears that combo's selection, and a null phone or fax number blanks its
    /// three boxes. Roles and skills are rebuilt from the full lists, and each entry held by the
    /// profile is passed to SelectListBoxEntry with the available and selected list boxes.
    /// </summary>
    private void DisplayLocalProfile()
    {
      try
      {
        lblSearchInfo.Text = string.Empty;
        // The status text set here is what cmdSaveModifyProfile_Click later switches on to choose
        // between create and update.
        lblProfileStatus.Text = myAgencyProfile.agency.status;
        
        txtAgencyName.Text = myAgencyProfile.agency.agencyName;
        txtAgencyShortName.Text = myAgencyProfile.agency.agencyShortName;

        txtAgencyDescr.Text = myAgencyProfile.agency.agencyDiscription;

        txtAgencyAddress.Text = myAgencyProfile.agency.addressStreet;
        txtAgencyCity.Text = myAgencyProfile.agency.addressCity;
        txtAgencyZip.Text = myAgencyProfile.agency.addressZip;

        if(myAgencyProfile.agency.addressState != null)
          c1cboAgencyState.SelectedValue = myAgencyProfile.agency.addressState;
        else
          c1cboAgencyState.SelectedIndex = -1;
        
        if(myAgencyProfile.agency.disciplineId != null)
          c1cboJurisdictionDiscipline.SelectedValue = myAgencyProfile.agency.disciplineId;
        else
          c1cboJurisdictionDiscipline.SelectedIndex = -1;
        if(myAgencyProfile.agency.jurisdictionState != null)
          c1cboJurisdictionState.SelectedValue = myAgencyProfile.agency.jurisdictionState;
        else
          c1cboJurisdictionState.SelectedIndex = -1;
        
        if(myAgencyProfile.agency.jurisdiction != null)
          c1cboJurisdictionLocation.SelectedValue = myAgencyProfile.agency.jurisdiction;
        else
          c1cboJurisdictionLocation.SelectedIndex = -1;

        lblWebDomain.Text = myAgencyProfile.agency.domainName;

        if (myAgencyProfile.agency.agencyPhone != null)
        {
          ParsePhoneToTxtBoxes(myAgencyProfile.agency.agencyPhone, 
                   txtAgencyPhoneNo1, 
                   txtAgencyPhoneNo2,
                   txtAgencyPhoneNo3);
        }
        else
        {
          txtAgencyPhoneNo1.Text = "";
          txtAgencyPhoneNo2.Text = "";
          txtAgencyPhoneNo3.Text = "";
        }

        if (myAgencyProfile.agency.agencyAlternatePhone != null)
        {
          ParsePhoneToTxtBoxes(myAgencyProfile.agency.agencyAlternatePhone, 
            txtAgency2ndPhoneNo1,
            txtAgency2ndPhoneNo2,
            txtAgency2ndPhoneNo3);
        }
        else
        {
          txtAgency2ndPhoneNo1.Text = "";
          txtAgency2ndPhoneNo2.Text = "";
          txtAgency2ndPhoneNo3.Text = "";
        }

        if (myAgencyProfile.agency.faxNumber != null)
        {
          ParsePhoneToTxtBoxes(myAgencyProfile.agency.faxNumber, 
            txtAgencyFaxNo1, 
            txtAgencyFaxNo2, 
            txtAgencyFaxNo3);
        }
        else
        {
          txtAgencyFaxNo1.Text = "";
          txtAgencyFaxNo2.Text = "";
          txtAgencyFaxNo3.Text = "";
        }

        // The full role list is reloaded before the profile's roles are selected, so selections
        // are applied to a fresh list rather than to leftovers from an earlier profile.
        PopulateAllRolesList();
        if (myAgencyProfile.roles != null)
          foreach (org.fentetix.client.ws.AgencyAdminAPI.Role role in myAgencyProfile.roles)
            SelectListBoxEntry(lstRolesList, lstSelRolesList, role.roleName, role.roleId);

        PopulateAllSkillsList();
        if (myAgencyProfile.skills != null)
          foreach (org.fentetix.client.ws.AgencyAdminAPI.Skill skill in myAgencyProfile.skills)
            SelectListBoxEntry(lstSkillsList, lstSelSkillsList, skill.skillName, skill.skillId);

        // ORIs have no "available" list, so SelectListBoxEntry gets null as its source list and
        // the ORI value and ID are only placed in lstOris.
        ClearLeSettings();
        if (myAgencyProfile.ORI != null)
        {
          foreach (org.fentetix.client.ws.AgencyAdminAPI.ORI ori in myAgencyProfile.ORI)
          {
            SelectListBoxEntry(null, lstOris, ori.oriValue, ori.oriId);
          }
        }
        else
          lstOris.Items.Clear();
      }
      catch (Exception ex)
      {
        myLog.Error("Display local profile failed.", ex);
      }
    }

    /// <summary>
    /// Displays the fetched profile and brings the profile tab forward on its info page. It then
    /// sets the action buttons from the status. An "inactive" agency cannot be modified and shows
    /// Activate. Any other status shows Modify and Deactivate, with Deactivate disabled only for
    /// "NEW". The status comparisons match case exactly.
    /// </summary>
    private void DisplayAgencyProfile()
    {
      try
      {
        DisplayLocalProfile();
        HandleAgencyProfileControls();

        c1dtpAgencyProfile.TabVisible = true;
        c1DockTabAgencyAdmin.SelectedTab = c1dtpAgencyProfile;
        c1DockTabAgencyProfile.SelectedTab = c1dtpInfo;

        if (myAgencyProfile.agency.status == "inactive")
        {
          cmdSaveModifyProfile.Enabled = false;
          cmdDeactivate.Text = "Activate";
        }
        else
        {
          cmdSaveModifyProfile.Text = "Modify";
          cmdSaveModifyProfile.Enabled = true;
          cmdDeactivate.Text = "Deactivate";
          if (myAgencyProfile.agency.status == "NEW")
            cmdDeactivate.Enabled = false;
          else
            cmdDeactivate.Enabled = true;
        }
      }
      catch (Exception ex)
      {
        myLog.Error("DisplayAgencyProfile failed.", ex);
      }
      finally
      {
        // Running in finally means the profile controls are refreshed even when displaying the
        // profile throws.
        HandleAgencyProfileControls();
      }

    }

    /// <summary>
    /// Strips dashes, then takes digits from the right: the last 4 go to txt3, the next 3 to txt2,
    /// and then the last 3 of what is left to txt1. For example, "555-123-4567" gives 555 / 123 /
    /// 4567. "15551234567" also gives 555 / 123 / 4567, because the leading 1 is dropped. When
    /// fewer digits remain than a box needs, that box receives whatever is left.
    /// </summary>
    private void ParsePhoneToTxtBoxes(string phone, 
      TextBox txt1, TextBox txt2, TextBox txt3)
    {
      try
      {
        phone = phone.Replace("-", "");
        if (phone.Length >= 4)
        {
          txt3.Text = phone.Substring(phone.Length - 4, 4);
          phone = phone.Substring(0, phone.Length - 4);
        }
        else
          txt3.Text = phone;

        if (phone.Length >= 3)
        {
          txt2.Text = phone.Substring(phone.Length - 3, 3);
          phone = phone.Substring(0, phone.Length - 3);
        }
        else
          txt2.Text = phone;

        if (phone.Length >= 3)
          txt1.Text = phone.Substring(phone.Length - 3, 3);
        else
          txt1.Text = phone;
      }
      catch (Exception ex)
      {
        myLog.Error("ParsePhoneToTxtBoxes failed.", ex);
      }
    }

    /// <summary>
    /// Logs the work-item exception and shows the failure in red on both the profile and search
    /// status labels, since the user may be looking at either tab.
    /// </summary>
    private void wiGetAgencyProfile_OnWorkItemFailed(object sender, WorkItemEventArgs e)
    {
      myLog.Error("Exception in execution of wiGetAgencyProfile workItem.", e.Exception);
      lblProfileInfo.ForeColor = Color.Red;
      lblProfileInfo.Text = "Can not get agency profile.";
      lblSearchInfo.ForeColor = Color.Red;
      lblSearchInfo.Text = "Get agency profile failed.";
    }

    /// <summary>
    /// Shows a retrieving message, then empties the role and skill lists and disables their add and
    /// remove buttons, so no stale entries can be moved while the request is running. The request
    /// itself runs asynchronously as a WIGetAgencyProfile on the CMCF work-item queue, and its
    /// result arrives through the complete or failed handlers.
    /// </summary>
    private void GetAgencyProfile(String agencyID)
    {
      try
      {
        lblProfileInfo.ForeColor = Color.DarkBlue;
        lblProfileInfo.Text = "Retrieving Data...";

        lstRolesList.Items.Clear();
        lstSelRolesList.Items.Clear();
        cmdRolesAdd.Enabled = false;
        cmdRolesRemove.Enabled = false;

        lstSkillsList.Items.Clear();
        lstSelSkillsList.Items.Clear();
        cmdSkillsAdd.Enabled = false;
        cmdSkillsRemove.Enabled = false;

        WIGetAgencyProfile wi = new WIGetAgencyProfile(agencyID,
          CMCFManager.GetInstance().CMM, 5, 2, 0);
        wi.OnWorkItemComplete +=
          new WorkItem.WorkItemCompleteEventHandler(wiGetAgencyProfile_OnWorkItemComplete);
        wi.OnWorkItemFailed +=
          new WorkItem.WorkItemFailedEventHandler(wiGetAgencyProfile_OnWorkItemFailed);
        CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wi);
      }
      catch (Exception ex)
      {
        myLog.Error("GetAgencyProfile failed.", ex);
      }
    }

    #region User Profile

    /// <summary>
    /// The button's text is the mode flag. "Modify" switches the pane into edit mode and relabels
    /// the button "Save". Any other text is treated as a save, which runs only after
    /// ValidateAgencyInfoScreen passes.
    /// </summary>
    private void cmdSaveModifyProfile_Click(object sender, EventArgs e)
    {
      try
      {
        if (cmdSaveModifyProfile.Text == "Modify")
        {
          DisplayStatus = AdminDisplayStatus.Edit;
          cmdSaveModifyProfile.Text = "Save";
          HandleAgencyProfileControls();
        }
        else
        {
          if (ValidateAgencyInfoScreen())
          {
            // The displayed status decides the action: "NEW" creates the agency and "active"
            // updates it. Any other status, including "inactive", falls to default and saves
            // nothing. In both saving cases the controls are put into Saving state before the call
            // starts.
            switch (lblProfileStatus.Text.Trim())
            {
              case "NEW":
                DisplayStatus = AdminDisplayStatus.Saving;
                HandleAgencyProfileControls();
                CreateAgency();
                break;
              case "active":
                DisplayStatus = AdminDisplayStatus.Saving;
                HandleAgencyProfileControls();
                UpdateAgencyProfile();
                break;
              default:
                break;
            }
          }
        }
      }
      catch (Exception ex)
      {
        myLog.Error("cmdSaveModifyProfile_Click failed.", ex);
      }
    }

    #endregion

    #region enable & disable functions

    /// <summary>
    /// Turns on editing for all four profile tabs by calling each tab's enable method.
    /// </summary>
    private void EnableAgencyProfileInput()
    {
      EnableAgencyInfoTabInput();
      EnableRolesInput();
      EnableSkillsInput();
      EnableLESettingsInput();
    }

    /// <summary>
    /// Uses ReadOnly rather than Enabled, so the fields stay readable and selectable while they
    /// cannot be edited. DisableAgencyInfoTabInput mirrors this for exactly the same controls.
    /// </summary>
    private void EnableAgencyInfoTabInput()
    {
      txtAgencyName.ReadOnly = false;
      txtAgencyShortName.ReadOnly = false;
      txtAgencyDescr.ReadOnly = false;

      txtAgencyPhoneNo1.ReadOnly = false;
      txtAgencyPhoneNo2.ReadOnly = false;
      txtAgencyPhoneNo3.ReadOnly = false;

      txtAgency2ndPhoneNo1.ReadOnly = false;
      txtAgency2ndPhoneNo2.ReadOnly = false;
      txtAgency2ndPhoneNo3.ReadOnly = false;

      txtAgencyFaxNo1.ReadOnly = false;
      txtAgencyFaxNo2.ReadOnly = false;
      txtAgencyFaxNo3.ReadOnly = false;

      txtAgencyAddress.ReadOnly = false;

      txtAgencyCity.ReadOnly = false;

      c1cboAgencyState.ReadOnly = false;
      txtAgencyZip.ReadOnly = false;

      c1cboJurisdictionState.ReadOnly = false;
      c1cboJurisdictionLocation.ReadOnly = false;
      c1cboJurisdictionDiscipline.ReadOnly = false;
    }

    /// <summary>
    /// Sets ReadOnly back to true on every control that EnableAgencyInfoTabInput unlocks. A field
    /// added to one of the two methods must also be added to the other.
    /// </summary>
    private void DisableAgencyInfoTabInput()
    {
      txtAgencyName.ReadOnly = true;
      txtAgencyShortName.ReadOnly = true;
      txtAgencyDescr.ReadOnly = true;

      txtAgencyPhoneNo1.ReadOnly = true;
      txtAgencyPhoneNo2.ReadOnly = true;
      txtAgencyPhoneNo3.ReadOnly = true;

      txtAgency2ndPhoneNo1.ReadOnly = true;
      txtAgency2ndPhoneNo2.ReadOnly = true;
      txtAgency2ndPhoneNo3.ReadOnly = true;

      txtAgencyFaxNo1.ReadOnly = true;
      txtAgencyFaxNo2.ReadOnly = true;
      txtAgencyFaxNo3.ReadOnly = true;

      txtAgencyAddress.ReadOnly = true;

      txtAgencyCity.ReadOnly = true;

      c1cboAgencyState.ReadOnly = true;
      txtAgencyZip.ReadOnly = true;

      c1cboJurisdictionState.ReadOnly = true;
      c1cboJurisdictionLocation.ReadOnly = true;
      c1cboJurisdictionDiscipline.ReadOnly = true;
    }


    #endregion

    #endregion

  }
}

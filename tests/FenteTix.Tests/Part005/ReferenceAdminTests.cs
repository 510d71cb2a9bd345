/*
 * Drives the reference-data administration panes through an AdminScreen opened as a given login:
 * it sets controls and clicks buttons the way a user would, then checks both the labels the pane
 * shows and the records the web services return. The static helpers wrap the recurring steps. They
 * read or pick grid rows by their first column, read a control's text, and click a button and then
 * wait for a label. Each test that adds a record removes it through the services at its end, and
 * the incident-type test writes the seeded description back, because other tests count on the
 * seeded data. All tests belong to the CMCF xUnit collection, so they do not run in parallel with
 * other tests of that collection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using org.fentetix.client.admin;
using org.fentetix.client.common;
using org.fentetix.cmcf;
using Xunit;
using AgencyAdmin = org.fentetix.client.ws.AgencyAdminAPI;
using SystemAdmin = org.fentetix.client.ws.SystemAdminAPI;
using LEQuery = org.fentetix.client.ws.LEQueryService;

namespace FenteTix.Tests.Part005
{
    /// <summary>
    /// Unit and skill administration (search, create, modify, deactivate, activate) and incident type administration
    /// (search, modify, sub-types; its New and Deactivate buttons are hidden in its designer), group administration
    /// (open, create, change members, deactivate, activate) and late hits.
    /// </summary>
    [Collection("CMCF")]
    public class ReferenceAdminTests
    {
        /// <summary>
        /// Read anew from the CMCFManager singleton on every use, so each service call carries the
        /// token the manager holds at that moment.
        /// </summary>
        static string Token
        {
            get { return CMCFManager.GetInstance().CMM.SecurityToken; }
        }

        /// <summary>The first column of the grid's rows.</summary>
        static string[] Names(AdminScreen admin, C1FlexGrid grid)
        {
            // Skips the fixed header rows and casts column 0 of each data row to string: with one
            // fixed row and a Count of 3 it reads rows 1 and 2. A cell holding a non-string object
            // makes the cast throw.
            return admin.Get(() => Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(r => (string)grid[r, 0]).ToArray());
        }

        /// <summary>Picks the grid's row of this name as a user does.</summary>
        static void Pick(AdminScreen admin, C1FlexGrid grid, string name)
        {
            // Setting Row moves the grid's cursor as a click on that row would; First throws when
            // no data row carries the name, so the test fails at this step rather than later.
            admin.Do(() => grid.Row = Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).First(r => (string)grid[r, 0] == name));
        }

        static string Text(AdminScreen admin, AdminPane pane, string label)
        {
            // Looks the control up by name as the base Control type, so the same helper reads
            // labels, text boxes and buttons alike.
            return admin.Get(() => AdminScreen.Control<Control>(pane, label).Text);
        }

        /// <summary>Clicks the button and waits for the label's text.</summary>
        static void ClickAndWait(AdminScreen admin, AdminPane pane, string button, string label, string text)
        {
            admin.Click(pane, button);
            // The match is exact, so a message differing in any character keeps the wait going;
            // the expected text also serves as the wait's description.
            admin.WaitFor(() => AdminScreen.Control<Label>(pane, label).Text == text, text);
        }

        /// <summary>Clicks the button whose work reloads the profile and waits until the reloaded profile shows the status.</summary>
        static void ClickAndReload(AdminScreen admin, AdminPane pane, string button, string status)
        {
            // Blanking the status first means the wait can only end once the pane writes it again;
            // without this, a save on a profile already showing active would pass before the save
            // finished.
            admin.Do(() => AdminScreen.Control<Label>(pane, "lblProfileStatus").Text = "");
            admin.Click(pane, button);
            admin.WaitFor(() => AdminScreen.Control<Label>(pane, "lblProfileStatus").Text == status, "profile reloaded as " + status);
        }

        /// <summary>
        /// Fills both profile boxes in one Do call; callers click the Save/Modify button afterwards
        /// to send them.
        /// </summary>
        static void Type(AdminScreen admin, AdminPane pane, string name, string description)
        {
            admin.Do(() =>
            {
                AdminScreen.Control<TextBox>(pane, "txtProfileName").Text = name;
                AdminScreen.Control<TextBox>(pane, "txtProfileDescr").Text = description;
            });
        }

        /// <summary>
        /// Works on a unit it creates itself and removes at the end, so the agency's two seeded
        /// units are the same before and after.
        /// </summary>
        [Fact]
        public void AnAgencyAdministratorCreatesModifiesDeactivatesAndActivatesAUnitOfTheAgency()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var units = admin.OpenTask<UnitAdminPane>("cmdUnitAdministrationTask");
                var grid = AdminScreen.Control<C1FlexGrid>(units, "c1grdUnits");
                // Index 1 is expected to select FCPD, which the next line checks before any search
                // is run.
                admin.Do(() => AdminScreen.Control<C1Combo>(units, "c1cboSearchAgency").SelectedIndex = 1);
                Assert.Equal("FCPD", admin.Get(() => AdminScreen.Control<C1Combo>(units, "c1cboSearchAgency").SelectedValue));
                admin.Click(units, "cmdSearch");
                // The grid fills after the search returns, so the test waits for a row beyond the
                // fixed ones before reading names.
                admin.WaitFor(() => grid.Rows.Count > grid.Rows.Fixed, "units");
                // Sorted before comparing, so the order the search returns does not matter;
                // exactly these two units must exist before one is added.
                Assert.Equal(new[] { "Criminal Investigations", "Patrol Division" }, Names(admin, grid).OrderBy(n => n));

                admin.Click(units, "cmdNewUnit");
                // A new unit starts in status NEW, and saving it with empty fields is refused with
                // the missing-information message in the unit info label.
                Assert.Equal("NEW", Text(admin, units, "lblProfileStatus"));
                admin.Click(units, "cmdSaveModifyProfile");
                Assert.Equal("Required information is missing.", Text(admin, units, "lblUnitProfileInfo"));
                Type(admin, units, "Traffic Safety", "Crash reconstruction");
                // A successful create reloads the profile, which then reads active.
                ClickAndReload(admin, units, "cmdSaveModifyProfile", "active");

                // The first click puts the saved profile into editing; the save of the changed
                // description comes from the second click, inside ClickAndReload.
                admin.Click(units, "cmdSaveModifyProfile");
                Type(admin, units, "Traffic Safety", "Crash reconstruction and speed enforcement");
                ClickAndReload(admin, units, "cmdSaveModifyProfile", "active");
                // The unit's id is looked up by name through the service; Single also checks that
                // exactly one unit of that name exists in the agency.
                AgencyAdmin.Unit unit = new AgencyAdmin.AgencyAdminAPIService().getAgencyUnits2("FCPD", false, Token).Single(u => u.unitName == "Traffic Safety");
                var profile = (AgencyAdmin.UnitProfile)new AgencyAdmin.AgencyAdminAPIService().getUnit(unit.unitId, Token);
                Assert.Equal("Crash reconstruction and speed enforcement", profile.description);

                // The first Deactivate click only asks for confirmation, so the label reads
                // Confirm inactive while the stored unit is still active.
                admin.Click(units, "cmdDeactivate");
                Assert.Equal("Confirm inactive", Text(admin, units, "lblProfileStatus"));
                Assert.Equal("active", new AgencyAdmin.AgencyAdminAPIService().getUnit(unit.unitId, Token).status);
                ClickAndReload(admin, units, "cmdDeactivate", "inactive");
                Assert.Equal("inactive", new AgencyAdmin.AgencyAdminAPIService().getUnit(unit.unitId, Token).status);
                // Once the unit is inactive the same button is labelled Activate, and one click
                // reactivates it without a confirmation step.
                Assert.Equal("Activate", admin.Get(() => AdminScreen.Control<Button>(units, "cmdDeactivate").Text));
                ClickAndReload(admin, units, "cmdDeactivate", "active");
                Assert.Equal("active", new AgencyAdmin.AgencyAdminAPIService().getUnit(unit.unitId, Token).status);
                new AgencyAdmin.AgencyAdminAPIService().removeUnit(unit.unitId, Token); // the directory's tests know FCPD's two units
            }
        }

        [Fact]
        public void ASystemAdministratorCreatesModifiesDeactivatesAndActivatesASkill()
        {
            using (var admin = new AdminScreen("sysadmin"))
            {
                var skills = admin.OpenTask<SkillAdminPane>("cmdSkillAdministrationTask");
                var grid = AdminScreen.Control<C1FlexGrid>(skills, "c1grdResults");
                // Index 0 leaves no agency chosen, so the search is refused with a prompt in the
                // search error label instead of filling the grid.
                admin.Do(() => AdminScreen.Control<C1Combo>(skills, "c1cboSearchAgency").SelectedIndex = 0);
                admin.Click(skills, "cmdSearch");
                Assert.Equal("Please select Agency.", Text(admin, skills, "lblSearchErr"));
                admin.Do(() => AdminScreen.Control<C1Combo>(skills, "c1cboSearchAgency").SelectedIndex = 1);
                admin.Click(skills, "cmdSearch");
                admin.WaitFor(() => grid.Rows.Count > grid.Rows.Fixed, "skills");
                // Contains rather than Equal, since the seeded agency has other skills besides
                // this one.
                Assert.Contains("Paramedic", Names(admin, grid));

                admin.Click(skills, "cmdNew");
                admin.Click(skills, "cmdSaveModifyProfile");
                Assert.Equal("Required information is missing.", Text(admin, skills, "lblProfileInfo"));
                Type(admin, skills, "Sign Language", "Signs ASL");
                // The create reloads the profile as active, like the unit flow above.
                ClickAndReload(admin, skills, "cmdSaveModifyProfile", "active");

                admin.Click(skills, "cmdSaveModifyProfile");
                Type(admin, skills, "Sign Language", "Signs American Sign Language");
                ClickAndReload(admin, skills, "cmdSaveModifyProfile", "active");
                // Finds the new skill's id by name among all skills; Single fails if the name
                // appears twice.
                var skill = new SystemAdmin.SystemAdminAPIService().getAllSkills(true, Token).Single(s => s.skillName == "Sign Language");
                Assert.Equal("Signs American Sign Language", new SystemAdmin.SystemAdminAPIService().getSkill(skill.skillId, Token).description);

                // As with units, the first click only shows Confirm inactive and the second, in
                // ClickAndReload, stores the inactive status.
                admin.Click(skills, "cmdDeactivate");
                Assert.Equal("Confirm inactive", Text(admin, skills, "lblProfileStatus"));
                ClickAndReload(admin, skills, "cmdDeactivate", "inactive");
                Assert.Equal("inactive", new SystemAdmin.SystemAdminAPIService().getSkill(skill.skillId, Token).status);
                Assert.Equal("Activate", admin.Get(() => AdminScreen.Control<Button>(skills, "cmdDeactivate").Text));
                ClickAndReload(admin, skills, "cmdDeactivate", "active");
                Assert.Equal("active", new SystemAdmin.SystemAdminAPIService().getSkill(skill.skillId, Token).status);
                new SystemAdmin.SystemAdminAPIService().removeSkill(skill.skillId, Token); // the directory's tests know the seeded skills
            }
        }

        [Fact]
        public void ASystemAdministratorModifiesAnIncidentTypeAndAddsChangesAndRemovesItsSubTypes()
        {
            using (var admin = new AdminScreen("sysadmin"))
            {
                var types = admin.OpenTask<IncidentTypeAdminPane>("cmdIncidentTypeAdministrationTask");
                var grid = AdminScreen.Control<C1FlexGrid>(types, "c1grdResults");
                admin.Do(() => AdminScreen.Control<C1Combo>(types, "c1cboSearchAgency").SelectedIndex = 1);
                admin.Click(types, "cmdSearch");
                admin.WaitFor(() => grid.Rows.Count > grid.Rows.Fixed, "incident types");
                // Picking a row only moves the cursor; Show Profile loads the profile, and the
                // wait on the name box makes sure Hazmat's profile is the one shown.
                Pick(admin, grid, "Hazmat");
                admin.Click(types, "cmdShowProfile");
                admin.WaitFor(() => AdminScreen.Control<TextBox>(types, "txtProfileName").Text == "Hazmat", "the type's profile");
                ListBox list = AdminScreen.Control<ListBox>(types, "lstSubTypes");
                // The seeded type has the single sub type Spill, the state the removal below
                // returns to.
                Assert.Equal(new[] { "Spill" }, admin.Get(() => list.Items.Cast<object>().Select(i => i.ToString()).ToArray()));
                // Reads type 3 from the service anew on each call, so each assertion sees the
                // stored state after the latest save.
                Func<SystemAdmin.IncidentType> hazmat = () => new SystemAdmin.SystemAdminAPIService().getIncidentType("3", Token).incidentType;

                // Puts the profile into editing before the sub types are changed.
                admin.Click(types, "cmdSaveModifyProfile");
                admin.Click(types, "cmdAddNewSubType");
                // Saving an empty new sub type is refused with the missing-information message in
                // the type's info label.
                admin.Click(types, "cmdSaveSubType");
                Assert.Equal("Required information is missing.", Text(admin, types, "lblIncidentTypeProfileInfo"));
                admin.Do(() =>
                {
                    AdminScreen.Control<TextBox>(types, "txtSubTypeName").Text = "Gas Leak";
                    AdminScreen.Control<TextBox>(types, "txtSubTypeDescr").Text = "Leaking gas";
                });
                ClickAndWait(admin, types, "cmdSaveSubType", "lblIncidentTypeProfileInfo", "Incident Sub Type Created.");
                // The created sub type is found by name among the stored sub types and must carry
                // the typed description.
                Assert.Equal("Leaking gas", hazmat().incidentSubType.Single(t => t.incidentTypeName == "Gas Leak").incidentTypeDescription);

                // Selecting the sub type in the list loads it for editing; only its description
                // changes here.
                admin.Do(() => list.SelectedItem = list.Items.Cast<object>().First(i => i.ToString() == "Gas Leak"));
                admin.Do(() => AdminScreen.Control<TextBox>(types, "txtSubTypeDescr").Text = "Natural gas leak");
                ClickAndWait(admin, types, "cmdSaveSubType", "lblIncidentTypeProfileInfo", "Incident Sub Type Updated.");
                Assert.Equal("Natural gas leak", hazmat().incidentSubType.Single(t => t.incidentTypeName == "Gas Leak").incidentTypeDescription);

                // the name of another sub type is refused, and the sub type is kept as it was
                admin.Do(() => list.SelectedItem = list.Items.Cast<object>().First(i => i.ToString() == "Gas Leak"));
                // Spill is already a sub type of this type, so this rename is refused while Gas
                // Leak keeps its stored description.
                admin.Do(() => AdminScreen.Control<TextBox>(types, "txtSubTypeName").Text = "Spill");
                ClickAndWait(admin, types, "cmdSaveSubType", "lblIncidentTypeProfileInfo", "Update IncidentSubType failed.");
                Assert.Equal("Natural gas leak", hazmat().incidentSubType.Single(t => t.incidentTypeName == "Gas Leak").incidentTypeDescription);

                // Selected once more before removal; afterwards only the seeded Spill remains,
                // matching the list read at the start.
                admin.Do(() => list.SelectedItem = list.Items.Cast<object>().First(i => i.ToString() == "Gas Leak"));
                ClickAndWait(admin, types, "cmdRemoveSubType", "lblIncidentTypeProfileInfo", "Incident Sub Type Removed.");
                Assert.Equal(new[] { "Spill" }, hazmat().incidentSubType.Select(t => t.incidentTypeName));

                // The type's own description is saved through the main Save/Modify button and the
                // profile reload.
                admin.Do(() => AdminScreen.Control<TextBox>(types, "txtProfileDescr").Text = "Hazardous materials and gases");
                ClickAndReload(admin, types, "cmdSaveModifyProfile", "active");
                Assert.Equal("Hazardous materials and gases", hazmat().incidentTypeDescription);

                new SystemAdmin.SystemAdminAPIService().modifyIncidentType("3", "Hazmat", "Hazardous materials", Token); // as seeded
            }
        }

        [Fact]
        public void AnAgencyAdministratorOpensAGroupAndCreatesChangesDeactivatesAndActivatesOne()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var groups = admin.OpenTask<GroupAdminPane>("cmdGroupAdministrationTask");
                var grid = AdminScreen.Control<C1FlexGrid>(groups, "c1grdResults");
                // The agency's users not in the group, and the group's members, as two list boxes
                // of the profile.
                ListBox users = AdminScreen.Control<ListBox>(groups, "lstAvailableUsers"), members = AdminScreen.Control<ListBox>(groups, "lstMembers");
                admin.Do(() => AdminScreen.Control<C1Combo>(groups, "c1cboSearchAgency").SelectedIndex = 1);
                admin.Click(groups, "cmdSearch");
                admin.WaitFor(() => grid.Rows.Count > grid.Rows.Fixed, "groups");
                Pick(admin, grid, "Hit Notifications Group");
                admin.Click(groups, "cmdShowProfile");
                admin.WaitFor(() => AdminScreen.Control<TextBox>(groups, "txtProfileName").Text == "Hit Notifications Group", "the group's profile");
                // Members are ListItem objects compared by Value, which holds the user ids, in
                // list order.
                Assert.Equal(new[] { "jsmith", "mjones" }, admin.Get(() => members.Items.Cast<ListItem>().Select(i => i.Value).ToArray()));
                // Leaves the viewed profile before a new group is begun.
                admin.Click(groups, "cmdCancelProfile");

                admin.Click(groups, "cmdNew");
                Type(admin, groups, "Night Shift", "Patrol at night");
                // The agency's users fill the available list after New; exactly two are expected,
                // and both are selected and moved to the members.
                admin.WaitFor(() => users.Items.Count == 2, "the agency's users");
                admin.Do(() => { users.SetSelected(0, true); users.SetSelected(1, true); });
                admin.Click(groups, "cmdAddMember");
                ClickAndReload(admin, groups, "cmdSaveModifyProfile", "active");
                // The grid is searched again after the save; waiting for the name makes sure the
                // create finished before the service is asked for the group's id.
                admin.WaitFor(() => Names(admin, grid).Contains("Night Shift"), "the new group found again");
                var service = new AgencyAdmin.AgencyAdminAPIService();
                string id = service.getAgencyGroups("FCPD", true, Token).Single(g => g.groupName == "Night Shift").groupId;
                // Reads the stored member ids sorted, so the comparison does not depend on the
                // service's order.
                Func<string[]> saved = () => service.getAgencyGroup(id, "FCPD", Token).members.Select(m => m.userId).OrderBy(u => u).ToArray();
                Assert.Equal(new[] { "jsmith", "mjones" }, saved());

                // Editing again, the member at index 0 is removed, and the stored group must keep
                // only the other user.
                admin.Click(groups, "cmdSaveModifyProfile");
                admin.Do(() => members.SelectedIndex = 0);
                admin.Click(groups, "cmdRemoveMember");
                ClickAndReload(admin, groups, "cmdSaveModifyProfile", "active");
                Assert.Equal(new[] { "mjones" }, saved());

                // The first Deactivate click asks for confirmation; the second, in ClickAndReload,
                // stores the inactive status that the service then reports.
                admin.Click(groups, "cmdDeactivate");
                ClickAndReload(admin, groups, "cmdDeactivate", "inactive");
                Assert.Equal("inactive", service.getAgencyGroup(id, "FCPD", Token).group.status);
                ClickAndReload(admin, groups, "cmdDeactivate", "active");
                Assert.Equal("active", service.getAgencyGroup(id, "FCPD", Token).group.status);
                service.removeAgencyGroup(id, "FCPD", Token); // the group message test knows FCPD's one active group
            }
        }

        [Fact]
        public void AGroupWithNoNameIsRefused()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var groups = admin.OpenTask<GroupAdminPane>("cmdGroupAdministrationTask");
                admin.Do(() => AdminScreen.Control<C1Combo>(groups, "c1cboSearchAgency").SelectedIndex = 1);
                admin.Click(groups, "cmdNew");
                // Saving a new group with no name is refused with the missing-information message.
                admin.Click(groups, "cmdSaveModifyProfile");
                Assert.Equal("Required information is missing.", Text(admin, groups, "lblProfileInfo"));
                // The button still reads Save after the refusal, so the pane stays in its
                // new-group state.
                Assert.Equal("Save", Text(admin, groups, "cmdSaveModifyProfile"));
            }
        }

        [Fact]
        public void TheLateHitsWhoseTextHoldsTheSearchTextAreListed()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var query = new LEQuery.LEQueryServices();
                // Logs into the query system LIX with the given credentials and takes the id of
                // the first login returned, which the next calls use.
                string login = query.startQueryLogin(new[] { new LEQuery.queryLoginProperties { querySystemId = "LIX", queryUserId = "jsmith", queryPassword = "jsmith1" } }, Token)[0].queryLoginId;
                query.getQueryLoginStatus(login, Token);
                // The userKey LATEHIT1 is the text the grid search below finds the hit's row by.
                query.personQuery(new LEQuery.personQueryProperties { lastName = "DOE", firstName = "JOHN", userKey = "LATEHIT1", systems = new[] { new LEQuery.querySystem { id = "LIX" } } }, Token);
                // The query login is closed before the pane is opened; the late hit itself stays
                // for the search to list.
                new org.fentetix.client.ws.LEQueryAPI.LEQueryAPIService().queryLogOff(login, Token);

                var hits = admin.OpenTask<LateHitAdminPane>("cmdLateHitButton");
                var grid = AdminScreen.Control<C1FlexGrid>(hits, "c1grdResults");
                admin.Do(() => AdminScreen.Control<TextBox>(hits, "txtSearch").Text = "DOE");
                admin.Click(hits, "cmdSearch");
                admin.WaitFor(() => grid.Rows.Count > grid.Rows.Fixed, "late hits");
                // FindRow looks in column 2 for LATEHIT1, starting at the first data row and
                // ignoring case.
                int row = admin.Get(() => grid.FindRow("LATEHIT1", grid.Rows.Fixed, 2, false));
                // Column 1 names the source system of the hit, column 3 holds its text.
                Assert.Equal("LINX", admin.Get(() => (string)grid[row, 1]));
                Assert.Contains("WANTED PERSON", admin.Get(() => (string)grid[row, 3]));
                Assert.Contains("DOE", Text(admin, hits, "txtResponse")); // the whole response of the hit picked first
            }
        }

        [Fact]
        public void AnEmptyLateHitSearchIsRefused()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var hits = admin.OpenTask<LateHitAdminPane>("cmdLateHitButton");
                // With the search box left empty, clicking Search shows the error label instead of
                // filling the grid.
                admin.Click(hits, "cmdSearch");
                Assert.True(admin.Get(() => AdminScreen.Control<Label>(hits, "lblSearchErr").Visible));
                Assert.Equal("Please enter search text.", Text(admin, hits, "lblSearchErr"));
            }
        }
    }
}

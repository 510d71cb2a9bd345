/*
 * Drives AgencyAdminPane as sysadmin and checks each result twice: on the pane, and on the server
 * through AgencyAdminAPIService with the client's security token. The helpers read the pane's
 * status label, switch the profile's sub-tabs, select list items and load the first agency found,
 * always on the UI thread through AdminScreen. The profile's save button switches between editing
 * and saving, so a test clicks it once before it changes fields and once more to save. The first
 * test changes FCPD's ORIs and roles and puts back the seeded ones in finally, because other tests
 * expect them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using org.fentetix.client.admin;
using org.fentetix.cmcf;
using Xunit;
using AgencyAdmin = org.fentetix.client.ws.AgencyAdminAPI;

namespace FenteTix.Tests.Part005
{
    /// <summary>Agency administration as the system administrator does it: search, profile, its ORIs, saving the open sub-tab, creating an agency.</summary>
    [Collection("CMCF")]
    public class AgencyAdminTests
    {
        /// <summary>
        /// Reads an agency's profile straight from the server, apart from the pane, with the
        /// signed-in user's token.
        /// </summary>
        static AgencyAdmin.AgencyProfile Profile(string agencyId)
        {
            return new AgencyAdmin.AgencyAdminAPIService().getAgencyProfile(agencyId, CMCFManager.GetInstance().CMM.SecurityToken);
        }

        /// <summary>
        /// lblProfileInfo carries the pane's result text, such as "ORI Created." or "Information
        /// missing".
        /// </summary>
        static string Info(AdminScreen admin, AgencyAdminPane pane)
        {
            return admin.Get(() => AdminScreen.Control<Label>(pane, "lblProfileInfo").Text);
        }

        static void WaitInfo(AdminScreen admin, AgencyAdminPane pane, string text)
        {
            // SpinUntil's result is ignored; if the text never matches within 20 seconds, the
            // Assert.Equal after it reports the text actually shown.
            System.Threading.SpinWait.SpinUntil(() => Info(admin, pane) == text, 20000);
            Assert.Equal(text, Info(admin, pane));
        }

        static void SubTab(AdminScreen admin, AgencyAdminPane pane, string page)
        {
            // Picks a sub-tab by its field name, for example "c1dtpRoles".
            admin.Do(() => AdminScreen.Control<C1DockingTab>(pane, "c1DockTabAgencyProfile").SelectedTab = AdminScreen.Control<C1DockingTabPage>(pane, page));
        }

        static void Select(AdminScreen admin, ListBox list, string text)
        {
            admin.Do(() =>
            {
                // Clearing first means a list that allows several selections ends up with only
                // this item selected.
                list.ClearSelected();
                // First throws when no item shows this text, which fails the test.
                list.SelectedItem = list.Items.Cast<object>().First(i => i.ToString() == text);
            });
        }

        /// <summary>Shows the profile of the first agency found and waits until it has loaded (on its Info sub-tab).</summary>
        static void ShowProfile(AdminScreen admin, AgencyAdminPane agencies, C1FlexGrid grid)
        {
            admin.Do(() =>
            {
                // Rows.Fixed counts the header rows, so this makes the first data row current;
                // with one header row, Row becomes 1.
                grid.Row = grid.Rows.Fixed;
                // Emptying the name lets the wait below tell that the profile has loaded, because
                // the name comes back.
                AdminScreen.Control<TextBox>(agencies, "txtAgencyName").Text = "";
            });
            admin.Click(agencies, "cmdShowProfile");
            // The first row found is expected to be FCPD, so loading is complete once its full
            // name is shown.
            admin.WaitFor(() => AdminScreen.Control<TextBox>(agencies, "txtAgencyName").Text == "Fairfax County Police Department", "the agency's profile");
        }

        [Fact]
        public void TheSystemAdministratorFindsAnAgencyAndKeepsItsOrisAndRolesThroughTheOpenSubTab()
        {
            using (var admin = new AdminScreen("sysadmin"))
            {
                // FCPD's profile before any change, kept so finally can restore its ORIs and
                // roles.
                AgencyAdmin.AgencyProfile seeded = Profile("FCPD");
                try
                {
                    var agencies = admin.OpenTask<AgencyAdminPane>("cmdAgencyAdministrationTask");
                    var grid = AdminScreen.Control<C1FlexGrid>(agencies, "c1grdAgencies");
                    admin.Do(() => AdminScreen.Control<TextBox>(agencies, "txtSearchShortName").Text = "fc");
                    admin.Click(agencies, "cmdAgencySearch");
                    admin.WaitFor(() => grid.Rows.Count > grid.Rows.Fixed, "agencies found");
                    // The first five cells of the first row found: name, short name, state,
                    // jurisdiction and status.
                    Assert.Equal(new object[] { "Fairfax County Police Department", "FCPD", "VA", "Fairfax County", "active" },
                        admin.Get(() => Enumerable.Range(0, 5).Select(c => grid[grid.Rows.Fixed, c]).ToArray()));
                    ShowProfile(admin, agencies, grid);

                    // ORIs: create, update, remove
                    SubTab(admin, agencies, "c1dtpLESettings");
                    ListBox oris = AdminScreen.Control<ListBox>(agencies, "lstOris");
                    // FCPD is seeded with two ORIs, VA0290000 and VA0290100, as the check after
                    // the removal shows.
                    admin.WaitFor(() => oris.Items.Count == 2, "the agency's ORIs");
                    // This click puts the profile into editing; the ORI buttons are used only
                    // after it.
                    admin.Click(agencies, "cmdSaveModifyProfile");
                    admin.Click(agencies, "cmdAddNewOri");
                    admin.Click(agencies, "cmdSaveOri");
                    // Saving a new ORI with an empty value must put this error on txtOri.
                    Assert.Equal("ORI is required.", admin.Get(() => AdminScreen.Control<ErrorProvider>(agencies, "oriErrorProvider")
                        .GetError(AdminScreen.Control<TextBox>(agencies, "txtOri"))));
                    admin.Do(() =>
                    {
                        AdminScreen.Control<TextBox>(agencies, "txtOri").Text = "VA0290200";
                        AdminScreen.Control<TextBox>(agencies, "txtOriDescr").Text = "FCPD traffic";
                        // The ORI type at index 1 is expected to be saved as "Desktop".
                        AdminScreen.Control<C1Combo>(agencies, "c1cboOriType").SelectedIndex = 1;
                    });
                    admin.Click(agencies, "cmdSaveOri");
                    WaitInfo(admin, agencies, "ORI Created.");
                    // Single also fails if the server holds the new value twice.
                    AgencyAdmin.ORI created = Profile("FCPD").ORI.Single(o => o.oriValue == "VA0290200");
                    Assert.Equal(new[] { "FCPD traffic", "Desktop" }, new[] { created.oriDescription, created.oriType });

                    admin.Click(agencies, "cmdSaveModifyProfile");
                    Select(admin, oris, "VA0290200");
                    admin.Do(() => AdminScreen.Control<TextBox>(agencies, "txtOriDescr").Text = "FCPD traffic safety");
                    admin.Click(agencies, "cmdSaveOri");
                    WaitInfo(admin, agencies, "ORI Updated.");
                    // The lookup goes by oriId, so the update must have changed the created ORI
                    // and not added another one.
                    Assert.Equal("FCPD traffic safety", Profile("FCPD").ORI.Single(o => o.oriId == created.oriId).oriDescription);

                    admin.Click(agencies, "cmdSaveModifyProfile");
                    Select(admin, oris, "VA0290200");
                    admin.Click(agencies, "cmdRemoveOri");
                    WaitInfo(admin, agencies, "ORI Removed.");
                    // Once the new ORI is removed, only the two seeded ORIs remain, in this order.
                    Assert.Equal(new[] { "VA0290000", "VA0290100" }, Profile("FCPD").ORI.Select(o => o.oriValue));
                    // Leaves the profile so that ShowProfile can load it again from the grid.
                    admin.Click(agencies, "cmdCancelProfile");

                    // roles: only the open sub-tab is saved
                    ShowProfile(admin, agencies, grid);
                    // With the Roles sub-tab open, saving stores only the roles.
                    SubTab(admin, agencies, "c1dtpRoles");
                    admin.Click(agencies, "cmdSaveModifyProfile");
                    ListBox roles = AdminScreen.Control<ListBox>(agencies, "lstSelRolesList");
                    Select(admin, roles, "Create Private Rooms");
                    admin.Click(agencies, "cmdRolesRemove");
                    admin.Click(agencies, "cmdSaveModifyProfile");
                    WaitInfo(admin, agencies, "Roles updated.");
                    // The seeded role IDs minus the one removed, in the order the server returns
                    // them.
                    Assert.Equal(new[] { "1", "2", "4", "11", "12", "13", "14", "15" }, Profile("FCPD").roles.Select(r => r.roleId));
                    // The jurisdiction is unchanged, so the save left the agency's information
                    // alone.
                    Assert.Equal("Fairfax County", Profile("FCPD").agency.jurisdiction);

                    admin.Click(agencies, "cmdSaveModifyProfile");
                    Select(admin, AdminScreen.Control<ListBox>(agencies, "lstRolesList"), "Create Private Rooms");
                    admin.Click(agencies, "cmdRolesAdd");
                    admin.Click(agencies, "cmdSaveModifyProfile");
                    // No status text is checked here, so the test waits until the server again
                    // lists nine roles.
                    admin.WaitFor(() => Profile("FCPD").roles.Length == 9, "the role given back");
                }
                finally
                {
                    // FCPD's seeded ORIs and roles, which other parts' tests expect
                    var service = new AgencyAdmin.AgencyAdminAPIService();
                    string token = CMCFManager.GetInstance().CMM.SecurityToken;
                    // Removes, by oriId, every ORI the seeded profile didn't have, in case the
                    // test stopped after creating one.
                    foreach (AgencyAdmin.ORI added in Profile("FCPD").ORI.Where(o => !seeded.ORI.Any(s => s.oriId == o.oriId)))
                        service.removeORI("FCPD", added.oriId, token);
                    // Sets the roles back to the seeded list, whatever state the test left them
                    // in.
                    service.setAgencyRoles("FCPD", seeded.roles.Select(r => r.roleId).ToArray(), token);
                }
            }
        }

        [Fact]
        public void AnAgencySavedTwiceIsListedWithTheSameJurisdiction()
        {
            using (var admin = new AdminScreen("sysadmin"))
            {
                var agencies = admin.OpenTask<AgencyAdminPane>("cmdAgencyAdministrationTask");
                var grid = AdminScreen.Control<C1FlexGrid>(agencies, "c1grdAgencies");
                // Searches for "fcpd" and returns the first row's jurisdiction cell, column 3 of
                // the grid.
                Func<object> listed = () =>
                {
                    admin.Do(() => AdminScreen.Control<TextBox>(agencies, "txtSearchShortName").Text = "fcpd");
                    admin.Click(agencies, "cmdAgencySearch");
                    admin.WaitFor(() => grid.Rows.Count > grid.Rows.Fixed, "FCPD found");
                    return admin.Get(() => grid[grid.Rows.Fixed, 3]);
                };
                // The two descriptions differ, so each pass saves a real change.
                foreach (string description in new[] { "Police of Fairfax County", "Police of Fairfax County, Virginia" })
                {
                    // The jurisdiction must be listed the same before each save and after the last
                    // one.
                    Assert.Equal("Fairfax County", listed());
                    ShowProfile(admin, agencies, grid);
                    admin.Click(agencies, "cmdSaveModifyProfile");
                    admin.Do(() => AdminScreen.Control<TextBox>(agencies, "txtAgencyDescr").Text = description);
                    admin.Click(agencies, "cmdSaveModifyProfile");
                    WaitInfo(admin, agencies, "Agency Profile updated.");
                    admin.Click(agencies, "cmdCancelProfile");
                }
                Assert.Equal("Fairfax County", listed());
            }
        }

        [Fact]
        public void TheSystemAdministratorCreatesAnAgencyWithItsRequiredInformationAndSavesItsInfo()
        {
            using (var admin = new AdminScreen("sysadmin"))
            {
                var agencies = admin.OpenTask<AgencyAdminPane>("cmdAgencyAdministrationTask");
                // Waits for the roles the pane loads when it opens, before it asks for a new
                // agency.
                admin.WaitFor(() => AdminScreen.Control<object>(agencies, "myAllRoles") != null, "the roles loaded on opening");
                admin.Click(agencies, "cmdNewAgency");
                Assert.Equal("NEW", admin.Get(() => AdminScreen.Control<Label>(agencies, "lblProfileStatus").Text));
                // A new agency starts with "System User" among its selected roles.
                Assert.Contains("System User", admin.Get(() => AdminScreen.Control<ListBox>(agencies, "lstSelRolesList").Items.Cast<object>().Select(i => i.ToString()).ToArray()));
                admin.Click(agencies, "cmdSaveModifyProfile");
                // Saving with the required fields empty leaves the agency unsaved and shows
                // "Information missing".
                Assert.Equal("Information missing", Info(admin, agencies));

                admin.Do(() =>
                {
                    AdminScreen.Control<TextBox>(agencies, "txtAgencyName").Text = "Arlington County Fire Department";
                    AdminScreen.Control<TextBox>(agencies, "txtAgencyShortName").Text = "ACFD";
                    // The phone number is entered in three parts; the server is expected to store
                    // them joined, as "7035550500".
                    AdminScreen.Control<TextBox>(agencies, "txtAgencyPhoneNo1").Text = "703";
                    AdminScreen.Control<TextBox>(agencies, "txtAgencyPhoneNo2").Text = "555";
                    AdminScreen.Control<TextBox>(agencies, "txtAgencyPhoneNo3").Text = "0500";
                    AdminScreen.Control<C1Combo>(agencies, "c1cboJurisdictionState").SelectedValue = "VA";
                    AdminScreen.Control<C1Combo>(agencies, "c1cboJurisdictionDiscipline").SelectedValue = "F";
                });
                // The locations load only after a state is chosen, so the test waits for the list
                // before selecting Arlington.
                admin.WaitFor(() => AdminScreen.Control<C1Combo>(agencies, "c1cboJurisdictionLocation").ListCount > 0, "Virginia's locations");
                admin.Do(() => AdminScreen.Control<C1Combo>(agencies, "c1cboJurisdictionLocation").SelectedValue = "VA-ARLINGTON");
                admin.Click(agencies, "cmdSaveModifyProfile");
                WaitInfo(admin, agencies, "Agency Created.");
                // The new agency is read back by "ACFD.VA", the short name and the chosen state
                // joined with a dot.
                AgencyAdmin.AgencyProfile created = Profile("ACFD.VA");
                Assert.Equal(new[] { "Arlington County Fire Department", "7035550500", "Arlington County", "F", "active" },
                    new[] { created.agency.agencyName, created.agency.agencyPhone, created.agency.jurisdiction, created.agency.disciplineId, created.agency.status });
                Assert.Equal(new[] { "System User" }, created.roles.Select(r => r.roleName));

                admin.Click(agencies, "cmdSaveModifyProfile");
                admin.Do(() => AdminScreen.Control<TextBox>(agencies, "txtAgencyDescr").Text = "Fire and EMS for Arlington");
                admin.Click(agencies, "cmdSaveModifyProfile");
                WaitInfo(admin, agencies, "Agency Profile updated.");
                Assert.Equal("Fire and EMS for Arlington", Profile("ACFD.VA").agency.agencyDiscription);
                // A single search result shows that the second save updated the agency and didn't
                // create another one.
                Assert.Single(new AgencyAdmin.AgencyAdminAPIService().searchForAgency("Arlington", "", "", "", "", CMCFManager.GetInstance().CMM.SecurityToken));
            }
        }
    }
}

/*
 * Drives the directory work pane end to end against the test server. Each test opens a
 * DirectoryPane, which signs in and runs the start-up loads once per run, then works its controls
 * on the UI thread through Do, Click, Select and Get, and waits with WaitFor for results that
 * arrive after a step returns. The private helpers at the end hold the shared steps: Search clears
 * the search form, applies criteria, searches and returns the name column of each result row;
 * ShowTab switches docking tabs; OpenProfile selects a row and checks that the profile opens.
 * Tests that sign in other users or change server data undo this in finally blocks.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1Input;
using C1.Win.C1List;
using org.fentetix.client.directory;
using org.fentetix.client.gui;
using org.fentetix.client.main;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.common;
using org.fentetix.client.ws.PresenceAPI;
using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.ws.UserServices;
using org.fentetix.cmcf.cmm;
using Server = FenteTix.Tests.Part002.Server;
using UiThread = FenteTix.Tests.Part012.UiThread;
using Xunit;

namespace FenteTix.Tests.Part011
{
    /// <summary>
    /// xUnit runs tests that share the "CMCF" collection one at a time, which these tests need
    /// because they share the session singleton, the signed-in server users and the UI thread.
    /// </summary>
    [Collection("CMCF")]
    public class DirectoryTests
    {
        [Fact]
        public void OpeningThePaneLoadsRanksCarriersProfileUnitsAndContacts()
        {
            using (var pane = new DirectoryPane())
            {
                var rank = pane.Control<C1Combo>("cboMyProfRank");
                var unit = pane.Control<C1Combo>("cboMyProfCurUnit");
                // The combos are polled for up to 20 seconds each, while the labels and text boxes
                // below are read once, after these selections have appeared.
                pane.WaitFor(() => rank.SelectedText == "Captain", "rank");
                pane.WaitFor(() => unit.SelectedText == "Patrol Division", "current unit");
                pane.WaitFor(() => pane.Control<C1Combo>("cboMyPhoneCarrierMobile").SelectedText == "AT&T", "carrier");
                // Get reads the label through Form.Invoke, so the control is touched only on the
                // pane's own thread.
                Assert.Equal("John Smith", pane.Get(() => pane.Control<Label>("lblMyProfName").Text));
                Assert.Equal("Fairfax County Police Department", pane.Get(() => pane.Control<Label>("lblMyProfAgency").Text));
                Assert.Equal("(703) 555-0201", pane.Get(() => pane.Control<C1TextBox>("txtMyPhoneWork").Text));
                Assert.Equal("Contacts (3)", pane.Get(() => pane.Control<C1DockingTabPage>("c1dtpContacts").Text));
                Assert.Equal(5, pane.Get(() => pane.Control<C1List>("c1LstSkills").ListCount));
                Assert.Equal("Police", pane.Get(() => pane.Control<C1List>("c1LstDisciplines").GetItemText(3, 0)));
                // The expected count is taken from the agency array the start-up loads stored in
                // the session, so the check follows whatever agencies the server returns.
                Assert.Equal(((org.fentetix.client.ws.SearchAPI.Agency[])Session.GetInstance()[Session.ALL_AGENCIES_LIST]).Length + 1, // agencies administration adds too
                    pane.Get(() => pane.Control<C1Combo>("cboAgency").ListCount));
                Assert.Equal(4, pane.Get(() => pane.Control<C1Combo>("cboState").ListCount));
            }
        }
    
        [Fact]
        public void TheControlCentersDirectoryButtonOpensTheDirectory()
        {
            // The pane is opened here by the control center's button, so the program's own client
            // start-up and sign-in run instead of the DirectoryPane constructor; null from SignIn
            // is taken as success.
            Program.InitializeClient();
            Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
            // Still needed for the session values and the one-time loads; the lock and the
            // myStarted flag keep the loads from running a second time.
            DirectoryPane.StartAsAfterSignIn();
            frmControlCenter center = UiThread.Run(() =>
            {
                var form = new frmControlCenter();
                form.Show();
                return form;
            });
            try
            {
                // Single fails unless the group holds exactly one Directory button; the click runs
                // synchronously through UiThread.Run, so the work pane is read after it has been
                // handled.
                UiThread.Run(() => center.ButtonGroup.ButtonList.Cast<ButtonInfo>()
                    .Single(b => b.ID == ButtonTypes.Directory).Button.PerformClick());
                frmWorkPane pane = UiThread.Run(() => WorkPaneManager.GetInstance().ActiveWorkPane);
                Assert.IsType<frmDirectory>(pane);
                Assert.True(UiThread.Run(() => pane.Visible && pane.IsDocked));
            }
            finally
            {
                // Closes the pane and the control center on the UI thread even when an assertion
                // fails, so later tests do not find them open; the null-conditional covers a click
                // that activated no pane.
                UiThread.Run(() =>
                {
                    WorkPaneManager.GetInstance().ActiveWorkPane?.Close();
                    center.Close();
                });
            }
        }

        [Fact]
        public void SearchingNarrowsTheUsersByEachCriterion()
        {
            using (var pane = new DirectoryPane())
            {
                // Search clears the form by default, so each criterion is checked alone; "jo" is a
                // partial last name expected to match a single user.
                Assert.Equal(new[] { "Jones, Mary" }, Search(pane, () => pane.Control<TextBox>("mytxtLastName").Text = "jo"));
                Assert.Equal(new[] { "Lee, Brian" }, Search(pane, () => pane.Control<TextBox>("mytxtUserID").Text = "BLEE"));

                // The agency and unit case is set up by hand: picking the agency fills the unit
                // combo, awaited at three entries, and Search then runs with clear false so that
                // the agency stays selected.
                ShowTab(pane, "c1DockingTabSearch", "c1dtpSearch");
                pane.Click("mybtnClear");
                pane.Do(() => pane.Control<C1Combo>("cboAgency").SelectedText = "Fairfax County Police Department");
                pane.WaitFor(() => pane.Control<C1Combo>("cboUnit").ListCount == 3, "units of FCPD");
                Assert.Equal(new[] { "Jones, Mary" }, Search(pane, () => pane.Control<C1Combo>("cboUnit").SelectedText = "Criminal Investigations", false));

                // State and location are set in one criteria action, so both change in the same
                // Invoke before the search.
                Assert.Equal(new[] { "Jones, Mary" }, Search(pane, () =>
                {
                    pane.Control<C1Combo>("cboState").SelectedText = "Virginia";
                    pane.Control<C1Combo>("cboLocation").SelectedText = "Arlington County";
                }));
                Assert.Equal(new[] { "Garcia, Ana" }, Search(pane, () =>
                {
                    // SelectRows matches column 0 exactly; the label counts the two selected
                    // skills.
                    SelectRows(pane.Control<C1List>("c1LstSkills"), "Spanish Speaker", "HAZMAT Technician");
                }));
                Assert.Equal("2 selected", pane.Get(() => pane.Control<Label>("mylblSkillsSelected").Text));
                Assert.Equal(new[] { "Garcia, Ana" }, Search(pane, () => SelectRows(pane.Control<C1List>("c1LstDisciplines"), "Fire")));
                // With online-only checked, only the signed-in user remains, since this test signs
                // in no other user.
                Assert.Equal(new[] { "Smith, John" }, Search(pane, () => pane.Control<CheckBox>("mychkOnlineOnly").Checked = true));

                // A name that matches nobody gives an empty array, and the results tab caption
                // shows the zero count.
                Assert.Empty(Search(pane, () => pane.Control<TextBox>("mytxtLastName").Text = "Nobody"));
                Assert.Equal("Results (0)", pane.Get(() => pane.Control<C1DockingTabPage>("c1dtpResults").Text));
            }
        }

        [Fact]
        public void AProfileOpensFromEveryList()
        {
            // Signing in a second user fills the online-users and help-desk lists that this test
            // opens profiles from; it is signed out in the finally block.
            CMMController sysadmin = Server.Other("sysadmin");
            try
            {
                using (var pane = new DirectoryPane())
                {
                    Search(pane, () => pane.Control<TextBox>("mytxtLastName").Text = "Jones");
                    // The arguments are the list, the row's name, the profile button, the expected
                    // profile name and the docking tab that must switch to the profile page.
                    OpenProfile(pane, "ctrUserSearchListing", "Jones, Mary", "cmdProfile", "Mary Jones", "c1DockingTabSearch");
                    Assert.Equal("Sergeant", pane.Get(() => pane.Control<Label>("lblProfileUserRank").Text));
                    Assert.Equal("Spanish Speaker", pane.Get(() => pane.Control<Label>("lblProfileSkills").Text));
                    Assert.Equal("Criminal Investigations", pane.Get(() => pane.Control<Label>("lblProfileCurUnit").Text));

                    ShowTab(pane, "c1DockingTabMain", "c1dtpMyContacts");
                    OpenProfile(pane, "ctrMyContactsList", "Garcia, Ana", "cmdContactsProfile", "Ana Garcia", "c1DockingTabContacts");
                    Assert.StartsWith("Bilingual", pane.Get(() => pane.Control<TextBox>("txtMyProfileNotes").Text));

                    ShowTab(pane, "c1DockingTabMain", "c1dtpOnlineUsers");
                    // Two online rows are expected: the signed-in user and the second user.
                    pane.WaitFor(() => pane.Rows("ctrOnlineUsersList").Length == 2, "online users");
                    OpenProfile(pane, "ctrOnlineUsersList", "Admin, Sam", "mybtnOnlineProfile", "Sam Admin", "c1DockingTabOnlineUsers");

                    ShowTab(pane, "c1DockingTabMain", "c1dtpOnlineHelp");
                    pane.WaitFor(() => pane.Rows("ctrOnlineHelpList").Length == 1, "online help");
                    OpenProfile(pane, "ctrOnlineHelpList", "Admin, Sam", "mybtnHelpProfile", "Sam Admin", "c1DockingTabHelp");

                    ShowTab(pane, "c1DockingTabMain", "c1dtpUnits");
                    // The unit list is expected to hold only the signed-in user's row.
                    pane.WaitFor(() => pane.Rows("ctrUnitList").Length == 1, "unit members");
                    OpenProfile(pane, "ctrUnitList", "Smith, John", "mybtnUnitsProfile", "John Smith", "c1DockingTabUnits");
                    Assert.Equal("Fairfax County Police Department", pane.Get(() => pane.Control<Label>("lblProfileAgencyAffiliation").Text));
                }
            }
            finally
            {
                sysadmin.Dispose();
            }
        }

        [Fact]
        public void OnlineUsersHelpDeskAndUnitMembersAreListed()
        {
            using (var pane = new DirectoryPane())
            {
                ShowTab(pane, "c1DockingTabMain", "c1dtpOnlineHelp");
                // The empty help-desk message is checked before any other user signs in, so the
                // later change can only come from the sign-ins below.
                pane.WaitFor(() => pane.Control<Label>("mylblOnlineHelpInfo").Text.StartsWith("There are no Help Desk Operators"), "no help desk");
                CMMController sysadmin = Server.Other("sysadmin");
                CMMController mjones = Server.Other("mjones");
                try
                {
                    // The help list is refreshed with its button rather than awaited, and its
                    // message then changes.
                    pane.Click("mybtnHelpRefresh");
                    pane.WaitFor(() => pane.Control<Label>("mylblOnlineHelpInfo").Text.StartsWith("To speak with Help Desk Operators"), "help desk");
                    // Assert.Single also fails when there are more rows; the row is compared as
                    // its columns joined by '|'.
                    Assert.Equal("1|Admin, Sam|FenteTix Support|1|0", Assert.Single(pane.Rows("ctrOnlineHelpList")));

                    ShowTab(pane, "c1DockingTabMain", "c1dtpOnlineUsers");
                    pane.WaitFor(() => pane.Get(() => pane.Control<C1DockingTabPage>("c1dtpUsersOnline").Text) == "Users (3)", "online users");
                    // Contains checks this one row and leaves the other online rows and their
                    // order unchecked.
                    Assert.Contains("1|Jones, Mary|Fairfax County Police Department|Arlington County|3|1", pane.Rows("ctrOnlineUsersList"));

                    ShowTab(pane, "c1DockingTabMain", "c1dtpUnits");
                    pane.WaitFor(() => pane.Rows("ctrUnitList").Length == 2, "unit members");
                    // Each unit row's first column joins the user id and the unit name with '/';
                    // here both rows are compared in order.
                    Assert.Equal(new[] { "mjones/Criminal Investigations|1|Criminal Investigations|Arlington County|Jones, Mary",
                        "jsmith/Patrol Division|1|Patrol Division|Fairfax County|Smith, John" }, pane.Rows("ctrUnitList"));
                }
                finally
                {
                    // Both extra users are signed out even when an assertion fails, so other tests
                    // see only the signed-in user online.
                    sysadmin.Dispose();
                    mjones.Dispose();
                }
            }
        }

        [Fact]
        public void StartingAnIMAsksForTheMessagingPane()
        {
            string asked = null;
            OneToOneMessagingActivationRequestedDelegate onRequest = userId => asked = userId;
            // The handler is attached to a static event and removed in the finally block, so it
            // does not outlive the test.
            MessageActivationRequester.OneToOneMessagingActivationRequested += onRequest;
            try
            {
                using (var pane = new DirectoryPane())
                {
                    Search(pane, () => pane.Control<TextBox>("mytxtFirstName").Text = "Ana");
                    pane.Select("ctrUserSearchListing", "Garcia, Ana");
                    pane.Click("cmdIm");
                    // Click waits for the Invoke to return, so the check right after it relies on
                    // the request being raised during the click.
                    Assert.Equal("agarcia", asked);
                }
            }
            finally
            {
                MessageActivationRequester.OneToOneMessagingActivationRequested -= onRequest;
            }
        }

        [Fact]
        public void AContactIsAddedAndRemovedAfterTheUserConfirms()
        {
            using (var pane = new DirectoryPane())
            {
                try
                {
                    Search(pane, () => pane.Control<TextBox>("mytxtLastName").Text = "Lee");
                    pane.Select("ctrUserSearchListing", "Lee, Brian");
                    pane.Click("cmdAddToContacts");
                    pane.WaitFor(() => pane.Control<C1DockingTabPage>("c1dtpContacts").Text == "Contacts (4)", "contact added");
                    // The tab shows the contact at once; the server's add and the contacts loaded after it come later.
                    pane.WaitFor(() => ContactList.getInstance().Contacts.ContainsKey("blee"), "contacts loaded again");
                    // Contacts asks the server directly, so the add is checked on the server and
                    // not only in the pane.
                    Assert.Contains("blee", Contacts());

                    pane.Select("ctrMyContactsList", "Lee, Brian");
                    // The memory appender is attached just before the removal, so only events
                    // logged from here on are checked.
                    var log = new log4net.Appender.MemoryAppender();
                    log4net.Config.BasicConfigurator.Configure(log);
                    // ClickAndAnswer posts the click with BeginInvoke and then answers the box;
                    // "No" must leave the contact in place before "Yes" removes it.
                    pane.ClickAndAnswer("cmdContactsRemove", "Remove Contact", "No");
                    pane.ClickAndAnswer("cmdContactsRemove", "Remove Contact", "Yes");
                    pane.WaitFor(() => pane.Control<C1DockingTabPage>("c1dtpContacts").Text == "Contacts (3)", "contact removed");
                    Assert.DoesNotContain("blee", Contacts());
                    pane.WaitFor(() => !ContactList.getInstance().Contacts.ContainsKey("blee"), "contacts loaded again after the removal");
                    // the list removes its data of the contact too, with no error logged
                    Assert.DoesNotContain(log.GetEvents(), e => e.Level >= log4net.Core.Level.Error);
                }
                finally
                {
                    // If the test failed before the removal, the contact is removed on the server
                    // here so that other tests still see three contacts.
                    if (Contacts().Contains("blee"))
                        Profiles().removeContact("blee", Server.SignedIn().SecurityToken);
                }
            }
        }

        [Fact]
        public void AContactGoneOfflineWhileOfflineContactsAreHiddenShowsAgainWithThem()
        {
            using (var pane = new DirectoryPane())
            {
                ShowTab(pane, "c1DockingTabMain", "c1dtpMyContacts");
                CMMController mjones = Server.Other("mjones");
                try
                {
                    // The wait is for the contact's row whose first column reads 1, once the
                    // second user has signed in.
                    pane.WaitFor(() => pane.Rows("ctrMyContactsList").Any(r => r.StartsWith("1|Jones, Mary|")), "mjones online");
                    Press(pane, "ctrMyContactsList", 'o'); // hides the offline contacts
                    Assert.Contains("Jones, Mary", ContactRows(pane));
                }
                finally
                {
                    // Signing the second user out makes the contact offline, which the list should
                    // hide while offline contacts are hidden.
                    mjones.Dispose();
                }
                pane.WaitFor(() => !ContactRows(pane).Contains("Jones, Mary"), "mjones offline and hidden");
                Press(pane, "ctrMyContactsList", 'o'); // shows them again
                pane.WaitFor(() => ContactRows(pane).Contains("Jones, Mary"), "mjones shown again with the offline contacts");
            }
        }

        [Fact]
        public void MyProfileSubmitsPresenceRankContactInformationAndLoginDefaults()
        {
            string token = Server.SignedIn().SecurityToken;
            // The user record is saved before any change so that the finally block can restore
            // rank and contact information.
            user before = new UserServices().getUser("jsmith", token);
            try
            {
                using (var pane = new DirectoryPane())
                {
                    ShowTab(pane, "c1DockingTabMain", "c1dtpMyProfile");
                    pane.WaitFor(() => pane.Control<C1Combo>("cboMyProfRank").SelectedText == "Captain", "my profile");
                    pane.WaitFor(() => pane.Control<C1Combo>("cboMyProfDefLoc").SelectedText == "Fairfax County", "my locations");
                    pane.Do(() =>
                    {
                        pane.Control<C1Combo>("cboMyProfCurLoc").SelectedText = "Loudoun County";
                        pane.Control<C1Combo>("cboMyProfDefLoc").SelectedText = "Arlington County";
                        pane.Control<C1Combo>("cboMyProfRank").SelectedText = "Lieutenant";
                        // The phone goes in as bare digits; the server returns it formatted, as
                        // checked below.
                        pane.Control<C1TextBox>("txtMyPhoneWork").Value = "7035550222";
                        pane.Control<TextBox>("txtMyEmail").Text = "john.smith@fcpd.example";
                    });
                    pane.Click("btnMyProfSubmit");
                    // The presence update shows up as the session's current location id changing
                    // to the chosen current location.
                    pane.WaitFor(() => Session.GetInstance()[Session.CURRENT_LOCATION_ID] as string == "VA-LOUDOUN", "presence");
                    // The login defaults are polled on the server for up to 10 seconds, since
                    // their save is checked separately from the presence.
                    Assert.True(SpinWait.SpinUntil(() => new SearchAPIService().getUserProfile2("jsmith", token).defaultLocation.locationId == "VA-ARLINGTON", 10000), "login defaults");
                    // the rank and the contact information are saved by work items of their own, which enable their fields again when done
                    pane.WaitFor(() => pane.Control<C1Combo>("cboMyProfRank").Enabled && pane.Control<C1TextBox>("txtMyPhoneWork").Enabled, "rank and contact information saved");
                    user after = new UserServices().getUser("jsmith", token);
                    Assert.Equal("Lieutenant", after.rank.rankName);
                    Assert.Equal("(703) 555-0222", after.workPhoneNumber.number);
                    Assert.Equal("john.smith@fcpd.example", after.emailAddress);
                    Assert.Equal("Loudoun County", new SearchAPIService().getUserProfile2("jsmith", token).currentLocation.locationName);
                }
            }
            finally
            {
                // Restores rank, contact information, login defaults and presence to the values
                // the start-up sets, which the other tests expect.
                new UserServices().updateUserRank(before.rank.rankId, token);
                new UserServices().updateUserContactInformation(new userContactInformation
                {
                    userId = "jsmith", workPhoneNumber = before.workPhoneNumber, operationCenterPhoneNumber = before.operationCenterPhoneNumber,
                    mobilePhoneNumber = before.mobilePhoneNumber, emailAddress = before.emailAddress
                }, token);
                new ProfileAPIService().changeLoginDefaults("VA-FAIRFAX", "FCPD-PATROL", "FCPD", token);
                new PresenceAPIService().updatePresence("FCPD", "FCPD-PATROL", "VA-FAIRFAX", "0.0.0.0", 0, 0, "CV2", "", "", token);
            }
        }

        static string[] Contacts()
        {
            // Returns the user ids of the signed-in user's contacts on the server, using the
            // current security token.
            return Profiles().getContacts2(Server.SignedIn().SecurityToken).Select(c => c.user.userId).ToArray();
        }

        static ProfileAPIService Profiles()
        {
            return new ProfileAPIService();
        }

        /// <summary>Opens the profile of the list's row; it shows on the list's docking tab.</summary>
        static void OpenProfile(DirectoryPane pane, string list, string row, string button, string name, string dockingTab)
        {
            pane.Select(list, row);
            pane.Click(button);
            // Assert.Same requires the docking tab's selected page to be the pane's own profile
            // page instance.
            Assert.Same(pane.Control<C1DockingTabPage>("c1dtpProfile"), pane.Get(() => pane.Control<C1DockingTab>(dockingTab).SelectedTab));
            pane.WaitFor(() => pane.Control<Label>("lblProfileName").Text.Trim() == name, "profile of " + name);
            // The email is awaited separately from the name, so the profile is known to have
            // loaded its contact record too.
            pane.WaitFor(() => pane.Control<Label>("lblProfileEmail").Text != "", "contact record of " + name);
        }

        static string[] ContactRows(DirectoryPane pane)
        {
            // Column 1 of each contact row holds the display name.
            return pane.Rows("ctrMyContactsList").Select(r => r.Split('|')[1]).ToArray();
        }

        /// <summary>Presses the key in the list (a UserListingControl) as a user does.</summary>
        static void Press(DirectoryPane pane, string list, char key)
        {
            pane.Do(() =>
            {
                // profileList is a private field and OnKeyPress is protected, so both are reached
                // by reflection to raise the key press the way typing would.
                var rows = (C1List)typeof(UserListingControl).GetField("profileList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane.Control<UserListingControl>(list));
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rows, new object[] { new KeyPressEventArgs(key) });
            });
        }

        static void ShowTab(DirectoryPane pane, string dockingTab, string page)
        {
            // Setting SelectedTab through Do changes the page on the pane's thread.
            pane.Do(() => pane.Control<C1DockingTab>(dockingTab).SelectedTab = pane.Control<C1DockingTabPage>(page));
        }

        static void SelectRows(C1List list, params string[] texts)
        {
            // Every row is set, so rows not named are deselected; this touches the list directly
            // and is called only from inside Do.
            for (int i = 0; i < list.ListCount; i++)
                list.Rows[i].Selected = System.Array.IndexOf(texts, list.GetItemText(i, 0)) >= 0;
        }

        /// <summary>Clears the search form (unless not asked), sets the criteria, searches; the names found.</summary>
        static string[] Search(DirectoryPane pane, System.Action criteria, bool clear = true)
        {
            // The search tab is shown first because Click needs the button's tab to be visible.
            ShowTab(pane, "c1DockingTabSearch", "c1dtpSearch");
            if (clear)
                pane.Click("mybtnClear");
            pane.Do(criteria);
            pane.Click("mybtnSearch");
            // The results page being selected marks the search as finished, before its rows are
            // read.
            pane.WaitFor(() => pane.Control<C1DockingTab>("c1DockingTabSearch").SelectedTab == pane.Control<C1DockingTabPage>("c1dtpResults"), "search results");
            return pane.Rows("ctrUserSearchListing").Select(r => r.Split('|')[1]).ToArray();
        }
    }
}

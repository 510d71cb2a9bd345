/*
 * Drives the client's shared singletons against a running server. It covers the Session store, the
 * client configuration read from shipped files and a temporary user folder, the security level
 * taken from the user's roles, and the task manager's background refreshes of locations, agencies
 * and contacts. Both classes share state through Session.GetInstance and
 * CommonTasksManager.GetInstance, so they sit in the CMCF collection, which xUnit does not run in
 * parallel with itself. Waits use ManualResetEventSlim set from the refreshed events, with
 * timeouts, so a stalled refresh fails the test instead of hanging it.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using org.fentetix.client.common;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using Xunit;
using SearchLocation = org.fentetix.client.ws.SearchAPI.Location;

namespace FenteTix.Tests.Part002
{
    [Collection("CMCF")]
    public class SessionAndConfigTests
    {
        [Fact]
        public void SessionKeepsOneValuePerKey()
        {
            Session session = Session.GetInstance();
            // Update and the indexer write the same key, and the later write wins; after Remove
            // the key is gone rather than mapped to null.
            session.Update(Session.CURRENT_UNIT_ID, "FCPD-CID");
            session[Session.CURRENT_UNIT_ID] = "FCPD-PATROL";
            Assert.Equal("FCPD-PATROL", session.Get(Session.CURRENT_UNIT_ID));
            session.Remove(Session.CURRENT_UNIT_ID);
            Assert.False(session.ContainsKey(Session.CURRENT_UNIT_ID));
        }

        [Fact]
        public void ClientConfigReadsTheShippedSettingsAndSavesTheUsers()
        {
            // The user's config file is copied into a random temp folder, so saving preferences
            // never touches the shipped copy.
            string user = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(user);
            File.Copy(Path.Combine(System.Windows.Forms.Application.StartupPath, "users", "jsmith", "userConfig.xml"),
                Path.Combine(user, "userConfig.xml"));
            // UserConfigFilesLocation is static, so it is restored in finally; later tests then
            // read the usual folder even if an assertion fails.
            string before = Config.UserConfigFilesLocation;
            Config.UserConfigFilesLocation = user;
            try
            {
                ClientConfig config = ClientConfig.GetInstance();
                config.GetClientConfig();
                // These values come from the copied user file and the shipped settings, and
                // neither the gui nor the agency file may be reported missing.
                Assert.Equal(95u, config.ContrCtrHeightRatio);
                Assert.Equal(3, config.MaxButtonsAcross);
                Assert.Equal("GSM", config.PreferredCodec);
                Assert.DoesNotContain("guiConfig", Config.MissingConfigFilesList);
                Assert.DoesNotContain("agencyConfig", Config.MissingConfigFilesList);
                Assert.Equal(3600000u, config.LocationsRefresh);

                config.AlwaysOnTop = true;
                config.ControlCenterLeft = 120;
                config.SaveUserPreferences();
                // A position far off every screen is not kept.
                config.ControlCenterLeft = -4500;
                // Reloading must show the first save's values. AlwaysOnTop comes back true
                // although it was cleared in memory, and the left edge stays 120 rather than
                // -4500.
                config.SaveUserPreferences();
                config.AlwaysOnTop = false;
                config.GetClientConfig();
                Assert.True(config.AlwaysOnTop);
                Assert.Equal(120, config.ControlCenterLeft);
            }
            finally
            {
                Config.UserConfigFilesLocation = before;
                Directory.Delete(user, true);
            }
        }

        [Fact]
        public void SecurityLevelFollowsTheUsersRoles()
        {
            Session session = Session.GetInstance();
            // Role names match regardless of case and surrounding spaces, since the padded
            // lower-case name still gives Agency.
            session[Session.USER_ROLES] = new ArrayList { "User", " agency administrator " };
            Assert.Equal(SecurityLevel.Agency, CommonTasksManager.UserSecurityLevel);
            session[Session.USER_ROLES] = new ArrayList { "Agency Administrator", "Agency Supervisor" };
            // With several roles the higher level is kept: here AgencySupervisor outranks Agency,
            // and System Administrator outranks both in the next case.
            Assert.Equal(SecurityLevel.AgencySupervisor, CommonTasksManager.UserSecurityLevel);
            session[Session.USER_ROLES] = new ArrayList { "User", "System Administrator", "Agency Supervisor" };
            Assert.Equal(SecurityLevel.System, CommonTasksManager.UserSecurityLevel);
            session[Session.USER_ROLES] = new ArrayList { "User", null };
            // A null role is passed over, leaving the plain User level.
            Assert.Equal(SecurityLevel.User, CommonTasksManager.UserSecurityLevel);
        }
    }

    [Collection("CMCF")]
    public class CommonTasksManagerTests
    {
        [Fact]
        public void LocationsAndAgenciesAreRefreshedIntoTheSession()
        {
            // Signs in at most once for all tests and waits for the Jabber connection before any
            // request.
            Server.SignedIn();
            Session.GetInstance().Remove(Session.ALL_LOCATIONS);
            // Before the first load the combo lists are empty.
            Assert.Empty(CommonTasksManager.GetGroupedByStateLocationsListItemArray());

            CommonTasksManager ctm = CommonTasksManager.GetInstance();
            var agencies = new ManualResetEventSlim();
            // The handler is kept in a variable so the same delegate can be unsubscribed;
            // otherwise the singleton would keep calling it in later tests.
            CommonTasksManager.AgenciesRefreshedEventHandler onAgencies = (s, e) => agencies.Set();
            ctm.AgenciesRefreshed += onAgencies;
            ctm.GetAllAgencies();
            // Server.Locations waits for LocationsRefreshed itself and returns the Session's
            // table, so the agency request is already running meanwhile.
            Hashtable all = Server.Locations();
            Assert.True(agencies.Wait(10000));
            ctm.AgenciesRefreshed -= onAgencies;

            // The table holds both county entries keyed by state and county and state entries
            // keyed by XX_ plus the state code.
            Assert.Equal("51059", ((SearchLocation)all["VA-FAIRFAX"]).fipsCode);
            Assert.Equal("Virginia", ((SearchLocation)all["XX_VA"]).stateName);
            Assert.Equal(new[] { "Alexandria City", "Arlington County", "Fairfax County", "Loudoun County" },
                CommonTasksManager.GetLocationListItemArrayForState("VA").Select(i => i.Text));
            Assert.Equal("Fairfax County Police Department", AgencyList.getInstance()["FCPD"].agencyName);

            // A later request runs the refresh at once, then it goes back to its interval.
            Session.GetInstance().Remove(Session.ALL_LOCATIONS);
            Server.Locations();
            Assert.Equal(3600u, ctm.LocationsRefreshInterval);
        }

        [Fact]
        public void ARefreshRequestedTwiceGoesBackToItsInterval()
        {
            CommonTasksManager ctm = CommonTasksManager.GetInstance();
            Server.Locations();
            var locations = new ManualResetEventSlim();
            var agencies = new ManualResetEventSlim();
            CommonTasksManager.LocationsRefreshedEventHandler onLocations = (s, e) => locations.Set();
            CommonTasksManager.AgenciesRefreshedEventHandler onAgencies = (s, e) => agencies.Set();
            ctm.LocationsRefreshed += onLocations;
            ctm.AgenciesRefreshed += onAgencies;
            ctm.GetAllAgencies();
            Assert.True(agencies.Wait(10000));
            // Reset so the next Wait sees only the refresh that the repeated requests below
            // trigger.
            agencies.Reset();

            // Each asked for again twice before the forced run is done.
            ctm.GetAllLocations();
            ctm.GetAllLocations();
            ctm.GetAllAgencies();
            ctm.GetAllAgencies();
            Assert.True(locations.Wait(10000));
            Assert.True(agencies.Wait(10000));
            ctm.LocationsRefreshed -= onLocations;
            ctm.AgenciesRefreshed -= onAgencies;
            // Asking twice before the forced run finishes must still leave both intervals back at
            // 3600.
            Assert.Equal(3600u, ctm.LocationsRefreshInterval);
            Assert.Equal(3600u, ctm.AgenciesRefreshInterval);
        }

        [Fact]
        public void ContactsComeWithTheirPresence()
        {
            Server.SignedIn();
            // A second user's session makes one contact online, so the list shows both presence
            // states.
            CMMController mjones = Server.Other("mjones");
            try
            {
                ContactsEventArgs got = null;
                var refreshed = new ManualResetEventSlim();
                CommonTasksManager.ContactsRefreshedEventHandler handler = (s, e) => { got = e; refreshed.Set(); };
                CommonTasksManager.GetInstance().ContactsRefreshed += handler;
                // The call returns before the contacts arrive; they come back through the event,
                // which sets the captured variable and the wait handle.
                CommonTasksManager.GetInstance().GetContacts(true);
                Assert.True(refreshed.Wait(20000));
                CommonTasksManager.GetInstance().ContactsRefreshed -= handler;

                // The count and each contact's status come from the server's data for the
                // signed-in user. The second user is online with a current agency, and the other
                // contact is offline.
                Assert.Equal(3, got.Contacts.Length);
                var contacts = (Hashtable)Session.GetInstance()[Session.MY_CONTACT_LIST];
                var jones = (ContactProfile)contacts["mjones"];
                Assert.Equal(ContactOnlineStatus.Online, jones.ContactStatus);
                Assert.Equal("FCPD", jones.Profile.currentAgency.agencyId);
                Assert.Equal(ContactOnlineStatus.Offline, ((ContactProfile)contacts["agarcia"]).ContactStatus);
            }
            finally
            {
                // Disposed in finally so the second user's session ends even when an assertion
                // fails.
                mjones.Dispose();
            }
        }
    }
}

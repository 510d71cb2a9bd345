using System;
using System.Collections;
using System.Threading;
using org.fentetix.client.common;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.systemWorkItems;
using Xunit;

namespace FenteTix.Tests.Part002
{
    /// <summary>Sessions with the server stand-in, as the start opens them.</summary>
    static class Server
    {
        /// <summary>
        /// Tests in different classes can call in at once. The lock keeps a second sign-in from
        /// starting while one is under way.
        /// </summary>
        static readonly object myLock = new object();

        /// <summary>CMCFManager's CMM, signed in as jsmith with its Jabber session up (once for all tests).</summary>
        public static CMMController SignedIn()
        {
            lock (myLock)
            {
                CMCFManager cmcf = CMCFManager.GetInstance();
                // A null token means no sign-in yet. Later calls reuse the session.
                if (cmcf.CMM.SecurityToken == null)
                {
                    cmcf.CMM.SignIn("jsmith", "jsmith1");
                    cmcf.MonitorLoginJabber();
                }
                // This waits even when already signed in, since another test's sign-in can close
                // the session.
                WaitConnected(cmcf.CMM);
                return cmcf.CMM;
            }
        }

        /// <summary>A second user's own session, Jabber included.</summary>
        public static CMMController Other(string user)
        {
            CMMController cmm = new CMMController { ServerIp = "127.0.0.1", WebServicesServerIp = "127.0.0.1" };
            cmm.SignIn(user, user + "1");
            // The Jabber login runs on CMCFManager's work queue, and WaitConnected polls for its
            // result.
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(new WILoginJabber(ref cmm, 9, false, 1));
            WaitConnected(cmm);
            return cmm;
        }

        /// <summary>Loads the locations into the Session through CommonTasksManager.</summary>
        public static Hashtable Locations()
        {
            SignedIn();
            var refreshed = new ManualResetEventSlim();
            CommonTasksManager.LocationsRefreshedEventHandler handler = (s, e) => refreshed.Set();
            CommonTasksManager.GetInstance().LocationsRefreshed += handler;
            CommonTasksManager.GetInstance().GetAllLocations();
            // The message names the cause if no refresh arrives within 10 s.
            Assert.True(refreshed.Wait(10000), "locations not loaded");
            // The handler is detached so later loads do not set this call's event.
            CommonTasksManager.GetInstance().LocationsRefreshed -= handler;
            return (Hashtable)Session.GetInstance()[Session.ALL_LOCATIONS];
        }

        static void WaitConnected(CMMController cmm)
        {
            // a session closed by another test's sign-in comes back at the monitor's next check (jabberCheckInterval, 15 s)
            DateTime end = DateTime.Now.AddSeconds(20);
            // Polls every 50 ms for up to 20 s, longer than the 15 s monitor check.
            while (cmm.JabberConnectionStatus != ConnectionStatus.Connected && DateTime.Now < end)
                Thread.Sleep(50);
            // Asserting here makes a timeout fail with the connection status instead of at some
            // later step.
            Assert.Equal(ConnectionStatus.Connected, cmm.JabberConnectionStatus);
        }
    }
}

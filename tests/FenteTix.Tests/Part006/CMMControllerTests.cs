using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml;
using FenteTixServer.Jabber;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.systemWorkItems;
using Xunit;

namespace FenteTix.Tests.Part006
{
    /// <summary>CMMController sessions of the stand-in's seeded users (sign-in goes through CMCFManager's settings).</summary>
    [Collection("CMCF")]
    public class CMMControllerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this queue and the lists below hold only
        /// the current test's sessions and logins, and Dispose cancels only those.
        /// </summary>
        readonly WorkItemQueue myQueue = new WorkItemQueue { QueueWakeupInterval = 20 };
        readonly List<CMMController> mySessions = new List<CMMController>();
        readonly List<WorkItem> myLogins = new List<WorkItem>();

        void KeepSignedIn(CMMController cmm)
        {
            // WILoginJabber takes the controller by ref, so the parameter is passed, not the
            // caller's variable.
            var login = new WILoginJabber(ref cmm, 9, true, 1);
            // Recorded so Dispose can cancel the item. Without that, it would keep working on the
            // session after the test.
            myLogins.Add(login);
            myQueue.AddWorkItem(login);
        }

        /// <summary>Signs the user in and keeps its Jabber session up with WILoginJabber, as the start does.</summary>
        CMMController SignIn(string user, string password)
        {
            var cmm = new CMMController { ServerIp = "127.0.0.1", WebServicesServerIp = "127.0.0.1" };
            mySessions.Add(cmm);
            cmm.SignIn(user, password);
            // The handler is attached after SignIn but before the login item is queued. If it were
            // attached later, a Connected raised early would be missed and the wait below would
            // time out.
            var connected = new ManualResetEventSlim();
            cmm.OnJabberConnectionStatusChanged += (s, e) => { if (e.Status == ConnectionStatus.Connected) connected.Set(); };
            KeepSignedIn(cmm);
            Assert.True(connected.Wait(5000), user + " did not connect");
            return cmm;
        }

        /// <summary>
        /// Takes events until one matches and drops the non-matching ones on the way. Each take
        /// waits up to 5 s, so the limit restarts after every skipped event. It throws only when 5
        /// s pass with no event at all.
        /// </summary>
        static T Next<T>(BlockingCollection<T> events, Func<T, bool> match)
        {
            T e;
            while (events.TryTake(out e, 5000))
                if (match(e)) return e;
            throw new Xunit.Sdk.XunitException("no matching event");
        }

        public void Dispose()
        {
            // Logins are cancelled before the controllers are disposed, so no queued login runs
            // against a disposed controller.
            foreach (var login in myLogins) myQueue.CancelWorkItem(login.WorkItemId);
            foreach (var cmm in mySessions) cmm.Dispose();
        }

        [Fact]
        public void SignInGivesATokenAndAWrongPasswordIsRefused()
        {
            // A plain controller with no Jabber login: this test checks only the web-service
            // token.
            var cmm = new CMMController();
            cmm.SignIn("jsmith", "jsmith1");
            Assert.False(string.IsNullOrEmpty(cmm.SecurityToken));
            Assert.Equal("jsmith", cmm.Username);

            var refused = new CMMController();
            // A refused sign-in throws a SoapException whose code name is AuthenticationException,
            // and it leaves no token behind.
            var fault = Assert.Throws<SoapException>(() => refused.SignIn("jsmith", "wrong"));
            Assert.Equal("AuthenticationException", fault.Code.Name);
            Assert.Null(refused.SecurityToken);
        }

        [Fact]
        public void MessageFromOneSessionReachesTheOther()
        {
            var jsmith = SignIn("jsmith", "jsmith1");
            var mjones = SignIn("mjones", "mjones1");
            var got = new BlockingCollection<JabberMessageEventArgs>();
            mjones.OnJabberMessage += (s, e) => got.Add(e);

            // The second argument is false for a user's address and true for the room address in
            // the room test.
            jsmith.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID("mjones@" + jsmith.JabberServerName, false), "hello Mary");

            // Group-chat traffic from rooms the users are in is skipped.
            var msg = Next(got, e => !e.IsGroupChat);
            Assert.Equal("hello Mary", msg.Message);
            Assert.Equal("jsmith", msg.FromUser);
            Assert.Equal(JabberEntity.CreateJabberEntityFromBareJID("jsmith@" + mjones.JabberServerName, false), msg.FromEntity);
            // A message delivered live carries no timestamp. The offline-delivery test expects
            // one.
            Assert.Equal(DateTime.MinValue, msg.TimeStamp);
        }

        [Fact]
        public void RoomMessageReachesBothOccupantsAndTheArchive()
        {
            var jsmith = SignIn("jsmith", "jsmith1");
            var agarcia = SignIn("agarcia", "agarcia1");
            var toSmith = new BlockingCollection<JabberMessageEventArgs>();
            var toGarcia = new BlockingCollection<JabberMessageEventArgs>();
            var archive = new BlockingCollection<JabberArchiveMessageEventArgs>();
            jsmith.OnJabberMessage += (s, e) => toSmith.Add(e);
            agarcia.OnJabberMessage += (s, e) => toGarcia.Add(e);
            agarcia.OnJabberArchiveMessage += (s, e) => archive.Add(e);
            // Both occupants join before the message is sent, so both receive it.
            jsmith.JabberJoinRoom("fentetixcommunity");
            agarcia.JabberJoinRoom("fentetixcommunity");
            // The Guid makes the body unique, so messages from earlier runs in the room or its
            // archive cannot match.
            string body = "room check " + Guid.NewGuid();

            jsmith.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID("fentetixcommunity@conference." + jsmith.JabberServerName, true), body);

            // The sender receives its own room message too.
            foreach (var got in new[] { toSmith, toGarcia })
            {
                var msg = Next(got, e => e.Message == body);
                Assert.True(msg.IsGroupChat);
                Assert.Equal("jsmith", msg.FromUser);
                // For room messages FromEntity is the room, while FromUser is the occupant who
                // wrote it.
                Assert.Equal("fentetixcommunity", msg.FromEntity.Username);
            }
            agarcia.JabberGetArchiveMessages(1, "fentetixcommunity");
            var answer = Next(archive, e => true);
            Assert.Equal("fentetixcommunity", answer.RoomJID);
            Assert.Contains(answer.Messages, m => m.Message == body && m.FromUser == "jsmith");
        }

        [Fact]
        public void PresenceChangeReachesTheContact()
        {
            var jsmith = SignIn("jsmith", "jsmith1");
            var changes = new BlockingCollection<ContactOnlineStatusEventArgs>();
            jsmith.ContactOnlineStatusChanged += (s, e) => changes.Add(e);
            string mjonesJid = "mjones@" + jsmith.JabberServerName;
            // The roster is loaded before mjones signs in, so the change to Online is reported.
            jsmith.JabberGetRoster();
            Assert.True(jsmith.IsRosterInitialized);

            var mjones = SignIn("mjones", "mjones1");
            Next(changes, e => e.UserId == "mjones" && e.OnlineStatus == ContactOnlineStatus.Online);
            Assert.Equal(ContactOnlineStatus.Online, jsmith.JabberCheckContactPresenceInPresenceManager(mjonesJid, false));

            // Disposing mjones's controller is what takes the user offline.
            mjones.Dispose();
            Next(changes, e => e.UserId == "mjones" && e.OnlineStatus == ContactOnlineStatus.Offline);
            Assert.Equal(ContactOnlineStatus.Offline, jsmith.JabberCheckContactPresenceInPresenceManager(mjonesJid, false));
        }

        [Fact]
        public void MessageToAnOfflineUserIsDeliveredAtItsSignIn()
        {
            var jsmith = SignIn("jsmith", "jsmith1");
            string body = "while you were out " + Guid.NewGuid();
            jsmith.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID("blee@" + jsmith.JabberServerName, false), body);

            // Signed in by hand, not with SignIn, so the message handler is attached before the
            // login item connects and the message delivered at connect is not missed.
            var blee = new CMMController { ServerIp = "127.0.0.1" };
            mySessions.Add(blee);
            var got = new BlockingCollection<JabberMessageEventArgs>();
            blee.OnJabberMessage += (s, e) => got.Add(e);
            blee.SignIn("blee", "blee1");
            KeepSignedIn(blee);

            var msg = Next(got, e => e.Message == body);
            Assert.Equal("jsmith", msg.FromUser);
            // A message held for an offline user arrives with a timestamp, unlike a live one.
            Assert.NotEqual(DateTime.MinValue, msg.TimeStamp);
        }

        [Fact]
        public void IQStanzaReachesOnJabberIQ()
        {
            var mjones = SignIn("mjones", "mjones1");
            var got = new BlockingCollection<JabberIQEventArgs>();
            mjones.OnJabberIQ += (s, e) => got.Add(e);
            var doc = new XmlDocument();
            doc.LoadXml("<query xmlns='org:fentetix:jabber:querynotification'><queryId>7</queryId></query>");

            using (IJabberConnection sender = JabberServer.Connect("127.0.0.1"))
            {
                // The resource "test" differs from the controllers' "FenteTix", so this login
                // drops no controller session.
                sender.Login("sysadmin", "sysadmin1", "test");
                sender.SendIQ("mjones@" + sender.ServerName, doc.DocumentElement);
                var iq = Next(got, e => true);
                Assert.Equal("org:fentetix:jabber:querynotification", iq.IQMsgQueryXml.NamespaceURI);
                Assert.Equal("7", iq.IQMsgQueryXml.InnerText);
            }
        }

        [Fact]
        public void DroppedJabberSessionIsSignedInAgain()
        {
            var sysadmin = SignIn("sysadmin", "sysadmin1");
            var states = new BlockingCollection<ConnectionStatus>();
            // Attached after SignIn has seen Connected, so the first state taken here is the drop.
            sysadmin.OnJabberConnectionStatusChanged += (s, e) => states.Add(e.Status);

            using (IJabberConnection other = JabberServer.Connect("127.0.0.1"))
            {
                // A second sign-in with the same resource makes the service drop the first session.
                other.Login("sysadmin", "sysadmin1", "FenteTix");
                // The WILoginJabber item started by SignIn is what brings the session back.
                Assert.Equal(ConnectionStatus.Disconnected, Next(states, e => true));
                Assert.Equal(ConnectionStatus.Connected, Next(states, e => true));
            }
        }
    }
}

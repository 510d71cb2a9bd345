using System;
using System.Collections.Concurrent;
using System.Threading;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.systemWorkItems;
using Xunit;

namespace FenteTix.Tests.Part014
{
    /// <summary>A second seeded user in a Jabber session of its own, with what it receives.</summary>
    sealed class OtherUser : IDisposable
    {
        public readonly CMMController Cmm = new CMMController { ServerIp = "127.0.0.1", WebServicesServerIp = "127.0.0.1" };
        /// <summary>
        /// Filled from the controller's event handlers and drained by the test thread. The blocking
        /// collection lets Received and SeesInRoom wait with a timeout instead of polling.
        /// </summary>
        readonly BlockingCollection<JabberMessageEventArgs> myMessages = new BlockingCollection<JabberMessageEventArgs>();
        readonly BlockingCollection<ContactOnlineStatusEventArgs> myPresence = new BlockingCollection<ContactOnlineStatusEventArgs>();

        /// <summary>Signs the user in (user id + "1" is the password) and waits for its session; what is kept for it is caught too.</summary>
        public OtherUser(string user)
        {
            // Both handlers are attached before signing in, so messages and presence delivered as
            // soon as the session opens still land in the queues.
            Cmm.OnJabberMessage += (s, e) => myMessages.Add(e);
            Cmm.ContactOnlineStatusChanged += (s, e) => myPresence.Add(e);
            // Attached before SignIn and the login work item, so a Connected status raised during
            // sign-in is not missed.
            var connected = new ManualResetEventSlim();
            Cmm.OnJabberConnectionStatusChanged += (s, e) => { if (e.Status == ConnectionStatus.Connected) connected.Set(); };
            Cmm.SignIn(user, user + "1");
            CMMController cmm = Cmm;
            // WILoginJabber takes the controller by ref, which a readonly field cannot give, hence
            // the local copy.
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(new WILoginJabber(ref cmm, 9, false, 1));
            Assert.True(connected.Wait(10000), user + " did not connect");
        }

        /// <summary>The next message received that contains the text.</summary>
        public JabberMessageEventArgs Received(string text, int milliseconds = 10000)
        {
            JabberMessageEventArgs e;
            // Messages without the text are taken and dropped. Each take may wait the full time
            // again, so a steady flow of other messages stretches the total wait.
            while (myMessages.TryTake(out e, milliseconds))
                if (e.Message.Contains(text)) return e;
            throw new Xunit.Sdk.XunitException("no message with " + text);
        }

        /// <summary>Waits for the room occupant's presence.</summary>
        public void SeesInRoom(string nick, ContactOnlineStatus status)
        {
            ContactOnlineStatusEventArgs e;
            // Presence of other occupants or other states is dropped, and the timeout restarts
            // with each event.
            while (myPresence.TryTake(out e, 10000))
                if (e.Resource == nick && e.OnlineStatus == status) return;
            throw new Xunit.Sdk.XunitException(nick + " not seen " + status);
        }

        public void Dispose()
        {
            Cmm.Dispose();
        }
    }
}

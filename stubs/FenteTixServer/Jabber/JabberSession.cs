// Part of the stand-in for the FenteTix server: one client session with its Jabber service. Stanzas
// routed to the session are queued and raised in order on the session's own delivery thread.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using FenteTixServer.Store;

namespace FenteTixServer.Jabber
{
    /// <summary>A session; the router reads and writes its User, Resource and Available inside the store lock.</summary>
    internal class JabberSession : IJabberConnection
    {
        /// <summary>The signed-in user; null before Login.</summary>
        public UserRecord User;
        /// <summary>The resource of the full JID.</summary>
        public string Resource;
        /// <summary>The presence the session last announced.</summary>
        public bool Available;

        private readonly Queue<Action> myQueue = new Queue<Action>();
        private bool myClosed;

        /// <summary>Opens the session and starts its delivery thread.</summary>
        public JabberSession()
        {
            Thread thread = new Thread(Run) { IsBackground = true, Name = "Jabber session" };
            thread.Start();
        }

        /// <summary>user@server/resource.</summary>
        public string FullJid
        {
            get { return JabberRouter.BareJid(User) + "/" + Resource; }
        }

        /// <inheritdoc/>
        public string ServerName
        {
            get { return JabberServer.ServerName; }
        }

        /// <inheritdoc/>
        public bool IsConnected
        {
            get { lock (myQueue) return !myClosed; }
        }

        /// <inheritdoc/>
        public event EventHandler<Stanza> StanzaReceived;

        /// <inheritdoc/>
        public event EventHandler Disconnected;

        /// <inheritdoc/>
        public string Login(string username, string password, string resource)
        {
            if (!IsConnected)
                throw new InvalidOperationException("The session is closed.");
            return JabberRouter.Login(this, username, password, resource);
        }

        /// <inheritdoc/>
        public void Logout()
        {
            JabberRouter.Logout(this);
            Close(false);
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            Logout();
        }

        /// <inheritdoc/>
        public RosterItem[] GetRoster()
        {
            return JabberRouter.GetRoster(this);
        }

        /// <inheritdoc/>
        public void Subscribe(string bareJid)
        {
            JabberRouter.Subscribe(this, bareJid);
        }

        /// <inheritdoc/>
        public void ProbePresence(string bareJid)
        {
            JabberRouter.ProbePresence(this, bareJid);
        }

        /// <inheritdoc/>
        public void SendPresence(bool available)
        {
            JabberRouter.SendPresence(this, available);
        }

        /// <inheritdoc/>
        public void SendMessage(string toBareJid, string body)
        {
            JabberRouter.SendMessage(this, toBareJid, body);
        }

        /// <inheritdoc/>
        public void JoinRoom(string roomJid, string nick, int historySeconds)
        {
            JabberRouter.JoinRoom(this, roomJid, nick, historySeconds);
        }

        /// <inheritdoc/>
        public void LeaveRoom(string roomJid)
        {
            JabberRouter.LeaveRoom(this, roomJid);
        }

        /// <inheritdoc/>
        public void SendRoomMessage(string roomJid, string body)
        {
            JabberRouter.SendRoomMessage(this, roomJid, body);
        }

        /// <inheritdoc/>
        public ArchivedMessage[] GetArchive(string roomJid, int startIndex)
        {
            return JabberRouter.GetArchive(this, roomJid, startIndex);
        }

        /// <inheritdoc/>
        public void SendIQ(string toJid, XmlElement query)
        {
            JabberRouter.SendIQ(this, toJid, query);
        }

        /// <inheritdoc/>
        public void SendLocation(string userId, string longitude, string latitude, string agency, string discipline, string fullName)
        {
            JabberRouter.SendLocation(this, userId, longitude, latitude, agency, discipline, fullName);
        }

        /// <summary>Queues a stanza for StanzaReceived; returns at once.</summary>
        public void Deliver(Stanza stanza)
        {
            Enqueue(() => StanzaReceived?.Invoke(this, stanza));
        }

        /// <summary>Stops delivery, dropping what is queued; notify raises Disconnected last.</summary>
        public void Close(bool notify)
        {
            lock (myQueue)
            {
                if (myClosed)
                    return;
                myQueue.Clear();
                if (notify)
                    myQueue.Enqueue(() => Disconnected?.Invoke(this, EventArgs.Empty));
                myClosed = true;
                Monitor.Pulse(myQueue);
            }
        }

        private void Enqueue(Action action)
        {
            lock (myQueue)
            {
                if (myClosed)
                    return;
                myQueue.Enqueue(action);
                Monitor.Pulse(myQueue);
            }
        }

        private void Run()
        {
            while (true)
            {
                Action next;
                lock (myQueue)
                {
                    while (myQueue.Count == 0 && !myClosed)
                        Monitor.Wait(myQueue);
                    if (myQueue.Count == 0)
                        return;
                    next = myQueue.Dequeue();
                }
                try
                {
                    next();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Jabber session: a stanza handler failed: " + ex);
                }
            }
        }
    }
}

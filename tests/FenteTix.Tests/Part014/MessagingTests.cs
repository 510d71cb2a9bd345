/*
 * Tests of the messaging pane as jsmith uses it. Each test drives the pane through a MessagingPane
 * on the program's UI thread, uses OtherUser sessions for other seeded users, and checks results
 * against the chat room web service directly. Some steps skip the pane and run the client's work
 * items straight on CMCF's queue through Run, so that refusals come back as exceptions the test
 * can inspect. Room names come from NewName, which draws on one static counter shared by every
 * test in the class, so rooms made by earlier tests don't collide with later ones.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using C1.Win.C1Command;
using org.fentetix.client.gui;
using org.fentetix.client.messaging;
using org.fentetix.client.messaging.exceptions;
using org.fentetix.client.messaging.workItems;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws.ChatRoomAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using Xunit;
using UiThread = FenteTix.Tests.Part012.UiThread;

namespace FenteTix.Tests.Part014
{
    /// <summary>The messaging pane as jsmith works it from the control center, with other seeded users in sessions of their own.</summary>
    [Collection("CMCF")]
    public class MessagingTests
    {
        /// <summary>
        /// Counter behind NewName, shared by all tests and raised only through
        /// Interlocked.Increment.
        /// </summary>
        static int myRooms;

        /// <summary>A room name no other test uses.</summary>
        static string NewName(string what)
        {
            // The counter picks a letter and the tick count adds up to five digits. For example, a
            // counter raised to 3 gives 'd', and a TickCount of 1234567 gives 34567, so the result
            // is "Patrol d34567". After TickCount wraps negative, the number carries a minus sign.
            return what + " " + (char)('a' + Interlocked.Increment(ref myRooms) % 26) + Environment.TickCount % 100000;
        }

        /// <summary>A room the user creates on the server.</summary>
        static ChatRoom CreateRoom(CMMController cmm, string name, string type)
        {
            // The type is passed as the server's string, "PUBLIC" or "PRIVATE" in these tests. The
            // room is created under the user of the token given, so that user is its owner.
            return new ChatRoomAPIService().createRoom(name, type, cmm.SecurityToken);
        }

        /// <summary>The room's id, the local part of its JID.</summary>
        static string Id(ChatRoom room)
        {
            return room.roomJid.Substring(0, room.roomJid.IndexOf('@'));
        }

        /// <summary>Runs the work item on CMCF's queue; returns its result, or throws the failure's exception.</summary>
        static object Run(WorkItem item)
        {
            // Written by the queue's completion or failure handler, then read here once the event
            // is set.
            object result = null;
            Exception failure = null;
            var done = new ManualResetEventSlim();
            // Both handlers are attached before the item is queued, so an item that ends at once
            // still sets the event.
            item.OnWorkItemComplete += (s, e) => { result = e.Result; done.Set(); };
            // A failure without an exception is wrapped in one holding its error text, so callers
            // always get something to throw.
            item.OnWorkItemFailed += (s, e) => { failure = e.Exception ?? new Exception(e.ErrorDescr); done.Set(); };
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(item);
            // Gives the item 10 seconds; a timeout fails the test rather than hanging it.
            Assert.True(done.Wait(10000), "work item did not end");
            // Rethrown on the test thread so Assert.Throws can check its type and SOAP code.
            if (failure != null) throw failure;
            return result;
        }

        /// <summary>
        /// The Messaging button opens the pane docked. A public room of jsmith's agency appears
        /// only in the My Agency list, and the shared community room appears in the all-agencies
        /// list.
        /// </summary>
        [Fact]
        public void TheMessagingButtonOpensTheDockedPaneWithMyAgencysRoomsAndAllAgenciesRooms()
        {
            using (var mjones = new OtherUser("mjones"))
            using (var pane = new MessagingPane())
            {
                // Visibility and docking are read on the UI thread.
                Assert.True(pane.Get(() => pane.Form.Visible && pane.Form.IsDocked));
                string name = NewName("Patrol");
                // The room is mjones's, and nobody is in it yet, hence the "(0)" after its name in
                // the rows.
                CreateRoom(mjones.Cmm, name, "PUBLIC");
                pane.ShowRooms("myrlcGeneralList", name + " (0)");
                pane.ShowRooms("myrlcOtherAgenGeneralList", "FenteTix Community (0)");
                // mjones is in jsmith's agency, so the room must not show among other agencies'
                // rooms.
                Assert.DoesNotContain(name + " (0)", pane.Rooms("myrlcOtherAgenGeneralList"));
            }
        }

        /// <summary>
        /// Creating a room from the Rooms page lists it, makes jsmith its owner and opens a group
        /// chat for it.
        /// </summary>
        [Fact]
        public void CreatingARoomListsItAndJoinsIt()
        {
            using (var pane = new MessagingPane())
            {
                string name = NewName("Shift");
                // Waiting for the community row ensures the room lists have loaded before the name
                // is typed.
                pane.ShowRooms("myrlcOtherAgenGeneralList", "FenteTix Community (0)");
                pane.Do(() => pane.Control<TextBox>("mytxtNewRoomName").Text = name);
                pane.Click("mybtnCreateRoom");
                pane.WaitFor(() => pane.Rooms("myrlcGeneralList").Contains(name + " (0)"), "room not listed");
                // The server is asked separately from the pane to confirm that the room exists and
                // is owned by the signed-in user.
                ChatRoom room = new ChatRoomAPIService().getPublicRooms(CMCFManager.GetInstance().CMM.SecurityToken).Single(r => r.roomName == name);
                Assert.Equal("jsmith", room.roomOwnerId);
                // The chat pane is found by the room's id, the local part of its JID.
                ChatRoomControl chat = pane.Chat(Id(room));
                Assert.True(pane.Get(() => chat.Visible && chat.ToEntity.IsGroupChat));
            }
        }

        /// <summary>
        /// The pane refuses an empty or badly formed room name with its own messages. On the
        /// server, mjones may not create a private room and may not reuse a room name.
        /// </summary>
        [Fact]
        public void AnEmptyOrBadRoomNameIsRefusedWithItsMessageAndAPrivateRoomNeedsTheRole()
        {
            using (var pane = new MessagingPane())
            {
                pane.ShowRooms("myrlcOtherAgenGeneralList", "FenteTix Community (0)");
                pane.Do(() => pane.Control<TextBox>("mytxtNewRoomName").Text = "");
                pane.Click("mybtnCreateRoom");
                // An empty name is reported by a tooltip on the name box, set synchronously by the
                // click.
                Assert.Equal("Please enter the room name.", pane.Get(() => pane.Control<ToolTip>("myEmptyNameToolTip").GetToolTip(pane.Control<TextBox>("mytxtNewRoomName"))));
                pane.Do(() => pane.Control<TextBox>("mytxtNewRoomName").Text = "Bad#Name");
                pane.Click("mybtnCreateRoom");
                // A bad name is reported in the Rooms label, so the test waits for that text.
                pane.WaitFor(() => pane.Control<Label>("lblRoomsMsg").Text == "Room Name contains invalid characters.", "bad name not refused");
                // jsmith has the role needed for private rooms, so the Private choice is enabled,
                // unlike mjones's attempt below.
                Assert.True(pane.Get(() => pane.Control<RadioButton>("myrdoPrivate").Enabled));
            }
            using (var mjones = new OtherUser("mjones"))
            {
                // The work item goes to the server under mjones's session; the SOAP fault's code
                // names the refusal.
                var refused = Assert.Throws<SoapException>(() => Run(new WICreateRoom("Mary's Room", ChatRoomType.Private, mjones.Cmm, 5, false, 0)));
                Assert.Equal("PermissionDeniedException", refused.Code.Name);
                string name = NewName("Taken");
                Run(new WICreateRoom(name, ChatRoomType.Public, mjones.Cmm, 5, false, 0));
                // A second public room with a name already taken is refused as an invalid name.
                Assert.Equal("InvalidRoomNameException", Assert.Throws<SoapException>(() => Run(new WICreateRoom(name, ChatRoomType.Public, mjones.Cmm, 5, false, 0))).Code.Name);
            }
        }

        /// <summary>
        /// A room from the all-agencies list can be selected, joined and used to exchange a
        /// message.
        /// </summary>
        [Fact]
        public void ARoomOfAnotherAgencyIsPickedFromAllAgencysRoomsAndJoined()
        {
            using (var pane = new MessagingPane())
            {
                pane.ShowRooms("myrlcOtherAgenGeneralList", "FenteTix Community (0)");
                // The inner page holding the list must be shown, because Select asserts that the
                // list can take the click.
                pane.Show("c1DockingTabRooms", "c1dtpOtherAgenRoomList");
                pane.Select("myrlcOtherAgenGeneralList", "FenteTix Community (0)");
                // Once a row is selected, Join is drawn in the same fore colour as Refresh.
                Assert.Equal(pane.Get(() => pane.Control<Button>("mybtnRefreshOtherAgenRooms").ForeColor), pane.Get(() => pane.Control<Button>("mybtnJoinOtherAgenRoom").ForeColor));
                pane.Click("mybtnJoinOtherAgenRoom");
                // The community room's id is "fentetixcommunity", which Chat compares
                // case-insensitively.
                ChatRoomControl chat = pane.Chat("fentetixcommunity");
                pane.Send(chat, "FCPD on the channel");
                pane.WaitFor(() => pane.Text(chat).Contains("FCPD on the channel"), "message not back through the room");
                // jsmith leaves the shared community room before the pane is disposed.
                pane.Click(chat, "mybtnLeave");
            }
        }

        /// <summary>
        /// Joining a room makes jsmith visible in it to another occupant, and leaving makes him
        /// show as offline there.
        /// </summary>
        [Fact]
        public void OpeningARoomJoinsItAndClosingItsChatLeavesIt()
        {
            using (var mjones = new OtherUser("mjones"))
            using (var pane = new MessagingPane())
            {
                string name = NewName("Desk");
                ChatRoom room = CreateRoom(mjones.Cmm, name, "PUBLIC");
                // Once mjones is in the room, its row reads "(1)".
                mjones.Cmm.JabberJoinRoom(room.roomJid);
                pane.ShowRooms("myrlcGeneralList", name + " (1)");
                pane.Select("myrlcGeneralList", name + " (1)");
                pane.Click("mybtnJoinRoom");
                ChatRoomControl chat = pane.Chat(Id(room));
                // mjones's session sees jsmith online in the room after the Join click.
                mjones.SeesInRoom("jsmith", ContactOnlineStatus.Online);
                pane.Click(chat, "mybtnLeave");
                mjones.SeesInRoom("jsmith", ContactOnlineStatus.Offline);
            }
        }
    
        /// <summary>jsmith's chat pane of a room another user created and is in, opened from My Agency's rooms.</summary>
        static ChatRoomControl OpenRoomWith(MessagingPane pane, OtherUser other, out ChatRoom room)
        {
            // Same steps as the test above, kept as a helper for tests that need an open room with
            // another occupant. The row reads "(1)" because the other user has already joined.
            string name = NewName("Briefing");
            room = CreateRoom(other.Cmm, name, "PUBLIC");
            other.Cmm.JabberJoinRoom(room.roomJid);
            pane.ShowRooms("myrlcGeneralList", name + " (1)");
            pane.Select("myrlcGeneralList", name + " (1)");
            pane.Click("mybtnJoinRoom");
            ChatRoomControl chat = pane.Chat(Id(room));
            // Returns only once the other user sees jsmith in the room, so later messages have an
            // occupant to reach.
            other.SeesInRoom("jsmith", ContactOnlineStatus.Online);
            return chat;
        }

        /// <summary>
        /// A message jsmith sends to a room reaches the other occupant and comes back into jsmith's
        /// own chat; a reply from the room appears there too.
        /// </summary>
        [Fact]
        public void ARoomMessageReachesEveryOccupantAndComesBackThroughTheRoom()
        {
            using (var mjones = new OtherUser("mjones"))
            using (var pane = new MessagingPane())
            {
                ChatRoom room;
                ChatRoomControl chat = OpenRoomWith(pane, mjones, out room);
                pane.Send(chat, "Roll call at nine");
                // Received returns the message mjones's session got, with its sender.
                Assert.Equal("jsmith", mjones.Received("Roll call at nine").FromUser);
                // jsmith's own line shows under "You" once the room echoes it back.
                pane.WaitFor(() => pane.Text(chat).Contains("You") && pane.Text(chat).Contains("Roll call at nine"), "own message not back through the room");
                // The room's bare JID with true addresses the group chat rather than a single
                // user.
                mjones.Cmm.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID(room.roomJid, true), "Present");
                pane.WaitFor(() => pane.Text(chat).Contains("mjones") && pane.Text(chat).Contains("Present"), "mjones's message not shown");
            }
        }

        /// <summary>
        /// When someone joins a room, the occupant list is updated on the UI thread only.
        /// </summary>
        [Fact]
        public void AUserJoiningMyRoomIsListedOnTheUiThread()
        {
            using (var mjones = new OtherUser("mjones"))
            using (var agarcia = new OtherUser("agarcia"))
            using (var pane = new MessagingPane())
            {
                ChatRoom room;
                ChatRoomControl chat = OpenRoomWith(pane, mjones, out room);
                // The occupant list inside the chat's splitter, reached through private fields.
                ImprovedC1ListControl users = MessagingPane.Field<ChatUsersListing, ImprovedC1ListControl>(
                    MessagingPane.Field<ChatRoomControl, ChatRoomSplitter>(chat, "ctrChatRoomSplitter").UserListing, "myc1List");
                // The UI thread is captured by running a read on it.
                Thread ui = pane.Get(() => Thread.CurrentThread);
                int elsewhere = 0;
                // Any row added from another thread is counted; Interlocked is used because the
                // handler may run on any thread.
                users.RowsAdded += (s, e) => { if (Thread.CurrentThread != ui) Interlocked.Increment(ref elsewhere); };
                agarcia.Cmm.JabberJoinRoom(room.roomJid);
                pane.WaitFor(() => users.ContainsItem("agarcia"), "agarcia not listed");
                Assert.Equal(0, elsewhere);
            }
        }

        /// <summary>
        /// Closing one of two docked rooms shows the other, which can then still be undocked.
        /// </summary>
        [Fact]
        public void ClosingOneOfTwoDockedRoomsShowsTheOther()
        {
            using (var mjones = new OtherUser("mjones"))
            using (var pane = new MessagingPane())
            {
                ChatRoom room;
                // Both calls write the same out variable; only the two chat panes are used
                // afterwards.
                ChatRoomControl first = OpenRoomWith(pane, mjones, out room), second = OpenRoomWith(pane, mjones, out room);
                pane.Click(first, "mybtnDock");
                pane.Click(second, "mybtnDock");
                pane.WaitFor(() => first.IsDocked && second.IsDocked, "rooms not docked");
                // A docked chat's parent is its page in the message panes tab, so selecting that
                // page brings the first room to the front.
                pane.Do(() => pane.Control<C1DockingTab>("c1DockingTabMessagePanes").SelectedTab = (C1DockingTabPage)first.Parent);
                pane.Click(first, "mybtnLeave");
                // The closed chat is taken out of its page, and the other room becomes visible.
                pane.WaitFor(() => first.Parent == null && second.Visible, "the other room not shown");
                // On a docked chat the Dock button undocks it into a window of its own.
                pane.Click(second, "mybtnDock");
                pane.WaitFor(() => !second.IsDocked && second.ParentForm is frmMessagePane, "the other room not undocked");
            }
        }

        /// <summary>
        /// An IM request from the directory opens a one-to-one chat that carries messages both
        /// ways.
        /// </summary>
        [Fact]
        public void AnImFromTheDirectoryOpensAOneToOneChatBothWays()
        {
            using (var mjones = new OtherUser("mjones"))
            using (var pane = new MessagingPane())
            {
                // The request is made on the UI thread, as a click in the directory would be.
                UiThread.Run(() => MessageActivationRequester.RequestActivation("mjones"));
                ChatRoomControl chat = pane.Chat("mjones");
                Assert.True(pane.Get(() => chat.ParentForm.Visible));
                pane.Send(chat, "Are you on shift?");
                Assert.Equal("jsmith", mjones.Received("Are you on shift?").FromUser);
                // A bare user JID with false addresses jsmith directly rather than a room.
                mjones.Cmm.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID("jsmith@" + mjones.Cmm.JabberServerName, false), "Yes, until six");
                pane.WaitFor(() => pane.Text(chat).Contains("Yes, until six"), "reply not shown");
            }
        }

        /// <summary>
        /// An incoming message opens a docked chat in the pane, and undocking and redocking it
        /// three times keeps its sizes.
        /// </summary>
        [Fact]
        public void AnIncomingMessageOpensADockedChatThatUndocksAndDocksAgainAtItsSize()
        {
            using (var agarcia = new OtherUser("agarcia"))
            using (var pane = new MessagingPane())
            {
                agarcia.Cmm.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID("jsmith@" + agarcia.Cmm.JabberServerName, false), "Engine 1 available");
                ChatRoomControl chat = pane.Chat("agarcia");
                pane.WaitFor(() => pane.Text(chat).Contains("Engine 1 available") && chat.IsDocked && chat.ParentForm == pane.Form, "message not in a docked chat");
                // Undocked and docked three times, the chat's window and its Dock button keep their sizes.
                Func<Size> button = () => MessagingPane.Field<ChatRoomControl, Button>(chat, "mybtnDock").Size;
                // Holds the first round's sizes; each later round must match them.
                Size[] first = null;
                for (int i = 0; i < 3; i++)
                {
                    pane.Click(chat, "mybtnDock");
                    // The test waits until the undocked window is actually painted on screen, so
                    // its size is final.
                    pane.WaitFor(() => !chat.IsDocked && chat.ParentForm is frmMessagePane && pane.Shown(chat, "mybtnDock"), "chat not undocked");
                    // The sizes are, in order: the undocked window, the Dock button while
                    // undocked, and the Dock button after redocking, which is filled in below.
                    Size[] sizes = pane.Get(() => new[] { chat.ParentForm.Size, button(), Size.Empty });
                    pane.Click(chat, "mybtnDock");
                    pane.WaitFor(() => chat.IsDocked && chat.ParentForm == pane.Form, "chat not docked again");
                    sizes[2] = pane.Get(button);
                    // In the first round first is null, so the sizes are compared with themselves
                    // and then kept; rounds two and three must equal them.
                    Assert.Equal(first = first ?? sizes, sizes);
                }
            }
        }

        /// <summary>
        /// A message to blee, who is not signed in, is delivered once blee signs in.
        /// </summary>
        [Fact]
        public void AMessageForAUserWhoIsOfflineArrivesAtSignIn()
        {
            using (var pane = new MessagingPane())
            {
                UiThread.Run(() => MessageActivationRequester.RequestActivation("blee"));
                ChatRoomControl chat = pane.Chat("blee");
                pane.Send(chat, "Call me when you are in");
                // blee's session starts only after the message is sent.
                using (var blee = new OtherUser("blee"))
                    Assert.Equal("jsmith", blee.Received("Call me when you are in").FromUser);
            }
        }

        /// <summary>Creates the private room from the Rooms page; the pane's Form is then the room's invitation window. Returns the docked pane.</summary>
        static frmMessaging CreatePrivateRoom(MessagingPane pane, string name)
        {
            // Waiting for the community row ensures the Rooms page has loaded before the form is
            // filled in.
            pane.ShowRooms("myrlcOtherAgenGeneralList", "FenteTix Community (0)");
            pane.Do(() =>
            {
                pane.Control<TextBox>("mytxtNewRoomName").Text = name;
                pane.Control<RadioButton>("myrdoPrivate").Checked = true;
            });
            pane.Click("mybtnCreateRoom");
            // The room's chat opens in a window of its own, and with it the room's invitation window.
            frmMessaging docked = pane.Form;
            // pane.Form is pointed at the invitation window so that Control reads that window's
            // fields. Callers set it back to the returned docked pane when they are done.
            pane.WaitFor(() => (pane.Form = Application.OpenForms.OfType<frmMessaging>().FirstOrDefault(f => f.Text == "Manage Room Users" && f.Visible)) != null, "no invitation window");
            return docked;
        }

        /// <summary>
        /// A private room's invitation window invites a user, an agency group and a global group.
        /// The server records each invitation, and the docked chats stay in the pane.
        /// </summary>
        [Fact]
        public void InvitingUsersAnAgencyGroupAndAGlobalGroupToAPrivateRoom()
        {
            using (var mjones = new OtherUser("mjones"))
            using (var agarcia = new OtherUser("agarcia"))
            using (var pane = new MessagingPane())
            {
                // The IM from agarcia opens a docked chat before the room exists; the final check
                // looks for it.
                agarcia.Cmm.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID("jsmith@" + agarcia.Cmm.JabberServerName, false), "Standing by");
                ChatRoomControl im = pane.Chat("agarcia");
                string name = NewName("Task Force");
                frmMessaging docked = CreatePrivateRoom(pane, name);
                // Read from the invitation window: its invite page is shown, labelled with the new
                // room's name.
                pane.WaitFor(() => pane.Control<C1DockingTab>("c1DockingTabRooms").SelectedTab == pane.Control<C1DockingTabPage>("c1dtpPInviteTab")
                    && pane.Control<Label>("lblInviteRoom").Text == name, "invite tab not shown");
                var service = new ChatRoomAPIService();
                string token = CMCFManager.GetInstance().CMM.SecurityToken;
                ChatRoom room = service.getPrivateRooms(token).Single(r => r.roomName == name);
                string jid = room.roomJid;

                // Waits until the window's lists are filled and its buttons are enabled.
                pane.WaitFor(() => pane.Control<ListBox>("lstGlobalGroupsList").Items.Count > 0 && pane.Control<Button>("cmdGlobalGroupsAdd").Enabled, "invitation window not loaded");
                // The user's item text is last name, first name, then two spaces and the user id.
                pane.Pick("lstUsersList", "Jones Mary  mjones", "cmdUsersAdd");
                // Waits until the button is painted on screen, so that a click reaches it.
                pane.ClickShown("cmdInviteSelectedUsers");
                Assert.StartsWith("You have been invited to private chat room \"" + name + "\"", mjones.Received(name).Message);
                // Members come back with the owner first.
                Assert.Equal(new[] { "jsmith", "mjones" }, service.getPrivateRoomMembers(jid, false, token).Select(u => u.userId));

                // The Agency Groups tab, then the agency in the filter.
                pane.Show("c1DockingTabInvitees", "c1dtpInviteAgencyGroups");
                // Choosing the agency in the filter fills the agency groups list.
                pane.Do(() => pane.Control<C1.Win.C1List.C1Combo>("c1cboFilterInvites").SelectedValue = "FCPD");
                pane.Pick("lstGroupsList", "Hit Notifications Group", "cmdGroupsAdd");
                pane.ClickShown("cmdInviteSelectedAgencyGroups");
                // mjones is also sent the room's invitation through the agency group.
                mjones.Received(name);
                // The server records the agency group under its id.
                Assert.Equal(new[] { "G1" }, service.getPrivateRoomGroups(jid, token).Select(g => g.groupId));

                pane.Show("c1DockingTabInvitees", "c1dtpInviteGlobalGroups");
                pane.Pick("lstGlobalGroupsList", "Regional Coordinators", "cmdGlobalGroupsAdd");
                pane.ClickShown("cmdInviteSelectedGlobalGroups");
                agarcia.Received(name);
                // agarcia, invited through the global group, now has the private room among their
                // rooms.
                Assert.Contains(service.getPrivateRooms(agarcia.Cmm.SecurityToken), r => r.roomJid == jid);
                pane.Show("c1DockingTabInvitees", "c1dtpInviteUsers");
                pane.Click("cmdGoToDockedChat");
                // The center is disabled while the invitation window is open and must be enabled
                // again once it closes.
                pane.WaitFor(() => pane.Center.Enabled, "windows left disabled");

                // Invite in the room's Properties opens the window again: its status shows while the server answers, mjones is invited.
                ChatRoomControl chat = pane.Chat(Id(room));
                pane.Click(chat, "myPropertiesButton");
                RoomPropertiesPane properties = pane.Get(() => MessagingPane.Field<ChatRoomControl, RoomPropertiesPane>(chat, "myPropertiesPane"));
                WorkItemQueue queue = CMCFManager.GetInstance().WorkItemQueue;
                // Setting the concurrency limit to zero holds queued work items unanswered, so the
                // status text can be read while the member lookup waits.
                uint workers = queue.MaxConcurrentWorkItemCount;
                pane.Do(() => queue.MaxConcurrentWorkItemCount = 0);
                // Posted with BeginInvoke so the click runs on the UI thread without blocking this
                // thread on it.
                properties.BeginInvoke(new Action(() => MessagingPane.Field<RoomPropertiesPane, Button>(properties, "myInviteButton").PerformClick()));
                pane.WaitFor(() => (pane.Form = Application.OpenForms.OfType<frmMessaging>().FirstOrDefault(f => f.Text == "Manage Room Users" && f.Visible)) != null, "no invitation window");
                string status = pane.Get(() => pane.Control<Label>("lblInviteUsersMsg").Text);
                // The limit is restored, letting the held lookup run.
                queue.MaxConcurrentWorkItemCount = workers;
                Assert.Equal("Getting current room members...", status);
                // After the lookup returns, mjones is listed among the room's current members.
                pane.WaitFor(() => pane.Control<ListBox>("lstAddUsersList").Items.Cast<object>().Any(i => i.ToString() == "Jones Mary  mjones"), "mjones not listed as invited");
                pane.Click("cmdGoToDockedChat");
                // Control reads from the docked pane again.
                pane.Form = docked;
                pane.Do(() => properties.Close());

                // The docked chat is still in the pane, and the room's chat docks there.
                pane.Click(chat, "mybtnDock");
                // The IM and the room's chat are both docked in the original pane.
                pane.WaitFor(() => im.IsDocked && im.ParentForm == docked && chat.IsDocked && chat.ParentForm == docked, "docked chats not in the pane");
            }
        }

        /// <summary>
        /// After the invitation window closes and the room is docked, the Rooms page still shows
        /// its room lists rather than a blank page.
        /// </summary>
        [Fact]
        public void DockingAPrivateRoomAfterItsInvitationLeavesTheRoomsPageItsRoomList()
        {
            using (var pane = new MessagingPane())
            {
                string name = NewName("Beta");
                frmMessaging docked = CreatePrivateRoom(pane, name);
                pane.Click("cmdGoToDockedChat");
                pane.Form = docked;
                // The docked pane's rooms tab is still on the invite page at this point.
                pane.WaitFor(() => pane.Control<C1DockingTab>("c1DockingTabRooms").SelectedTab == pane.Control<C1DockingTabPage>("c1dtpPInviteTab"), "invite tab not shown");
                ChatRoomControl chat = pane.Chat(Id(new ChatRoomAPIService().getPrivateRooms(CMCFManager.GetInstance().CMM.SecurityToken).Single(r => r.roomName == name)));
                pane.Click(chat, "mybtnDock");
                pane.WaitFor(() => chat.IsDocked && chat.ParentForm == docked, "room not docked");
                pane.Show("c1DockingTabMessaging", "c1dtpRooms");
                // After the Rooms page is shown again, whatever tab page it selects must be
                // visible.
                Assert.True(pane.Get(() => pane.Control<C1DockingTab>("c1DockingTabRooms").SelectedTab.Visible), "the Rooms page blank");
            }
        }

        /// <summary>
        /// jsmith can delete his own room after confirming; mjones's attempt to delete the shared
        /// community room is refused.
        /// </summary>
        [Fact]
        public void DeletingMyRoomRemovesItAndAnotherUsersRoomIsRefused()
        {
            using (var pane = new MessagingPane())
            {
                string name = NewName("Old");
                // The room is created under jsmith's own session, so jsmith owns it.
                CreateRoom(CMCFManager.GetInstance().CMM, name, "PUBLIC");
                pane.ShowRooms("myrlcGeneralList", name + " (0)");
                pane.Select("myrlcGeneralList", name + " (0)");
                // Answering Yes to the confirmation lets the deletion go ahead.
                pane.ClickAndAnswer("mybtnDeleteRoom", "Delete Room?", "Yes");
                pane.WaitFor(() => !pane.Rooms("myrlcGeneralList").Contains(name + " (0)"), "room still listed");
                Assert.DoesNotContain(new ChatRoomAPIService().getPublicRooms(CMCFManager.GetInstance().CMM.SecurityToken), r => r.roomName == name);
            }
            using (var mjones = new OtherUser("mjones"))
            {
                ChatRoom community = new ChatRoomAPIService().getPublicRooms(mjones.Cmm.SecurityToken).Single(r => r.roomName == "FenteTix Community");
                // The delete work item wraps the server's SOAP fault as its inner exception.
                var refused = Assert.Throws<DeleteRoomWIException>(() => Run(new WIDeleteRoom(community, mjones.Cmm, 5, false, 0)));
                Assert.Equal("PermissionDeniedException", ((SoapException)refused.InnerException).Code.Name);
            }
        }

        /// <summary>
        /// The archive window shows a room message with the sender's name.
        /// </summary>
        [Fact]
        public void TheArchiveWindowShowsTheRoomsPastMessages()
        {
            using (var mjones = new OtherUser("mjones"))
            using (var pane = new MessagingPane())
            {
                ChatRoom room;
                ChatRoomControl chat = OpenRoomWith(pane, mjones, out room);
                mjones.Cmm.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID(room.roomJid, true), "Road closed at Main St");
                pane.WaitFor(() => pane.Text(chat).Contains("Road closed at Main St"), "message not shown");
                pane.Click(chat, "mybtnViewArchive");
                frmArchivePane archive = null;
                pane.WaitFor(() => (archive = Application.OpenForms.OfType<frmArchivePane>().FirstOrDefault(f => f.Visible)) != null, "no archive window");
                // Archived lines read "> sender: text".
                pane.WaitFor(() => MessagingPane.Field<frmArchivePane, ScrollingRichTextBox>(archive, "myrtbTextArea").Text.Contains("> mjones: Road closed at Main St"), "archive not shown");
                pane.Do(() => archive.Close());
            }
        }

        /// <summary>The KeepAlive box of the chat's Properties window, opened by its button.</summary>
        static CheckBox KeepAlive(MessagingPane pane, ChatRoomControl chat, out RoomPropertiesPane properties)
        {
            // The Properties button creates the chat's properties pane, which is then read from a
            // private field.
            pane.Click(chat, "myPropertiesButton");
            properties = pane.Get(() => MessagingPane.Field<ChatRoomControl, RoomPropertiesPane>(chat, "myPropertiesPane"));
            return MessagingPane.Field<RoomPropertiesPane, CheckBox>(properties, "myKeepAliveCheckBox");
        }

        /// <summary>
        /// Checking KeepAlive and clicking OK sets the room's expiration to 0 on the server and in
        /// the chat. Reopening Properties shows the box checked.
        /// </summary>
        [Fact]
        public void RoomPropertiesOkKeepsMyRoomAliveAndPropertiesShowItAgain()
        {
            using (var pane = new MessagingPane())
            {
                string name = NewName("Standing");
                ChatRoom room = CreateRoom(CMCFManager.GetInstance().CMM, name, "PUBLIC");
                // A newly created public room has expiration 1.
                Assert.Equal(1, room.expiration);
                pane.ShowRooms("myrlcGeneralList", name + " (0)");
                pane.Select("myrlcGeneralList", name + " (0)");
                pane.Click("mybtnJoinRoom");
                ChatRoomControl chat = pane.Chat(Id(room));
                RoomPropertiesPane properties;
                CheckBox keepAlive = KeepAlive(pane, chat, out properties);
                WorkItemQueue queue = CMCFManager.GetInstance().WorkItemQueue;
                uint workers = queue.MaxConcurrentWorkItemCount;
                pane.Do(() =>
                {
                    Assert.True(keepAlive.Visible && !keepAlive.Checked);
                    keepAlive.Checked = true;
                    // The server answers once the window has closed, as over a network.
                    queue.MaxConcurrentWorkItemCount = 0;
                    // OK closes the window while its request is still held in the queue. The limit
                    // is restored within the same UI step, so the request runs only after the
                    // window has gone.
                    MessagingPane.Field<RoomPropertiesPane, Button>(properties, "myOKButton").PerformClick();
                    queue.MaxConcurrentWorkItemCount = workers;
                });
                // Polls the server from the test thread for up to 10 seconds until the room is
                // kept alive.
                Assert.True(SpinWait.SpinUntil(() => new ChatRoomAPIService().getRoomProfile(room.roomJid, CMCFManager.GetInstance().CMM.SecurityToken).chatRoom.expiration == 0, 10000), "room not kept alive");
                // The chat's own copy of the room must also pick up the change.
                pane.WaitFor(() => chat.ChatRoom.expiration == 0, "the chat's room not changed");
                keepAlive = KeepAlive(pane, chat, out properties);
                Assert.True(pane.Get(() => keepAlive.Checked));
                pane.Do(() => properties.Close());
            }
        }

        /// <summary>
        /// A misspelt word in the chat's entry box is offered its correction in the context menu.
        /// </summary>
        [Fact]
        public void TheMessageBoxUnderlinesMisspeltWords()
        {
            using (var agarcia = new OtherUser("agarcia"))
            using (var pane = new MessagingPane())
            {
                agarcia.Cmm.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID("jsmith@" + agarcia.Cmm.JabberServerName, false), "Status?");
                ChatRoomControl chat = pane.Chat("agarcia");
                pane.WaitFor(() => chat.IsDocked && chat.Visible, "chat not shown");
                string[] items = pane.Get(() =>
                {
                    TextBox entry = MessagingPane.Field<ChatRoomControl, TextBox>(chat, "myayttbEntry");
                    // OnEnter is protected, so it is called through reflection, just as focus
                    // entering the box would call it.
                    typeof(Control).GetMethod("OnEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(entry, new object[] { EventArgs.Empty });
                    entry.Text = "Engine resonded";
                    // A point two characters into the misspelt word; the mouse-down is placed a
                    // few pixels further in, inside the word.
                    Point onWord = entry.GetPositionFromCharIndex(entry.Text.IndexOf("resonded") + 2);
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(entry, new object[] { new MouseEventArgs(MouseButtons.Right, 1, onWord.X + 2, onWord.Y + 4, 0) });
                    // The menu is shown at the word, its item texts are read, and then it is
                    // closed.
                    entry.ContextMenuStrip.Show(entry, onWord);
                    string[] texts = entry.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                    entry.ContextMenuStrip.Close();
                    return texts;
                });
                Assert.Contains("responded", items);
            }
        }

        /// <summary>
        /// The server refuses an unknown invitee and refuses changes from someone other than the
        /// owner, and in both cases the room's members stay as they were.
        /// </summary>
        [Fact]
        public void InvitingAnUnknownUserOrChangingAnotherUsersRoomIsRefusedAndChangesNothing()
        {
            // jsmith's own controller is used, without the pane.
            CMMController jsmith = FenteTix.Tests.Part002.Server.SignedIn();
            using (var mjones = new OtherUser("mjones"))
            {
                ChatRoom room = CreateRoom(jsmith, NewName("Closed"), "PRIVATE");
                // "nobody" is not a user, so the whole member list is refused.
                Assert.Equal("InvalidUserException", Assert.Throws<SoapException>(() => Run(new WISetRoomMembers(room.roomJid, new[] { "jsmith", "nobody" }, jsmith, 5, false, 0))).Code.Name);
                // mjones does not own the room, so the change is refused.
                Assert.Equal("PermissionDeniedException", Assert.Throws<SoapException>(() => Run(new WISetRoomMembers(room.roomJid, new[] { "mjones" }, mjones.Cmm, 5, false, 0))).Code.Name);
                // Only the owner is still a member after both refusals.
                Assert.Equal(new[] { "jsmith" }, new ChatRoomAPIService().getPrivateRoomMembers(room.roomJid, false, jsmith.SecurityToken).Select(u => u.userId));
                Assert.DoesNotContain(new ChatRoomAPIService().getPrivateRooms(mjones.Cmm.SecurityToken), r => r.roomJid == room.roomJid);
            }
        }
}
}

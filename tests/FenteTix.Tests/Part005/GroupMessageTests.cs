/*
 * Checks that an agency administrator can message every member of a group, and that another
 * signed-in user gets the message. Because frmAdmin doesn't open GroupMessagePane, the test hosts
 * it in a form of its own, owned by frmAdmin, on the UI thread. A second client for mjones, made
 * by Server.Other, collects its Jabber messages in a blocking queue that the test thread takes
 * from.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using org.fentetix.client.admin;
using org.fentetix.cmcf.cmm;
using Xunit;
using Server = FenteTix.Tests.Part002.Server;

namespace FenteTix.Tests.Part005
{
    /// <summary>Group messages: an agency administrator messages the members of the agency's groups (the pane frmAdmin doesn't open).</summary>
    [Collection("CMCF")]
    public class GroupMessageTests
    {
        [Fact]
        public void AnAgencyAdministratorMessagesEveryMemberOfAGroupAfterTheWarning()
        {
            // A second signed-in client for mjones, a member of the group, which receives the
            // message.
            CMMController mjones = Server.Other("mjones");
            // The handler runs on another thread; the blocking collection lets the test thread
            // wait for the message with a timeout.
            var got = new BlockingCollection<JabberMessageEventArgs>();
            mjones.OnJabberMessage += (s, e) => got.Add(e);
            try
            {
                using (var admin = new AdminScreen("jsmith"))
                {
                    GroupMessagePane pane = admin.Get(() =>
                    {
                        // The pane needs a form to show in; setting frmAdmin as owner ties it to
                        // the admin screen.
                        var host = new Form { Size = new System.Drawing.Size(540, 700) };
                        var messages = new GroupMessagePane { Dock = DockStyle.Fill };
                        host.Controls.Add(messages);
                        host.Show(admin.Form);
                        return messages;
                    });
                    ListBox groups = AdminScreen.Control<ListBox>(pane, "lstGroupsList");
                    // jsmith's agency is expected to have exactly one group.
                    admin.WaitFor(() => groups.Items.Count == 1, "the agency's groups");
                    admin.Do(() =>
                    {
                        var tabs = AdminScreen.Control<C1.Win.C1Command.C1DockingTab>(pane, "c1DockTabGroupMessageAdmin");
                        tabs.SelectedTab = AdminScreen.Control<C1.Win.C1Command.C1DockingTabPage>(pane, "c1DockingTabByGroup");
                        groups.SelectedIndex = 0;
                    });
                    Assert.Equal("Hit Notifications Group", admin.Get(() => groups.SelectedItem.ToString()));
                    // Adds the selected group to the chosen groups; sending then loads its members
                    // into the pane's myList.
                    admin.Click(pane, "cmdGroupsAdd");
                    admin.Click(pane, "cmdSendMessageToGroups");
                    var users = AdminScreen.Control<List<org.fentetix.client.ws.SearchAPI.UserSearchProfile>>(pane, "myList");
                    admin.WaitFor(() => users.Count == 2, "the group's members");

                    admin.Do(() => AdminScreen.Control<TextBox>(pane, "txtMessage").Text = "Briefing at 15:00");
                    // Send raises modal message boxes, so the click is queued and the boxes are
                    // answered one by one.
                    admin.ClickLater(pane, "cmdSend");
                    Assert.Equal("Warning: This action will affect all users in the selected groups. Do you wish to continue?", admin.Answer("Warning!", "Yes"));
                    // The leading space belongs to the expected text; "2 out of 2" counts the
                    // group's two members.
                    Assert.Equal(" 2 out of 2 users were successfully messaged", admin.Answer("", "OK"));
                    JabberMessageEventArgs message;
                    Assert.True(got.TryTake(out message, 10000), "no message to mjones");
                    Assert.Equal("Briefing at 15:00", message.Message);
                    Assert.Equal("jsmith", message.FromUser);
                    admin.Do(() => pane.FindForm().Close());
                }
            }
            finally
            {
                // Disposing mjones's client in finally lets a failed test release it too.
                mjones.Dispose();
            }
        }
    }
}

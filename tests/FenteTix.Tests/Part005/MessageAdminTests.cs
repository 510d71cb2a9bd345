/*
 * Checks the message editor at agency and system level: an agency administrator sees only their
 * own agency, and sysadmin edits the "<SYSTEM>" message. Each edit goes Modify, new text, Save,
 * and then waits for "Message Saved" on the pane. After that the test reads the message back from
 * SystemMessageAPIService with the client's token. The system-level test writes the seeded message
 * back at the end.
 */
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1List;
using org.fentetix.client.admin;
using org.fentetix.cmcf;
using Xunit;
using SystemMessage = org.fentetix.client.ws.SystemMessageAPI;

namespace FenteTix.Tests.Part005
{
    /// <summary>The message editor at agency and system level.</summary>
    [Collection("CMCF")]
    public class MessageAdminTests
    {
        /// <summary>
        /// Modify makes the text editable; the label text is the sign that the save has finished.
        /// </summary>
        static void Edit(AdminScreen admin, MessageEditorPane messages, string text)
        {
            admin.Click(messages, "cmdModify");
            admin.Do(() => AdminScreen.Control<TextBox>(messages, "txtmessage").Text = text);
            admin.Click(messages, "cmdSave");
            admin.WaitFor(() => AdminScreen.Control<Label>(messages, "lblmsg2").Text == "Message Saved", "Message Saved");
        }

        [Fact]
        public void AnAgencyAdministratorWritesTheAgencysMessageOnly()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var messages = admin.OpenTask<MessageEditorPane>("cmdMessagesButton");
                C1Combo agencies = AdminScreen.Control<C1Combo>(messages, "cboAgency");
                // GetItemText gives the shown text of each item; jsmith must see his own agency
                // and no other.
                Assert.Equal(new[] { "Fairfax County Police Department" }, admin.Get(() => agencies.Items.Cast<object>().Select(i => agencies.GetItemText(i)).ToArray()));
                // "No Messages" is the text the editor shows while the agency has no saved
                // message.
                admin.WaitFor(() => AdminScreen.Control<TextBox>(messages, "txtmessage").Text == "No Messages", "no message yet");

                Edit(admin, messages, "Roll call moves to 07:00.");
                SystemMessage.Message saved = new SystemMessage.SystemMessageAPIService()
                    .getAgencyLevelMessages("FCPD", CMCFManager.GetInstance().CMM.SecurityToken).Single();
                // The saved message must be the single agency message on the server, with id 10.
                Assert.Equal(10, saved.id);
                Assert.Equal("Roll call moves to 07:00.", saved.messageRawText);
            }
        }

        [Fact]
        public void CancelShowsTheAgencysSavedMessageAgain()
        {
            using (var admin = new AdminScreen("jsmith"))
            {
                var messages = admin.OpenTask<MessageEditorPane>("cmdMessagesButton");
                TextBox text = AdminScreen.Control<TextBox>(messages, "txtmessage");
                // Waits until the editor has loaded the agency's text, which is remembered as the
                // saved message.
                admin.WaitFor(() => text.Text != "", "the agency's message");
                string saved = admin.Get(() => text.Text);

                admin.Click(messages, "cmdModify");
                admin.Do(() => text.Text = "A draft to throw away");
                // cmdClear drops the draft, and the editor must show the saved message again.
                admin.Click(messages, "cmdClear");
                admin.WaitFor(() => text.Text == saved, "the saved message again");
            }
        }

        [Fact]
        public void TheSystemAdministratorWritesTheSystemMessage()
        {
            using (var admin = new AdminScreen("sysadmin"))
            {
                var messages = admin.OpenTask<MessageEditorPane>("cmdMessagesButton");
                // The system administrator's editor shows "<SYSTEM>" in place of an agency.
                Assert.Equal("<SYSTEM>", admin.Get(() => AdminScreen.Control<C1Combo>(messages, "cboAgency").Text));
                admin.WaitFor(() => AdminScreen.Control<TextBox>(messages, "txtmessage").Text.StartsWith("Welcome to FenteTix."), "the system message");
                string seeded = admin.Get(() => AdminScreen.Control<TextBox>(messages, "txtmessage").Text);

                Edit(admin, messages, "Maintenance tonight from 22:00.");
                var service = new SystemMessage.SystemMessageAPIService();
                Assert.Equal("Maintenance tonight from 22:00.", service.getSystemLevelMessages(CMCFManager.GetInstance().CMM.SecurityToken).Single(m => m.id == 10).messageRawText);
                // Writes the seeded text back to message 10, because other tests read the system
                // message.
                service.setSystemMessage(10, seeded, CMCFManager.GetInstance().CMM.SecurityToken);
            }
        }
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1List;
using org.fentetix.client.gui;
using org.fentetix.client.main;
using org.fentetix.client.messaging;
using Xunit;
using Server = FenteTix.Tests.Part002.Server;
using DirectoryPane = FenteTix.Tests.Part011.DirectoryPane;
using UiThread = FenteTix.Tests.Part012.UiThread;

namespace FenteTix.Tests.Part014
{
    /// <summary>
    /// jsmith signed in as the start does it, with the control center on the program's UI thread and
    /// the messaging pane its Messaging button opens; the user's steps are done on that thread.
    /// </summary>
    sealed class MessagingPane : IDisposable
    {
        public frmControlCenter Center { get; private set; }
        public frmMessaging Form { get; set; }

        public MessagingPane()
        {
            Server.SignedIn();
            Program.InitializeClient();
            // The following steps assume SignIn returns null for this user and password.
            Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
            DirectoryPane.StartAsAfterSignIn();
            MessageManager messages = MessageManager.GetInstance();
            Center = UiThread.Run(() =>
            {
                RapidSpellManager.InitializeInstance();
                var center = new frmControlCenter();
                center.Show();
                // The main form is handed to MessageManager before the Messaging pane is opened.
                messages.SetMainForm(center);
                return center;
            });
            // The work pane made active by the Messaging button must be an frmMessaging, or the
            // cast throws.
            Form = (frmMessaging)UiThread.Run(() =>
            {
                Button(ButtonTypes.Messaging).PerformClick();
                return WorkPaneManager.GetInstance().ActiveWorkPane;
            });
        }

        /// <summary>The control center's button of this type.</summary>
        public GraphicalButton Button(ButtonTypes type)
        {
            // Single throws unless exactly one button has this ID.
            return Center.ButtonGroup.ButtonList.Cast<ButtonInfo>().Single(b => b.ID == type).Button;
        }

        /// <summary>The field of this name of an object of type T.</summary>
        public static F Field<T, F>(T owner, string name)
        {
            // Only non-public instance fields declared on T itself are found; a wrong name gives
            // null and a NullReferenceException, and a wrong F gives an InvalidCastException.
            return (F)typeof(T).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>The pane's control of this field name.</summary>
        public T Control<T>(string name)
        {
            return Field<frmMessaging, T>(Form, name);
        }

        public void Do(Action step)
        {
            UiThread.Run(step);
        }

        public T Get<T>(Func<T> read)
        {
            return UiThread.Run(read);
        }

        public void Click(string button)
        {
            Do(() => Control<Button>(button).PerformClick());
        }

        /// <summary>Waits until the condition, read on the UI thread, holds.</summary>
        public void WaitFor(Func<bool> condition, string what)
        {
            // Each wait gives up after 15 seconds and fails the test with the given text.
            Assert.True(UiThread.WaitFor(condition, 15000), what);
        }

        /// <summary>The rows' texts of a room list (myrlcGeneralList, myrlcOtherAgenGeneralList).</summary>
        public string[] Rooms(string list)
        {
            return Get(() =>
            {
                C1List rows = Field<RoomListingControl, ImprovedC1ListControl>(Control<RoomListingControl>(list), "myRoomList");
                // Column 2 of each row holds the text compared with room names.
                return Enumerable.Range(0, rows.ListCount).Select(r => rows.GetItemText(r, 2)).ToArray();
            });
        }

        /// <summary>Shows the Rooms tab (which refreshes the lists) and waits until the list holds the row.</summary>
        public void ShowRooms(string list, string row)
        {
            Show("c1DockingTabMessaging", "c1dtpRooms");
            // A room made since the last refresh comes with the next, as the user clicks Refresh.
            WaitFor(() =>
            {
                Button refresh = Control<Button>("mybtnRefreshRooms");
                // With the row listed, waiting goes on until Refresh is enabled again, so the list
                // is not caught mid-refresh.
                if (Rooms(list).Contains(row))
                    return refresh.Enabled;
                // Refresh is clicked only while enabled, so a refresh under way is not started
                // again.
                if (refresh.Enabled)
                    refresh.PerformClick();
                return false;
            }, row + " not listed in " + list + ": " + string.Join(", ", Rooms(list)));
        }

        /// <summary>Clicks the room's row in the list, as a user does (on a list shown and enabled).</summary>
        public void Select(string list, string row)
        {
            Do(() =>
            {
                C1List rows = Field<RoomListingControl, ImprovedC1ListControl>(Control<RoomListingControl>(list), "myRoomList");
                Assert.True(rows.CanSelect, list + " can't be clicked");
                DataGridViewCell cell = rows.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => Equals(c.Value, row));
                // Clearing first leaves only the found row selected; First throws if no cell holds
                // the row's text.
                rows.ClearSelection();
                cell.OwningRow.Selected = true;
                rows.CurrentCell = cell;
                cell.OwningRow.Selected = true;
            });
        }

        /// <summary>The chat pane MessageManager holds for the user or room of this name, once there is one.</summary>
        public ChatRoomControl Chat(string name)
        {
            // Names are compared ignoring case, and the first match found is returned.
            ChatRoomControl chat = null;
            // MessageManager adds a chat from the thread that opens it: its table is read from a copy.
            WaitFor(() => (chat = ((System.Collections.Hashtable)Field<MessageManager, System.Collections.Hashtable>(MessageManager.GetInstance(), "myMessagingPanes").Clone())
                .Values.Cast<ChatRoomControl>().FirstOrDefault(c => string.Equals(c.ToEntity.Username, name, StringComparison.OrdinalIgnoreCase))) != null, "no chat with " + name);
            return chat;
        }

        /// <summary>What a chat pane shows.</summary>
        public string Text(ChatRoomControl chat)
        {
            return Get(() => Field<ChatRoomSplitter, ScrollingRichTextBox>(Field<ChatRoomControl, ChatRoomSplitter>(chat, "ctrChatRoomSplitter"), "rtbChatArea").Text);
        }

        /// <summary>Types the text into the chat's entry box and clicks Send.</summary>
        public void Send(ChatRoomControl chat, string text)
        {
            Do(() =>
            {
                Field<ChatRoomControl, TextBox>(chat, "myayttbEntry").Text = text;
                Field<ChatRoomControl, Button>(chat, "mybtnSendMessage").PerformClick();
            });
        }

        /// <summary>Clicks a button of the chat pane.</summary>
        public void Click(ChatRoomControl chat, string button)
        {
            Do(() => Field<ChatRoomControl, Button>(chat, button).PerformClick());
        }

        /// <summary>Whether the screen shows the chat's button at its place (most of its pixels as the button draws itself), so that a click reaches it.</summary>
        public bool Shown(ChatRoomControl chat, string button)
        {
            return Shown(Field<ChatRoomControl, Button>(chat, button));
        }

        /// <summary>Whether the screen shows the button at its place, as Shown(chat, button).</summary>
        public bool Shown(Button shown)
        {
            // The button's client area in screen coordinates, the place CopyFromScreen reads from.
            Rectangle place = shown.RectangleToScreen(shown.ClientRectangle);
            using (var drawn = new Bitmap(place.Width, place.Height))
            using (var screen = new Bitmap(place.Width, place.Height))
            {
                shown.DrawToBitmap(drawn, new Rectangle(Point.Empty, place.Size));
                using (Graphics g = Graphics.FromImage(screen))
                    g.CopyFromScreen(place.Location, Point.Empty, place.Size);
                int pixels = place.Width * place.Height;
                // Counts the pixels that match between the button's own drawing and the screen at
                // its place; more than nine in ten must match, so a 100x20 button (2000 pixels)
                // needs at least 1801, and anything covering it fails the check.
                return Enumerable.Range(0, pixels).Count(i => drawn.GetPixel(i % place.Width, i / place.Width) == screen.GetPixel(i % place.Width, i / place.Width)) > pixels * 9 / 10;
            }
        }

        /// <summary>Waits until the screen shows the pane's button, then clicks it.</summary>
        public void ClickShown(string button)
        {
            WaitFor(() => Shown(Control<Button>(button)), button + " not shown");
            Click(button);
        }

        /// <summary>Picks the item of the list box (by its text) and clicks the button that moves it.</summary>
        public void Pick(string list, string item, string button)
        {
            // Waiting comes first because the item may arrive after the list is shown; the pick
            // itself runs in one UI-thread step.
            WaitFor(() => Control<ListBox>(list).Items.Cast<object>().Any(i => i.ToString() == item), item + " not in " + list);
            Do(() =>
            {
                ListBox box = Control<ListBox>(list);
                box.SelectedItem = box.Items.Cast<object>().First(i => i.ToString() == item);
                Control<Button>(button).PerformClick();
            });
        }

        /// <summary>Shows the page of a docking tab of the pane.</summary>
        public void Show(string tab, string page)
        {
            Do(() => Control<C1DockingTab>(tab).SelectedTab = Control<C1DockingTabPage>(page));
        }

        /// <summary>Clicks the button, waits for the message box with this caption and answers it.</summary>
        public void ClickAndAnswer(string button, string caption, string answer)
        {
            // BeginInvoke returns at once, so this thread can look for the message box and answer
            // it while the click's modal box holds the UI thread.
            Form.BeginInvoke(new Action(() => Control<Button>(button).PerformClick()));
            Form box = null;
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption)) != null, "no message box " + caption);
            // Button texts may carry mnemonic ampersands, so "&Yes" matches an answer of "Yes".
            Do(() => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick());
        }

        public void Dispose()
        {
            Do(() =>
            {
                // Form may be null, so it is closed only if set; the control center is closed
                // after it.
                Form?.Close();
                Center.Close();
            });
        }
    }
}

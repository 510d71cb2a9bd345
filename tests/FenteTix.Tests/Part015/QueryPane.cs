using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.main;
using org.fentetix.client.query;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using C1.Win.C1Command;
using C1.Win.C1Input;
using C1.Win.C1List;
using C1.Win.C1FlexGrid;
using Xunit;
using UiThread = FenteTix.Tests.Part012.UiThread;

namespace FenteTix.Tests.Part015
{
    /// <summary>
    /// The query work pane of the signed-in jsmith, opened with the control center's Query button on
    /// the program's UI thread after the start's sign-in steps; the user's steps are done on that thread.
    /// </summary>
    sealed class QueryPane : IDisposable
    {
        /// <summary>
        /// Static for the whole test run: the Jabber monitor is started at most once, however many
        /// panes are opened.
        /// </summary>
        static bool myJabberMonitored;

        public frmControlCenter Center { get; private set; }
        public frmQuery Form { get; private set; }

        public QueryPane()
        {
            Program.InitializeClient();
            // A non-null result fails the test and shows what SignIn returned.
            Assert.Null(LoginManager.SignIn("jsmith", "jsmith1"));
            var cmm = CMCFManager.GetInstance().CMM;
            // Started only by the first pane, and only when Jabber is not already connected. Later
            // panes rely on the monitor already running.
            if (!myJabberMonitored && cmm.JabberConnectionStatus != ConnectionStatus.Connected)
                CMCFManager.GetInstance().MonitorLoginJabber();
            myJabberMonitored = true;
            // the query systems answer as IQs to the user's Jabber session: it must be up before a query
            // (another test's end of CMCF closes it; the monitor opens it again at its next check)
            Part002.Server.SignedIn();
            Part011.DirectoryPane.StartAsAfterSignIn();
            QueryManager.GetInstance();
            // Created and shown on UiThread, so the form's handle belongs to the thread that pumps
            // its messages.
            Center = UiThread.Run(() =>
            {
                var form = new frmControlCenter();
                form.Show();
                return form;
            });
            Form = (frmQuery)UiThread.Run(() =>
            {
                // The click and the read of the active pane run in one call on the UI thread, so
                // the pane read is the one the click opened.
                Button(ButtonTypes.Query).Button.PerformClick();
                return WorkPaneManager.GetInstance().ActiveWorkPane;
            });
        }

        /// <summary>The control center's button of this type.</summary>
        public ButtonInfo Button(ButtonTypes type)
        {
            // Single throws if there is no button of this type or more than one.
            return Center.ButtonGroup.ButtonList.Cast<ButtonInfo>().Single(b => b.ID == type);
        }

        /// <summary>The pane's control of this field name.</summary>
        public T Control<T>(string name)
        {
            // The controls are private fields. A wrong name gives a null FieldInfo and so a
            // NullReferenceException; a wrong T fails the cast.
            return (T)typeof(frmQuery).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>Does the step on the pane's thread.</summary>
        public void Do(Action step)
        {
            UiThread.Run(step);
        }

        /// <summary>Reads on the pane's thread.</summary>
        public T Get<T>(Func<T> read)
        {
            return UiThread.Run(read);
        }

        /// <summary>Presses the keys on the pane, as a user does.</summary>
        public void Press(Keys keys)
        {
            // OnKeyDown is protected. Invoking it runs the form's own key handling, so the form
            // needs no focus and no real key input.
            Do(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { new KeyEventArgs(keys) }));
        }

        /// <summary>Clicks the button as a user does.</summary>
        public void Click(string button)
        {
            Do(() => Control<Button>(button).PerformClick());
        }

        /// <summary>Waits until the condition holds on the pane's thread, failing with what was awaited.</summary>
        public void WaitFor(Func<bool> condition, string what, int milliseconds = 15000)
        {
            Assert.True(UiThread.WaitFor(condition, milliseconds), what);
        }

        /// <summary>The grid row of the query system.</summary>
        public int Row(QuerySource system)
        {
            var grid = Control<C1FlexGrid>("grdQuerySystems");
            // Data rows start after the fixed rows. Single throws if the system is missing or
            // listed twice.
            return Get(() => Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Single(r => (QuerySource)grid.GetData(r, "system") == system));
        }

        /// <summary>The system's status and message in the grid.</summary>
        public string Status(QuerySource system)
        {
            var grid = Control<C1FlexGrid>("grdQuerySystems");
            int row = Row(system);
            return Get(() => grid.GetData(row, "status") + "|" + grid.GetData(row, "msg"));
        }

        /// <summary>The system's sign-in state kept with its row.</summary>
        public QueryLoginStatus LoginStatus(QuerySource system)
        {
            int row = Row(system);
            // The sign-in state lives in the row's UserData, not in a cell, so it is read from
            // there.
            return Get(() => (QueryLoginStatus)Control<C1FlexGrid>("grdQuerySystems").Rows[row].UserData);
        }

        /// <summary>Picks the system's row, fills its sign-in boxes (name → text) and clicks Login.</summary>
        public void Login(QuerySource system, params string[] boxes)
        {
            int row = Row(system);
            ShowTab("c1DtpLogin");
            Do(() =>
            {
                // Selecting the row makes it the system the Login button acts on.
                Control<C1FlexGrid>("grdQuerySystems").Select(row, 1);
                // The boxes come in pairs, field name then text. An odd count throws on the last
                // name.
                for (int i = 0; i < boxes.Length; i += 2)
                    ((Control)typeof(frmQuery).GetField(boxes[i], BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form)).Text = boxes[i + 1];
            });
            Click("cmdLogin");
        }

        /// <summary>Signs in to VCIN (the user id is filled in) and waits for it.</summary>
        public void LoginVcin()
        {
            // Returns at once when already signed in, so tests may call it whatever an earlier
            // test left.
            if (LoginStatus(QuerySource.VCIN) == QueryLoginStatus.LoggedIn)
                return;
            // No boxes are given for VCIN: its user id is already filled in.
            Login(QuerySource.VCIN);
            WaitFor(() => LoginStatus(QuerySource.VCIN) == QueryLoginStatus.LoggedIn, "VCIN sign-in");
        }

        /// <summary>Signs out of the system if signed in, as a user picks its row and clicks Logout, and waits for it.</summary>
        public void Logout(QuerySource system)
        {
            // Does nothing when not signed in, so finally blocks can call it unconditionally.
            if (LoginStatus(system) != QueryLoginStatus.LoggedIn)
                return;
            ShowTab("c1DtpLogin");
            Do(() => Control<C1FlexGrid>("grdQuerySystems").Select(Row(system), 1));
            Click("cmdLogout");
            WaitFor(() => LoginStatus(system) == QueryLoginStatus.LoggedOut, system + " sign-out");
        }

        /// <summary>The result cards of the Results tab, newest first.</summary>
        public QueryResult[] Cards()
        {
            // Index 0 is the newest card; callers take Cards()[0] as the card just made.
            return Get(() => Control<ControlsListBoxCustomScroll>("customQueryResults").ControlList.Cast<QueryResult>().ToArray());
        }

        /// <summary>A label, text box or other control of a result card.</summary>
        public static T Part<T>(QueryResult card, string name)
        {
            // Public is included as well as NonPublic, so both kinds of field of the card are
            // found.
            return (T)typeof(QueryResult).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(card);
        }

        /// <summary>The error shown beside the control by the error provider of this field name.</summary>
        public string Error(string provider, string control)
        {
            return Get(() => Control<ErrorProvider>(provider).GetError(Control<Control>(control)));
        }

        /// <summary>Asks VCIN for the person of the seeded records and waits for the complete card.</summary>
        public QueryResult PersonQuery(string last, string first, DateTime dob)
        {
            int cards = Cards().Length;
            FillPerson(last, first, dob);
            Click("cmdPersonSubmit");
            return WaitForCompleteCard(cards + 1);
        }

        /// <summary>Clears the person tab and fills in a white male of Virginia.</summary>
        public void FillPerson(string last, string first, DateTime dob)
        {
            ShowTab("c1DtpPerson");
            Click("cmdPersonClear");
            Do(() =>
            {
                Control<TextBox>("txtLastName").Text = last;
                Control<TextBox>("txtFirstName").Text = first;
                Control<C1DateEdit>("c1dteDob").Value = dob;
                Control<C1Combo>("c1cboPersonSex").SelectedValue = "M";
                Control<C1Combo>("c1cboPersonRace").SelectedValue = "W";
                Control<C1Combo>("c1cboPersonState").SelectedValue = "VA";
            });
        }

        /// <summary>Clicks a button of a result card on the Results tab.</summary>
        public void ClickCard(QueryResult card, string button)
        {
            ShowTab("c1DtpResults");
            Do(() => Control<C1DockingTab>("c1DockTabResults").SelectedTab = Control<C1DockingTabPage>("c1DtpResultsResults"));
            Do(() => Part<Button>(card, button).PerformClick());
        }

        /// <summary>The responses the Query Details tab lists.</summary>
        public QueryResultDetails[] Details()
        {
            return Get(() => Control<ControlsListBoxCustomScroll>("customQueryResultDetails").ControlList.Cast<QueryResultDetails>().ToArray());
        }

        /// <summary>The filter tree's rows: each node's name and response count.</summary>
        public string[] FilterRows()
        {
            var grid = Control<C1FlexGrid>("c1grdFilterItems");
            return Get(() => Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(r => grid.Rows[r].Node.Key as ResponseNode).Select(n => n == null ? "-" : n.Name + " " + n.TotalResponseCount).ToArray());
        }

        /// <summary>Shows the tab page (and the sub-tab page) as a user picks it.</summary>
        public void ShowTab(string page, string subPage = null)
        {
            Do(() =>
            {
                Control<C1DockingTab>("c1DockTabQuery").SelectedTab = Control<C1DockingTabPage>(page);
                if (subPage != null)
                    Control<C1DockingTab>("c1DtpSubArticle").SelectedTab = Control<C1DockingTabPage>(subPage);
            });
        }

        /// <summary>Waits for the newest card to show its query complete and returns it.</summary>
        public QueryResult WaitForCompleteCard(int cards)
        {
            // Both must hold: a complete older card at index 0 does not pass while the count has
            // not grown. On timeout, the Equal compares descriptions, so the failure shows the
            // count and the newest status.
            if (!UiThread.WaitFor(() => Cards().Length == cards && Part<Label>(Cards()[0], "mylblStatus").Text == "Complete", 30000))
                Assert.Equal(cards + " cards, the newest complete", Cards().Length + " cards, the newest " + Get(() => Cards().Select(c => Part<Label>(c, "mylblStatus").Text).FirstOrDefault()));
            return Cards()[0];
        }

        public void Dispose()
        {
            UiThread.Run(() =>
            {
                // A test may have closed the form already, as the CoMPASS test does. Closing a
                // disposed form would throw.
                if (!Form.IsDisposed)
                    Form.Close();
                // disposed, not closed: closing the control center ends CMCF, as the program's end; left
                // alive, it would still open panes other tests ask for (WorkPaneControlRequester)
                Center.Dispose();
                // Cleared so the manager does not keep the disposed center for the next pane.
                WorkPaneManager.GetInstance().ControlCenterForm = null;
            });
        }
    }
}

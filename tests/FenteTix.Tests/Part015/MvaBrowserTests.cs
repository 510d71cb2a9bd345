/*
 * Opens the query pane's MVA browser tab with the registry reporting Windows version 6.1 and a
 * local file server that maps only index.html, then checks that the browser's address carries the
 * user id. It navigates to another page and checks the message box that CJIS search raises there.
 * It then goes back and checks that CJIS search fills the person fields and adds a card with a
 * hit. The registry value is removed in finally, however the test ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1Input;
using Microsoft.Win32;
using org.fentetix.client.query;
using WebKit;
using Xunit;

namespace FenteTix.Tests.Part015
{
    /// <summary>The MVA browser of the query pane on a Windows 7 machine, its page served by the MVA browser's local web application's stand-in.</summary>
    [Collection("CMCF")]
    public class MvaBrowserTests
    {
        const string WindowsVersionKey = @"Software\Microsoft\Windows NT\CurrentVersion";

        [Fact]
        public void RunCjisAsksForThePersonOfTheMvaResultPageAndRefusesAnotherPage()
        {
            string page = Path.Combine(Application.StartupPath, "MVABrowser", "index.html");
            // The lambda maps only the index.html path to the file; any other path, search.html
            // included, maps to null.
            using (new Part002.FileServer("http://127.0.0.1:50013/MVABrowser/", path => path == "/MVABrowser/index.html" ? page : null))
            {
                // the Windows version a Windows 7 machine has in its registry, which the pane reads when it opens
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(WindowsVersionKey))
                    key.SetValue("CurrentVersion", "6.1");
                try
                {
                    using (var pane = new QueryPane())
                    {
                        // The prior VCIN state is kept so that only a sign-in made by this test is
                        // undone at the end.
                        bool wasSignedIn = pane.LoginStatus(QuerySource.VCIN) == QueryLoginStatus.LoggedIn;
                        pane.LoginVcin();
                        Assert.True(pane.Get(() => pane.Control<C1DockingTabPage>("c1DtpMVABrowse").TabVisible));
                        pane.ShowTab("c1DtpMVABrowse");
                        var browser = pane.Control<WebKitBrowser>("webKitBrowser1");
                        Assert.Equal("http://127.0.0.1:50013/MVABrowser/index.html?userID=jsmith", pane.Get(() => browser.Url.ToString()));

                        // another page of the MVA browser: Run CJIS says where it works
                        pane.Do(() => browser.Navigate("http://127.0.0.1:50013/MVABrowser/search.html"));
                        // The click opens a modal box and does not return until the box closes, so
                        // it is posted without waiting for it.
                        pane.Form.BeginInvoke(new Action(() => pane.Control<Button>("CJISSearchButton").PerformClick()));
                        Form box = null;
                        // The box is found by its type name among all open forms, since the test
                        // holds no reference to it.
                        pane.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null, "no message box");
                        // The box's text is read through reflection from its non-public field.
                        Assert.Equal("You must be on the detailed result page before using CJIS Search.",
                            pane.Get(() => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)));
                        // Its first button closes the box, which lets the posted click finish.
                        pane.Do(() => box.Controls.OfType<Button>().First().PerformClick());

                        // back on the detailed result page: its person is asked for
                        int cards = pane.Cards().Length;
                        pane.Click("MVABrowseBackButton");
                        pane.Click("CJISSearchButton");
                        // The card count taken before the click means this waits for exactly one
                        // new card.
                        QueryResult card = pane.WaitForCompleteCard(cards + 1);
                        Assert.Equal("JOHN|A|DOE|1975-04-12", pane.Get(() => pane.Control<TextBox>("txtFirstName").Text + "|" + pane.Control<TextBox>("txtMiddleName").Text
                            + "|" + pane.Control<TextBox>("txtLastName").Text + "|" + ((DateTime)pane.Control<C1DateEdit>("c1dteDob").Value).ToString("yyyy-MM-dd")));
                        Assert.Contains("WANTED PERSON", pane.Get(() => QueryPane.Part<RichTextBox>(card, "hitsDisplay").Text));

                        if (!wasSignedIn)
                            pane.Logout(QuerySource.VCIN);
                    }
                }
                finally
                {
                    // Passing false makes the removal quiet if the value is already gone.
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(WindowsVersionKey, true))
                        key.DeleteValue("CurrentVersion", false);
                }
            }
        }
    }
}

/*
 * Checks colour schemes from three sides: how InitForm paints a form's controls, that a scheme
 * change repaints an already prepared form, and that a scheme name with nothing to apply changes
 * nothing. It also checks the upload and download work items that store themes for a user, through
 * the shared work item queue. RunWorkItem links these tests to that queue by waiting on the item's
 * complete or failed event. The UI tests build and check their forms inside UiThread.Run.
 * SignedInUser gives them a copied user settings folder for the length of the test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.ws.PreferenceAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using Xunit;

namespace FenteTix.Tests.Part012
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so tests that share the CMCF
    /// singletons and the configuration never run at the same time.
    /// </summary>
    [Collection("CMCF")]
    public class ColorSchemeTests
    {
        static void AssertColor(int r, int g, int b, Color actual)
        {
            // Compares the whole ARGB values. Color.FromArgb(r, g, b) is fully opaque, so 236,
            // 233, 216 is expected as 0xFFECE9D8, and a matching colour with another alpha still
            // fails.
            Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), actual.ToArgb());
        }

        [Fact]
        public void InitFormAppliesTheSchemeAndNightModeSwitchesIt()
        {
            // Points the user settings folder at a fresh copy for the test and sets the earlier
            // folder back when it is disposed.
            using (new SignedInUser())
            UiThread.Run(() =>
            {
                var form = new frmFenteTix();
                var button = new GraphicalButton();
                var text = new TextBox();
                var status = new StatusStrip();
                var tabs = new C1.Win.C1Command.C1DockingTab();
                var page = new C1.Win.C1Command.C1DockingTabPage();
                tabs.TabPages.Add(page);
                form.Controls.AddRange(new Control[] { button, text, status, tabs });
                try
                {
                    // Applies the current scheme to the form and to the controls added to it
                    // above; the colours checked next are the ones this scheme gives.
                    frmFenteTix.InitForm(form);
                    AssertColor(236, 233, 216, form.BackColor);
                    AssertColor(224, 224, 224, button.BackColor);
                    AssertColor(255, 255, 255, text.BackColor);
                    AssertColor(0, 0, 0, text.ForeColor);
                    AssertColor(230, 230, 230, status.BackColor);

                    // Only the setting changes, and InitForm is not called again, so the form must
                    // follow scheme changes on its own.
                    ClientConfig.ColorScheme = "Night";
                    AssertColor(32, 32, 40, form.BackColor);
                    AssertColor(48, 48, 56, button.BackColor);
                    AssertColor(20, 20, 24, text.BackColor);
                    AssertColor(210, 180, 130, text.ForeColor);
                    AssertColor(40, 40, 48, status.BackColor);
                    AssertColor(32, 32, 40, page.TabBackColor); // the tab's header as its page
                }
                finally
                {
                    // The form is closed and disposed in finally, so a failed assertion leaves no
                    // window on the shared UI thread.
                    form.Close();
                    form.Dispose();
                }
            });
        }

        [Fact]
        public void SchemeWithoutAThemeFileLeavesTheColours()
        {
            using (new SignedInUser())
            {
                // Under this scheme name, InitForm must leave the form's colours as they were.
                ClientConfig.ColorScheme = "Dusk";
                UiThread.Run(() =>
                {
                    using (var form = new frmFenteTix())
                    {
                        Color before = form.BackColor;
                        frmFenteTix.InitForm(form);
                        Assert.Equal(before, form.BackColor);
                    }
                });
            }
        }

        /// <summary>Queues the work item as the code does and waits for its end.</summary>
        static WorkItemEventArgs RunWorkItem(WorkItem workItem, out bool completed)
        {
            // Completion and failure both set the event, but only the complete handler sets ok,
            // which is how the caller tells the two apart.
            var done = new ManualResetEventSlim();
            WorkItemEventArgs result = null;
            bool ok = false;
            workItem.OnWorkItemComplete += (s, e) => { result = e; ok = true; done.Set(); };
            workItem.OnWorkItemFailed += (s, e) => { result = e; done.Set(); };
            CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(workItem);
            // Waits up to 10 s; a work item that never ends fails the test instead of blocking the
            // whole collection.
            Assert.True(done.Wait(10000), "the work item did not end");
            completed = ok;
            return result;
        }

        [Fact]
        public void ThemeIsUploadedAndDownloadedByItsWorkItems()
        {
            var cmm = new CMMController();
            cmm.SignIn("jsmith", "jsmith1");
            // Reads the Night scheme's XML from the theme folder and uploads it as is.
            string xml = File.ReadAllText(Path.Combine(ClientConfig.ColorThemesFilesLocation, "Night.xml"));
            bool completed;

            var uploaded = (ThemeProfile)RunWorkItem(new WIUploadColorTheme("My night", "Night", xml, cmm, 5, 0, 0), out completed).Result;
            Assert.True(completed);
            // The server gives the uploaded theme its id and records the uploading user as its
            // owner.
            Assert.False(string.IsNullOrEmpty(uploaded.themeId));
            Assert.Equal("jsmith", uploaded.ownerId);

            var downloaded = (ThemeProfile)RunWorkItem(new WIDownloadColorTheme(uploaded.themeId, cmm, 5, 0, 0), out completed).Result;
            Assert.True(completed);
            Assert.Equal("My night", downloaded.themeName);
            Assert.Equal("Night", downloaded.themeType);
            // The downloaded XML must deserialize back into a ColorScheme that keeps the name and
            // the number of entries of the uploaded file.
            var scheme = (ColorScheme)new XmlSerializer(typeof(ColorScheme)).Deserialize(new StringReader(downloaded.xml));
            Assert.Equal("Night", scheme.Name);
            Assert.Equal(8, scheme.Scheme.Length);
        }

        [Fact]
        public void AnotherUsersThemeIsNotDownloaded()
        {
            var owner = new CMMController();
            owner.SignIn("jsmith", "jsmith1");
            var other = new CMMController();
            other.SignIn("mjones", "mjones1");
            bool completed;
            // The theme content is not checked here, so a minimal XML is enough.
            var uploaded = (ThemeProfile)RunWorkItem(new WIUploadColorTheme("Mine", "Day", "<ColorScheme />", owner, 5, 0, 0), out completed).Result;

            // The same theme id is requested through a second user's session.
            WorkItemEventArgs failed = RunWorkItem(new WIDownloadColorTheme(uploaded.themeId, other, 5, 0, 0), out completed);
            Assert.False(completed);
            // The failure carries a ColorThemeException with the theme id. Its message says no
            // theme was found, the same answer given for a theme that does not exist.
            var error = Assert.IsType<ColorThemeException>(failed.Exception);
            Assert.Equal(uploaded.themeId, error.ThemeId);
            Assert.Contains("No theme", error.ErrorMessage);
        }
    }
}

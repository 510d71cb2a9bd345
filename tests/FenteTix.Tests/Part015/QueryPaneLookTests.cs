/*
 * Each test opens a QueryPane, signs in to VCIN unless already signed in, and drives the pane as a
 * user would on the UI thread through the helper's Do and Get. The tests check five things. A
 * licence query runs without clearing the person tab first. A hit card nobody has opened stays red
 * while newer cards arrive and the scheme goes to Night and back. The Query Details headers keep
 * their contrast in both schemes. The date and number boxes match the height of the last-name box.
 * Ticking the MILES row's check box shows the protective orders tab and unticks VCIN.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using org.fentetix.client.gui;
using org.fentetix.client.query;
using Xunit;
using UserAdminTests = FenteTix.Tests.Part005.UserAdminTests;

namespace FenteTix.Tests.Part015
{
    /// <summary>The query pane as it starts and looks: its combos, boxes, check boxes and hit cards.</summary>
    [Collection("CMCF")]
    public class QueryPaneLookTests
    {
        [Fact]
        public void AnOlnQueryOnAFreshPersonTabFindsTheWantedPerson()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                int cards = pane.Cards().Length;
                pane.ShowTab("c1DtpPerson");
                pane.Do(() => pane.Control<TextBox>("txtOln").Text = "T12345678");
                pane.Click("cmdPersonSubmit");
                // The error label is read straight after Submit, before the card completes; an
                // empty label means the form accepted a query that has only a licence number.
                Assert.Equal("", pane.Get(() => pane.Control<Label>("lblPersonErrorMsg").Text));
                QueryResult card = pane.WaitForCompleteCard(cards + 1);
                Assert.Contains("WANTED PERSON", pane.Get(() => QueryPane.Part<RichTextBox>(card, "hitsDisplay").Text));
            }
        }

        [Fact]
        public void AnUnviewedHitCardStaysRedThroughLaterQueriesAndNightAndDay()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                // Only this first card is kept. The two later queries put newer cards in front of
                // it, so it is no longer the top card when its colours are read.
                QueryResult hit = pane.PersonQuery("Doe", "John", new DateTime(1975, 4, 12));
                pane.PersonQuery("Brown", "David", new DateTime(1990, 1, 30));
                pane.PersonQuery("Roe", "Jane", new DateTime(1982, 11, 3));
                string scheme = org.fentetix.client.common.ClientConfig.ColorScheme;
                pane.Do(() => pane.Button(ButtonTypes.Night).Button.PerformClick());
                // This checks that the first click really changed the scheme, so the second click
                // switches it back and the colours below are read after a full round trip.
                Assert.NotEqual(scheme, org.fentetix.client.common.ClientConfig.ColorScheme);
                pane.Do(() => pane.Button(ButtonTypes.Night).Button.PerformClick());
                Assert.Equal(Color.Red.ToArgb(), pane.Get(() => QueryPane.Part<Button>(hit, "mybtnDetails").BackColor.ToArgb()));
                Assert.Equal(Color.Red.ToArgb(), pane.Get(() => QueryPane.Part<Label>(hit, "mylblViewed").ForeColor.ToArgb()));
            }
        }

        [Fact]
        public void TheResponseHeadersOnQueryDetailsReadInDayAndNight()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                pane.ClickCard(pane.PersonQuery("Doe", "John", new DateTime(1975, 4, 12)), "mybtnDetails");
                pane.WaitFor(() => pane.Details().Length == 2, "the hit's responses");
                // the header's text against its back: their luminances apart (light grey and tan were 28 apart)
                Func<Color, double> luminance = c => 0.299 * c.R + 0.587 * c.G + 0.114 * c.B;
                string scheme = org.fentetix.client.common.ClientConfig.ColorScheme;
                try
                {
                    // The first click switches the scheme and the second switches it back, so the
                    // headers are checked once in each scheme. The finally block restores the
                    // scheme even if an assertion fails midway.
                    for (int click = 0; click < 2; click++)
                    {
                        pane.Do(() => pane.Button(ButtonTypes.Night).Button.PerformClick());
                        // Single requires each response control to hold exactly one Label, and
                        // that label is taken as its header.
                        foreach (Label header in pane.Get(() => pane.Details().Select(d => d.Controls.OfType<Label>().Single()).ToArray()))
                            Assert.True(pane.Get(() => Math.Abs(luminance(header.BackColor) - luminance(header.ForeColor))) > 70,
                                pane.Get(() => header.Text + " " + header.ForeColor + " on " + header.BackColor));
                    }
                }
                finally
                {
                    pane.Do(() => org.fentetix.client.common.ClientConfig.ColorScheme = scheme);
                }
            }
        }

        [Fact]
        public void TheDateAndNumberBoxesAreAsTallAsTheBoxesBesideThem()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                int height = pane.Get(() => pane.Control<TextBox>("txtLastName").Height);
                string[] boxes = { "c1dteDob", "c1txtExpYear", "txtVPO_OPN", "dtVPO_SVD" };
                // Each box becomes a name and height pair in one string, such as "c1dteDob 20
                // c1txtExpYear 20" when the last-name box is 20 high, so a failure shows every
                // box's height at once.
                Assert.Equal(string.Join(" ", boxes.Select(b => b + " " + height)),
                    string.Join(" ", boxes.Select(b => b + " " + pane.Get(() => pane.Control<C1TextBox>(b).Height))));
            }
        }

        [Fact]
        public void AClickOnMilesCheckBoxMakesItTheSystemQueriedAndShowsTheProtectiveOrdersTab()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                // Login takes name and text pairs, so the MILES user id, password and ORI boxes
                // are filled before Login is clicked.
                pane.Login(QuerySource.METERS, "txtMilesUserId", "JSMITH", "txtMilesPassword", "jsmith1", "c1cboMilesOri", "VA0290000");
                pane.WaitFor(() => pane.LoginStatus(QuerySource.METERS) == QueryLoginStatus.LoggedIn, "MILES sign-in");
                Assert.False(pane.Get(() => pane.Control<C1DockingTabPage>("c1DtpVPO").TabVisible));
                var grid = pane.Control<C1FlexGrid>("grdQuerySystems");
                // The grid row index minus the fixed rows is the value GetCellDisplayRectangle is
                // given here.
                int row = pane.Row(QuerySource.METERS) - grid.Rows.Fixed;
                pane.Do(() =>
                {
                    Rectangle cell = grid.GetCellDisplayRectangle(0, row, false);
                    // The point is 6 pixels in from the left edge of the column 0 cell and halfway
                    // down its height.
                    Point at = new Point(cell.Left + 6, cell.Top + cell.Height / 2);
                    // 0x201 and 0x202 are the Win32 left-button down and up messages, sent
                    // straight to the grid at that point so the grid's own mouse handling sees a
                    // click.
                    UserAdminTests.Send(grid, 0x201, 1, at);
                    UserAdminTests.Send(grid, 0x202, 0, at);
                });
                pane.WaitFor(() => pane.Control<C1DockingTabPage>("c1DtpVPO").TabVisible, "the protective orders tab");
                // After the click the VCIN row's column 0 check reads Unchecked, so MILES is left
                // as the system queried.
                Assert.Equal(CheckEnum.Unchecked, pane.Get(() => grid.GetCellCheck(pane.Row(QuerySource.VCIN), 0)));
                pane.Logout(QuerySource.METERS);
            }
        }
    }
}

/*
 * Runs one licence-number query twice through the shared QueryPane helper, first with the picture
 * box unchecked and then checked, and waits each time for one more complete result card. The first
 * card must hold no images. The second must hold one PictureBox with an image that lies inside the
 * card, paints, and when clicked opens a visible PictureDisplayer with a 60 by 80 picture. Every
 * control read or change goes through pane.Do or pane.Get so that it runs on the UI thread.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1List;
using org.fentetix.client.query;
using Xunit;

namespace FenteTix.Tests.Part015
{
    /// <summary>The picture a licence query asks for: sent through the file service, shown from the result card.</summary>
    [Collection("CMCF")]
    public class QueryImageTests
    {
        [Fact]
        public void ALicenceQueryAskingForThePictureShowsTheHoldersPhotoFromTheFileService()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                try
                {
                    int cards = pane.Cards().Length;
                    // Each call clears the person tab before filling it, so the two queries differ
                    // only in the picture check box. ++cards raises the captured count, so the
                    // first call waits for the starting count plus one and the second for the
                    // starting count plus two.
                    Func<bool, FlowLayoutPanel> olnQuery = picture =>
                    {
                        pane.ShowTab("c1DtpPerson");
                        pane.Click("cmdPersonClear");
                        pane.Do(() =>
                        {
                            pane.Control<TextBox>("txtOln").Text = "T12345678";
                            pane.Control<C1Combo>("c1cboOlnState").SelectedValue = "VA";
                            pane.Control<CheckBox>("checkBoxImage").Checked = picture;
                        });
                        pane.Click("cmdPersonSubmit");
                        return QueryPane.Part<FlowLayoutPanel>(pane.WaitForCompleteCard(++cards), "flpQueryImages");
                    };
                    FlowLayoutPanel images = olnQuery(false);
                    Assert.Equal(0, pane.Get(() => images.Controls.Count));

                    // with the results seen once, the next card is made as it comes: its icon is shown within it
                    pane.ShowTab("c1DtpResults");
                    images = olnQuery(true);
                    PictureBox icon = pane.Get(() => images.Controls.OfType<PictureBox>().Single());
                    Assert.NotNull(pane.Get(() => icon.Image));
                    // Cards lists the newest card first, so this is the card of the pictured
                    // query.
                    QueryResult card = pane.Cards()[0];
                    pane.ShowTab("c1DtpResults");
                    // The icon's screen rectangle is mapped into the card's client coordinates,
                    // and Rectangle.Contains needs the whole icon inside the card's client area,
                    // not just one corner.
                    Assert.True(pane.Get(() => icon.Visible && card.ClientRectangle.Contains(card.RectangleToClient(icon.RectangleToScreen(icon.ClientRectangle)))));
                    bool painted = false;
                    // The Paint handler is attached before Invalidate, so the next repaint sets
                    // the flag that WaitFor polls.
                    pane.Do(() => { icon.Paint += (s, e) => painted = true; icon.Invalidate(); });
                    pane.WaitFor(() => painted, "the picture icon painted");
                    // PictureBox has no PerformClick, so the protected OnClick is invoked by
                    // reflection on the UI thread to raise the icon's Click handlers.
                    pane.Do(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(icon, new object[] { EventArgs.Empty }));
                    PictureDisplayer shown = null;
                    // The lambda stores the first visible PictureDisplayer in shown, which the
                    // next line reads.
                    pane.WaitFor(() => (shown = Application.OpenForms.OfType<PictureDisplayer>().FirstOrDefault(f => f.Visible)) != null, "no picture window");
                    Assert.Equal(new Size(60, 80), pane.Get(() => shown.Controls.OfType<PictureBox>().Single().Image.Size));
                }
                finally
                {
                    // the picture window closed and VCIN signed out again, as the sign-in test expects it
                    pane.Do(() => Application.OpenForms.OfType<PictureDisplayer>().ToList().ForEach(f => f.Close()));
                    pane.Logout(QuerySource.VCIN);
                }
            }
        }
    }
}

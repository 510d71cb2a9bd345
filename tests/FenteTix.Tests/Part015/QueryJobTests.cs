using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1List;
using org.fentetix.client.query;
using Xunit;

namespace FenteTix.Tests.Part015
{
    /// <summary>The query jobs of jsmith that reach past one answer: hit notifications and queries sent to several states.</summary>
    [Collection("CMCF")]
    public class QueryJobTests
    {
        [Fact]
        public void ATriStateLicenceQueryIsAnsweredForEachOfMarylandDcAndVirginia()
        {
            using (var pane = new QueryPane())
            {
                pane.LoginVcin();
                int cards = pane.Cards().Length;
                pane.ShowTab("c1DtpPerson");
                pane.Click("cmdPersonClear");
                pane.Do(() =>
                {
                    pane.Control<TextBox>("txtOln").Text = "R123456789012";
                    pane.Control<C1Combo>("c1cboOlnState").SelectedValue = "TS";
                });
                pane.Click("cmdPersonSubmit");
                pane.WaitFor(() => pane.Cards().Length == cards + 3 && pane.Cards().Take(3).All(c => QueryPane.Part<Label>(c, "mylblStatus").Text == "Complete"), "three complete cards");
                // one query per state, each with its state system's (DMV) response
                var answers = pane.Get(() => pane.Cards().Take(3).Select(c => QueryPane.Part<Label>(c, "mylblQuery").Text + " " + QueryPane.Part<Label>(c, "mylblDMVCount").Text));
                Assert.Equal(new[] { "R123456789012 DC 1", "R123456789012 MD 1", "R123456789012 VA 1" }, answers.OrderBy(a => a));
            }
        }
    }
}

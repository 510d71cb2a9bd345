using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Keyoti.RapidSpell;
using org.fentetix.client.gui;
using Xunit;

namespace FenteTix.Tests.Part012
{
    [Collection("CMCF")]
    public class SpellCheckTests
    {
        /// <summary>A chat entry box the user can right-click.</summary>
        class EntryBox : AYTTextBox
        {
            public void RightClick(Point point)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, point.X, point.Y, 0));
                ContextMenuStrip.Show(this, point);
            }
        }

        [Fact]
        public void MisspeltWordIsFlaggedWithSuggestions()
        {
            UiThread.Run(() =>
            {
                RapidSpellManager.InitializeInstance();
                using (var form = new Form())
                {
                    var box = new EntryBox { Multiline = true, Width = 400, Height = 80, Font = new Font(FontFamily.GenericMonospace, 12F) };
                    form.Controls.Add(box);
                    form.Show();
                    RapidSpellManager.GetInstance().SetSpellerTarget(box);
                    box.Text = "Units resonded to the incident";

                    Point onWord = box.GetPositionFromCharIndex(box.Text.IndexOf("resonded") + 2);
                    box.RightClick(new Point(onWord.X + 2, onWord.Y + 4));
                    string[] items = box.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                    box.ContextMenuStrip.Close();
                    Assert.Contains("responded", items);
                    Assert.Contains("Ignore All", items);
                    Assert.Contains("Add", items);

                    // A correctly spelt word offers no suggestions.
                    Point onCorrect = box.GetPositionFromCharIndex(box.Text.IndexOf("incident") + 2);
                    box.RightClick(new Point(onCorrect.X + 2, onCorrect.Y + 4));
                    items = box.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                    box.ContextMenuStrip.Close();
                    Assert.DoesNotContain("Ignore All", items);

                    RapidSpellManager.GetInstance().RemoveSpellerTarget(box);
                }
            });
        }
    }
}

/*
 * Tests spell checking in a chat entry box. RapidSpellManager is set up on the UI thread and given
 * the box as its target. EntryBox fakes a right-click on a character by sending the mouse messages
 * straight into its own WndProc. Menu waits for the context menu and reads its item texts. A
 * correctly spelt word must not offer the misspelling menu. A misspelt word offers suggestions,
 * and clicking one replaces the word in the text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Keyoti.RapidSpell;
using org.fentetix.client.gui;
using Xunit;

namespace FenteTix.Tests.Part012
{
    /// <summary>
    /// Shares the CMCF collection because RapidSpellManager is a single instance.
    /// </summary>
    [Collection("CMCF")]
    public class SpellCheckTests
    {
        /// <summary>A chat entry box the user can right-click.</summary>
        class EntryBox : AYTTextBox
        {
            /// <summary>Right-clicks the character as the mouse does: button down and up reach the box as messages.</summary>
            public void RightClickLater(int charIndex)
            {
                // The point of the character's top-left corner; adding 2 and 4 puts the click
                // inside the glyph.
                Point at = GetPositionFromCharIndex(charIndex);
                // Packs y into the high 16 bits and x into the low bits. A character at (10, 20)
                // gives (24 << 16) | 12.
                IntPtr point = (IntPtr)(((at.Y + 4) << 16) | (at.X + 2));
                // Posted to the UI thread, so the test thread returns at once and then waits for
                // the menu through Menu.
                BeginInvoke(new Action(() =>
                {
                    // The right-button down and up messages, in that order; the down message's
                    // wParam 2 marks the right button as held.
                    foreach (Message m in new[] { Message.Create(Handle, 0x0204, (IntPtr)2, point), Message.Create(Handle, 0x0205, IntPtr.Zero, point) })
                    {
                        Message message = m;
                        // The messages go straight into WndProc and not through the message queue.
                        WndProc(ref message);
                    }
                }));
            }

            /// <summary>The texts of the menu the right-click shows.</summary>
            public string[] Menu()
            {
                // Polls on the UI thread for up to 5 s until the menu shows.
                Assert.True(UiThread.WaitFor(() => ContextMenuStrip.Visible), "no suggestions menu");
                return UiThread.Run(() => ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            }
        }

        [Fact]
        public void ARightClickOnAMisspeltWordOffersSuggestionsAndOneReplacesIt()
        {
            var form = new Form();
            var box = UiThread.Run(() =>
            {
                // The instance is initialized before GetInstance is used.
                RapidSpellManager.InitializeInstance();
                var entry = new EntryBox { Multiline = true, Width = 400, Height = 80, Font = new Font(FontFamily.GenericMonospace, 12F) };
                form.Controls.Add(entry);
                form.Show();
                RapidSpellManager.GetInstance().SetSpellerTarget(entry);
                // The text is set after the box became the speller's target, so the checker sees
                // it.
                entry.Text = "Units resonded to the incident";
                return entry;
            });
            try
            {
                // A correctly spelt word offers no suggestions.
                box.RightClickLater(box.Text.IndexOf("incident") + 2);
                Assert.DoesNotContain("Ignore All", box.Menu());
                // Closes the menu so the next right-click opens it again.
                UiThread.Run(() => box.ContextMenuStrip.Close());

                box.RightClickLater(box.Text.IndexOf("resonded") + 2);
                string[] items = box.Menu();
                Assert.Contains("Ignore All", items);
                Assert.Contains("Add", items);
                // Clicking the suggestion must replace the misspelt word in place and leave the
                // rest of the text as it was.
                UiThread.Run(() => box.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "responded").PerformClick());
                Assert.Equal("Units responded to the incident", UiThread.Run(() => box.Text));
            }
            finally
            {
                // The box is removed from the speller's target and the form disposed on the UI
                // thread, even when an assertion failed.
                UiThread.Run(() =>
                {
                    RapidSpellManager.GetInstance().RemoveSpellerTarget(box);
                    form.Dispose();
                });
            }
        }
    }
}

/*
 * Tests two kinds of user notice. NotificationAnimator paints a progress shade and then an error
 * sign over a control, and the test checks this by rendering the control to a bitmap and reading
 * pixels. SoundManager picks the sound file for an event, and the test reads the choice from
 * SoundPlayer.LastSoundFile. The sound test runs under SignedInUser, so the user setting it writes
 * goes to a copied folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using Xunit;

namespace FenteTix.Tests.Part012
{
    [Collection("CMCF")]
    public class NotificationTests
    {
        static Color Pixel(Control control, int x, int y)
        {
            // DrawToBitmap renders the control, along with whatever its Paint handlers draw, into
            // a bitmap that is disposed after the one pixel is read.
            using (var image = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(image, new Rectangle(0, 0, control.Width, control.Height));
                return image.GetPixel(x, y);
            }
        }

        [Fact]
        public void AnimatorShowsProgressThenAnErrorOverItsControl()
        {
            UiThread.Run(() =>
            {
                using (var form = new Form { ClientSize = new Size(200, 200) })
                {
                    var map = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
                    form.Controls.Add(map);
                    form.Show();
                    using (var animator = new NotificationAnimator(map))
                    {
                        // The animator only draws over the panel through this Paint handler, so
                        // the test attaches it itself.
                        map.Paint += animator.myControl_Paint;

                        animator.StartUpdating();
                        Assert.True(animator.IsUpdating);
                        Color shaded = Pixel(map, 5, 5);
                        // On the white panel, a pixel that is darker than 200 and has equal red
                        // and blue counts as the grey shade.
                        Assert.True(shaded.R < 200 && shaded.R == shaded.B, "the control is shaded while updating: " + shaded);

                        animator.StartError();
                        Assert.False(animator.IsUpdating);
                        Assert.True(animator.IsError);
                        Color centre = Pixel(map, 100, 100);
                        // Red must exceed green by more than 50 at the centre, where the error
                        // sign is drawn.
                        Assert.True(centre.R > centre.G + 50, "the error sign shows: " + centre);

                        animator.StopError();
                        // Once the error stops, the panel paints plain white again, compared as
                        // ARGB.
                        Assert.Equal(Color.White.ToArgb(), Pixel(map, 100, 100).ToArgb());
                    }
                }
            });
        }

        [Fact]
        public void SoundManagerPlaysTheEventsDefaultOrTheUsersSound()
        {
            using (new SignedInUser())
            {
                // The user has set no sound for the event yet, so the default Hit.wav is played.
                SoundManager.PlayQueryHitSound();
                Assert.Equal(Path.Combine(ClientConfig.DefaultSoundFilesLocation, "Hit.wav"), SoundPlayer.LastSoundFile);

                string mine = Path.Combine(ClientConfig.UserSoundFilesLocation, "siren.wav");
                // Copies a default sound into the user's sound folder under a new name,
                // overwriting a copy left by an earlier run.
                File.Copy(Path.Combine(ClientConfig.DefaultSoundFilesLocation, "Incident.wav"), mine, true);
                // The setting holds only the file name, and the full path is expected under the
                // user's sound folder.
                Config.WriteConfigInfo("sound", "Hit", "siren.wav", SettingType.User);
                SoundManager.PlayQueryHitSound();
                Assert.Equal(mine, SoundPlayer.LastSoundFile);
            }
        }
    }
}

/*
 * Shows a camera's name and snapshot, fetched off the UI thread. The first OnShown queues
 * LoadImage on the thread pool, and LoadImage reads the image over HTTP or from a file. It then
 * hands the image, or an error text, to ImageLoaded on the UI thread through BeginInvoke, which
 * fills the picture and caption. Closing the form disposes the picture it shows.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// The small window a map shows beside a clicked camera: the camera's name and its current
    /// snapshot, fetched from the camera's image address.
    /// </summary>
    public class MapBalloonImage : MapBalloon
    {
        #region Private Member Variables
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Carries LoadImage's result from the pool thread to ImageLoaded on the UI thread.
        /// </summary>
        private delegate void ImageLoadedDelegate(Image image, string error);

        private Label myCaptionLabel;
        private PictureBox myPictureBox;
        private string myImageUrl;
        private int myTimeout;
        /// <summary>
        /// Set on the first show and never cleared, so showing the balloon again starts no second
        /// fetch.
        /// </summary>
        private bool myLoading;
        #endregion

        #region Constructors
        /// <param name="caption">The camera's name.</param>
        /// <param name="imageUrl">The snapshot's address (http or a file path, a relative one in the program's folder).</param>
        /// <param name="timeout">Milliseconds to wait for the snapshot.</param>
        public MapBalloonImage(string caption, string imageUrl, int timeout)
        {
            myImageUrl = imageUrl;
            myTimeout = timeout;

            ClientSize = new Size(340, 280);
            Text = caption;

            myCaptionLabel = new Label();
            myCaptionLabel.Dock = DockStyle.Top;
            myCaptionLabel.Height = 24;
            myCaptionLabel.TextAlign = ContentAlignment.MiddleCenter;
            myCaptionLabel.Text = caption;

            myPictureBox = new PictureBox();
            myPictureBox.Dock = DockStyle.Fill;
            myPictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            // The picture is added before the label because docking lays out the last-added
            // control first: the label takes its top strip, and the picture fills what remains.
            Controls.Add(myPictureBox);
            Controls.Add(myCaptionLabel);
            FormClosed += new FormClosedEventHandler(MapBalloonImage_FormClosed);
        }
        #endregion

        #region Overrides
        /// <summary>Starts fetching the snapshot once the balloon shows.</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!myLoading)
            {
                myLoading = true;
                myCaptionLabel.Text = Text + " (loading...)";
                ThreadPool.QueueUserWorkItem(LoadImage);
            }
        }
        #endregion

        #region Private Methods
        private void LoadImage(object state)
        {
            Image image = null;
            string error = null;
            try
            {
                // RelativeOrAbsolute lets a plain path parse. "images/cam.jpg" stays relative and
                // is read from the program's folder, while a rooted path or file URI is absolute
                // with IsFile set.
                Uri uri = new Uri(myImageUrl, UriKind.RelativeOrAbsolute);
                if (uri.IsAbsoluteUri && !uri.IsFile)
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                    request.Timeout = myTimeout;
                    using (WebResponse response = request.GetResponse())
                    using (Stream stream = response.GetResponseStream())
                    {
                        // A Bitmap needs its stream open for its whole life, so the response is
                        // copied into memory before it is disposed.
                        MemoryStream copy = new MemoryStream();
                        stream.CopyTo(copy);
                        copy.Position = 0;
                        image = new Bitmap(copy);
                    }
                }
                else
                {
                    // Reading all the bytes first means the bitmap holds no file stream.
                    image = new Bitmap(new MemoryStream(File.ReadAllBytes(uri.IsAbsoluteUri ? uri.LocalPath : Path.Combine(Application.StartupPath, myImageUrl))));
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error loading camera image " + myImageUrl, ex);
                // The image stays null, and ImageLoaded shows this text after the caption.
                error = "Image not available";
            }
            try
            {
                // BeginInvoke needs a live handle. The catch covers the form closing between this
                // check and the call.
                if (!IsDisposed && IsHandleCreated)
                {
                    BeginInvoke(new ImageLoadedDelegate(ImageLoaded), new object[] { image, error });
                }
            }
            catch (InvalidOperationException)
            {
                // closed meanwhile
            }
        }

        private void ImageLoaded(Image image, string error)
        {
            // The balloon may close between BeginInvoke and this call.
            if (IsDisposed)
            {
                return;
            }
            myPictureBox.Image = image;
            // For example, caption "Cam 1" with an error shows "Cam 1: Image not available".
            myCaptionLabel.Text = error == null ? Text : Text + ": " + error;
        }

        private void MapBalloonImage_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myPictureBox.Image != null)
            {
                // The picture box does not dispose the image itself, so it is disposed here.
                myPictureBox.Image.Dispose();
            }
        }
        #endregion
    }
}

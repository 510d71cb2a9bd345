using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace org.fentetix.client.gui
{
    public class NotificationAnimator : IDisposable
    {
        private System.Drawing.Bitmap myErrorBitmap;
        private System.Drawing.Bitmap[] myUpdateBitmaps;
        private int myUpdateBitmapsCounter = 0;
        private System.Drawing.Imaging.ImageAttributes myIA;
        private System.Windows.Forms.Control myControl;
        private System.Windows.Forms.Timer myTimer;
        private int myGammaDir;
        private int myGammaValue;
        private bool myIsUpdating = false;
        private bool myIsError = false;
        private Brush myBrush;
        private Rectangle myDestRect;
        private const int ERRORINTERVAL = 30;
        private const int UPDATEINTERVAL = 50;
        public bool IsUpdating
        {
            get
            {
                return myIsUpdating;
            }
        }

        public bool IsError
        {
            get
            {
                return myIsError;
            }
        }

        public NotificationAnimator(Control control)
        {
            //load the bitmaps
            myErrorBitmap = (Bitmap)Bitmap.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("org.fentetix.client.gui.Resources.rederror.png"));
            myUpdateBitmaps = new Bitmap[13];
            for (int i = 0; i < 13; i++)
            {
                myUpdateBitmaps[i] = ((Bitmap)Bitmap.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("org.fentetix.client.gui.Resources.prog" + i + ".png")));
            }
            myBrush = new SolidBrush(Color.FromArgb(90, Color.Black));
            //set up image attributes for animating the error bitmap
            myIA = new ImageAttributes();
            //set up our control reference
            myControl = control;
            myTimer = new Timer();
            myTimer.Tick += new EventHandler(myTimer_Tick);
        }

        void myTimer_Tick(object sender, EventArgs e)
        {
            float val;
            if (myGammaDir == 0)
            {
                //change the gamma value
                myGammaValue += 4;
                if (myGammaValue >= 100)
                {
                    myGammaDir = 1;
                }
            }
            else
            {
                //change the gamma value
                myGammaValue -= 4;
                if (myGammaValue <= 0)
                {
                    myGammaDir = 0;
                }
            }
            //increment the update counter
            myUpdateBitmapsCounter++;
            if (myUpdateBitmapsCounter >= myUpdateBitmaps.Length) myUpdateBitmapsCounter = 0;
            //calculate the gamma value
            val = (float)(((float)myGammaValue) / 100.0 * 8.0) + 0.1f;
            //set the gamma values
            myIA.SetGamma(val);
            //refresh
            myControl.Invalidate();
        }

        public void myControl_Paint(Object sender, PaintEventArgs e)
        {
            if (myIsUpdating)
            {
                //fill a nice background behind the image to make it stand out
                e.Graphics.FillRectangle(myBrush, myControl.ClientRectangle);

                //draw the progress animation
                e.Graphics.DrawImage(myUpdateBitmaps[myUpdateBitmapsCounter],
                                    myDestRect,
                                    0, 0,
                                    myUpdateBitmaps[myUpdateBitmapsCounter].Width, myUpdateBitmaps[myUpdateBitmapsCounter].Height,
                                    GraphicsUnit.Pixel);
            }
            if (myIsError)
            {
                //fill a nice background behind the image to make it stand out
                e.Graphics.FillRectangle(myBrush, myControl.ClientRectangle);
                //draw the image
                e.Graphics.DrawImage(myErrorBitmap,
                                    myDestRect,
                                    0, 0,
                                    myErrorBitmap.Width, myErrorBitmap.Height,
                                    GraphicsUnit.Pixel, myIA);
            }
        }

        public void StartUpdating()
        {
            //stop the error if we need to
            if (myIsError) { StopError(); };
            //enable the updating flag
            myIsUpdating = true;
            //set up the timer
            myTimer.Interval = UPDATEINTERVAL;
            myDestRect = new Rectangle(
                myControl.Width / 2 - myUpdateBitmaps[myUpdateBitmapsCounter].Width / 2,
                myControl.Height / 2 - myUpdateBitmaps[myUpdateBitmapsCounter].Height / 2,
                myUpdateBitmaps[myUpdateBitmapsCounter].Width,
                myUpdateBitmaps[myUpdateBitmapsCounter].Height);
            //start the timer
            myTimer.Start();
        }

        public void StopUpdating()
        {
            //toggle the updating flag
            myIsUpdating = false;
            //stop the timer
            myTimer.Stop();
            //force a call to Paint
            myControl.Invalidate();
        }

        public void StartError()
        {
            //stop the updating if we need to
            if (myIsUpdating) { StopUpdating(); };
            //enable the error flag
            myIsError = true;
            //set up the timer
            myTimer.Interval = ERRORINTERVAL;
            myDestRect = new Rectangle(
                myControl.Width / 2 - myErrorBitmap.Width / 2,
                myControl.Height / 2 - myErrorBitmap.Height / 2,
                myErrorBitmap.Width,
                myErrorBitmap.Height);
            //start the timer
            myTimer.Start();
        }

        public void StopError()
        {
            //toggle the error flag
            myIsError = false;
            //stop the timer
            myTimer.Stop();
            //force a call to Paint
            myControl.Invalidate();
        }

        #region iDisposable Members
        ~NotificationAnimator()
        {
        }

        public void Dispose()
        {
            //free up all memory used
            myErrorBitmap.Dispose();
            for (int i=0; i< 13;i++)
            {
                myUpdateBitmaps[i].Dispose();
            }
            myBrush.Dispose();
            myIA.Dispose();
            //stop the timer
            myTimer.Stop();
            //detach our event handler
            myTimer.Tick -= new EventHandler(myTimer_Tick);
        }

        #endregion

    }
}

using System;
using System.Windows.Forms;
using System.Reflection;

using log4net;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// A RichTextBox control wired to automatically resize its height for the text its containing.
    /// </summary>
    public class SelfResizingRichTextBox : RichTextBox
    {
        #region Private Member Variables
        private static readonly ILog myLog = LogManager.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);
        private System.ComponentModel.Container components = null;
        private Timer myTimer = null;
        private bool mySingleEntry = false;
        private delegate void ResizeDelegate();
        #endregion
        
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SelfResizingRichTextBox"/> class.
        /// </summary>
        public SelfResizingRichTextBox()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion
        #endregion

        #region Event Handlers
		private void SelfResizingRichTextBox_Resize(object sender, System.EventArgs e)
		{
			ResizeBox();
		}
        #endregion

        #region Private Methods

        /// <summary>
        /// Grows the box 4 pixels per pass while the vertical scroll bar shows, queuing another
        /// pass until the bar disappears or a pass fails to grow it.
        /// </summary>
        private void ResizeBox()
        {
            int oldHeight = this.Height;
            try
            {
                lock (this)
                {
                    // If this control lies outside the visible area of its parent,
                    // then start a timer to check again later and return.
                    if (this.Parent != null && !(this.Top < this.Parent.ClientRectangle.Height && this.Bottom >= 0))
                    {
                        // One timer polls every 100 ms while the box is out of view; the next pass
                        // that finds the box visible drops it.
                        if (myTimer == null)
                        {
                            myTimer = new Timer();
                            myTimer.Interval = 100;
                            myTimer.Tick += new EventHandler(myTimer_Tick);
                            myTimer.Start();
                        }
                        return;
                    }

                    if (myTimer != null)
                    {
                        myTimer.Stop();
                        myTimer = null;
                    }

                    // Setting Height below raises Resize, which reenters this method at once; the
                    // flag makes that nested call return without growing again.
                    if (mySingleEntry)
                    {
                        mySingleEntry = false;
                        return;
                    }

                    mySingleEntry = true;
                }

                // Reading Handle creates the window handle if it does not exist yet.
                if (this.Handle != IntPtr.Zero)
                {
                    // If the ClientRectangle.Width is less than Width,
                    // then the scroll bar is visible.  In this case we want to expand the height.
                    if (this.ClientRectangle.Width < this.Width - 4)
                    {
                        // A box of 100 pixels reaches 112 after three passes.
                        this.Height += 4;
                        this.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Error ("ResizeBox failed.", ex);
            }
            finally
            {
                // Ensure that if there is still a scrolling issue, we call ResizeBox() again.  The reason for not calling ResizeBox() in the try...catch code
                // is because if we get an exception, we do not want to possibly enter an infinite loop of exceptions generation calls to ResizeBox().
                try
                {
                    // The next pass is queued rather than called, so it runs after the current
                    // message and the stack does not grow; it is queued only when this pass raised
                    // the height.
                    mySingleEntry = false;
                    if (this.Height > oldHeight && this.ClientRectangle.Width < this.Width - 4)
                    {
                        this.BeginInvoke (new ResizeDelegate (this.ResizeBox), null);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Adds an event handler to the Resize event of the text box and grows the text box
        /// if its scroll bar is visible.
        /// </summary>
        public void EnableAutoResize ()
        {
            try
            {
                // Each call adds another handler, so two calls run ResizeBox twice per Resize.
                this.Resize += new EventHandler (this.SelfResizingRichTextBox_Resize);

                // If the ClientRectangle.Width is less than Width,
                // then the scroll bar is visible.  In this case we want to expand the height.
                if (this.ClientRectangle.Width < this.Width - 4) //This is a little hack for the checks to work properly where it takes into account the text box border.
                {
                    // BeginInvoke throws without a handle; the empty catch then skips this first
                    // growth.
                    this.BeginInvoke (new ResizeDelegate (this.ResizeBox), null);
                }
            }
            catch (Exception) { }
        }
        #endregion

        private void myTimer_Tick(object sender, EventArgs e)
        {
            this.ResizeBox();
        }
	}
}

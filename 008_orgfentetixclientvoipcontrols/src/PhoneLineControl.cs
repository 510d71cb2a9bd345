/*
 * Shows one PhoneLine as a strip with a pick-up button, a hang-up button and a text display, drawn
 * over an embedded backing image. Whenever the control resizes, the children are scaled from their
 * designer positions. SetPhoneLineObject subscribes to the line's LineStateChanged, and each
 * notification is posted to the UI thread with BeginInvoke. LineStateChanged then maps the line's
 * state and names onto the children's text, enabled flags, colors and flashing. Because
 * BeginInvoke needs a window handle, the first sync waits for HandleCreated if the handle does not
 * exist yet.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using log4net;
using System.Reflection;

namespace org.fentetix.client.voip.controls
{
    public partial class PhoneLineControl : UserControl
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string myText;
        private Image myGlassImage;
        private Image myBackingImage;
        private PhoneLine myPhoneLineObject = null;
        private const string PHONELINE_CONSOLE_BACKING_IMAGE_SOURCE = "org.fentetix.client.voip.controls.images.phone-displayLine.png";

        private Rectangle myButton1Rect;
        private Rectangle myButton2Rect;
        private Rectangle myTextRect;

        /// <summary>
        /// Designer size captured in the constructor; together with the three rectangles below, it
        /// is the fixed base that every resize scales from, so rounding never accumulates across
        /// resizes.
        /// </summary>
        private Size myControlSize;

        private bool myDown = false;

        public PhoneLineControl()
        {
            InitializeComponent();

            SetStyle(ControlStyles.ResizeRedraw, true);

            // Captured right after InitializeComponent, so the designer layout is recorded before
            // any resize.
            myControlSize = Size;
            myButton1Rect = new Rectangle(glassControl1.Location, glassControl1.Size);
            myButton2Rect = new Rectangle(glassControl2.Location, glassControl2.Size);
            myTextRect = new Rectangle(glassTextControl1.Location, glassTextControl1.Size);

            try
            {
                // A missing or unreadable resource is logged, and the control then paints without
                // a backing image.
                myBackingImage = System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(PHONELINE_CONSOLE_BACKING_IMAGE_SOURCE));
            }
            catch (Exception e)
            {
                myLog.Error("Failed to load console backing image.", e);
            }

            this.Resize += new EventHandler(PhoneLineControl_Resize);
        }

        void PhoneLineControl_HandleCreated(object sender, EventArgs e)
        {
            InitializeStateFromLineObject();
        }

        void PhoneLineControl_Resize(object sender, EventArgs e)
        {
            // compute ratios
            double wratio = (double)Size.Width / myControlSize.Width;
            double hratio = (double)Size.Height / myControlSize.Height;

            // Width and height scale independently: a designer width of 200 resized to 300 gives
            // 1.5, so a button at left 10 with width 40 moves to 15 and grows to 60.
            glassControl1.Location = new Point((int)Math.Round(myButton1Rect.Left * wratio),
                (int)Math.Round(myButton1Rect.Top * hratio));
            glassControl1.Size = new Size((int)Math.Round(myButton1Rect.Width * wratio), 
                (int)Math.Round(myButton1Rect.Height * hratio));

            glassControl2.Location = new Point((int)Math.Round(myButton2Rect.Left * wratio),
                (int)Math.Round(myButton2Rect.Top * hratio));
            glassControl2.Size = new Size((int)Math.Round(myButton2Rect.Width * wratio),
                (int)Math.Round(myButton2Rect.Height * hratio));

            glassTextControl1.Location = new Point((int)Math.Round(myTextRect.Left * wratio),
                (int)Math.Round(myTextRect.Top * hratio));
            glassTextControl1.Size = new Size((int)Math.Round(myTextRect.Width * wratio),
                (int)Math.Round(myTextRect.Height * hratio));
        }

        /// <summary>
        /// Paints the backing image, then ControlText, then the overlay; the child controls paint
        /// over all of this.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle myRect;
            if (!myDown)
            {
                myRect = ClientRectangle;
            }
            else
            {
                myRect = new Rectangle(ClientRectangle.Left + 2, ClientRectangle.Top + 2, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
            }

            if (myBackingImage != null)
            {
                e.Graphics.DrawImage(myBackingImage, ClientRectangle);
            }



            TextRenderer.DrawText(e.Graphics, myText, this.Font, myRect, this.ForeColor);

            if (myGlassImage != null)
            {
                e.Graphics.DrawImage(myGlassImage, myRect);
            }
        }

        #region "Public Properties."

        public void SetPhoneLineObject(PhoneLine line)
        {
            myPhoneLineObject = line;
            // BeginInvoke needs a handle, so before one exists the initial sync is deferred to
            // HandleCreated.
            if (IsHandleCreated)
            {
                InitializeStateFromLineObject();
            }
            else
            {
                HandleCreated += PhoneLineControl_HandleCreated;
            }
            // Each call adds another handler to the given line.
            line.LineStateChanged += line_LineStateChanged;
        }

        public PhoneLine PhoneLineObject
        {
            get { return myPhoneLineObject; }
        }

        void line_LineStateChanged(PhoneLine line)
        {
            try
            {
                PhoneLine.LineStateChangedDelegate method = new PhoneLine.LineStateChangedDelegate(LineStateChanged);
                // PhoneLine raises its event on whatever thread updated it, so the UI work is
                // posted to this control's thread; BeginInvoke returns at once, and errors such as
                // a missing handle are logged.
                BeginInvoke(method, new object[] { line });
            }
            catch (Exception e)
            {
                myLog.Error("On line_LineStateChanged.", e);
            }
        }

        public void InitializeStateFromLineObject()
        {
            // Reuses the change path, so the current state is shown and marshalled in the same way
            // as a live change.
            line_LineStateChanged(myPhoneLineObject);
        }

        public void SetLineToFree()
        {
            try
            {
                // If no line has been set, the failure is caught and logged.
                myPhoneLineObject.SetFree();
            }
            catch (Exception e)
            {
                myLog.Error("Exception on line state.", e);
            }
        }

        private void LineStateChanged(PhoneLine line)
        {
            try
            {
                lock (this)
                {
                    // Prefers the looked-up full name over the raw remote name when one has
                    // arrived.
                    string displayName = line.RemoteName;
                    if (line.RemoteFullname != null)
                    {
                        displayName = line.RemoteFullname;
                    }
                    // Names starting with "cia" or "col" show as "My Conference" for this user's
                    // own conference line; otherwise they lose the three-letter prefix, so
                    // "col1234" shows "Connecting 1234".
                    if ((displayName != null) && (displayName.StartsWith("cia") || displayName.StartsWith("col")))
                    {
                        if (line.IsMyConferenceLine)
                        {
                            displayName = "My Conference";
                        }
                        else
                        {
                            displayName = displayName.Substring(3, displayName.Length - 3);
                            displayName = "Connecting " + displayName;
                        }
                    }


                    // Every branch sets the same nine properties, so the display never depends on
                    // the previous state; the pick-up button and text display are enabled only for
                    // ringing lines and for live lines that are not selected.
                    switch (line.LineState)
                    {
                        // Busy: only the hang-up button is enabled, and it flashes red.
                        case PhoneLineState.Busy:
                            TextDisplay.ControlText = displayName + ": Busy";
                            // HangUpButton is typed GlassControl, so this goes through its hiding
                            // Enabled property and repaints.
                            HangUpButton.Enabled = true;
                            HangUpButtonColor = GlassControl.BackingColors.Red;
                            HangUpButton.Flashing = true;
                            PickUpButton.ControlText = "";
                            PickUpButton.Enabled = false;
                            TextDisplay.Enabled = false;
                            PickUpButtonColor = GlassControl.BackingColors.Gray;
                            PickUpButton.Flashing = false;
                            break;
                        // Outgoing: the pick-up button flashes yellow but stays disabled.
                        case PhoneLineState.Calling:
                            TextDisplay.ControlText = displayName + ": Outgoing";
                            HangUpButton.Enabled = true;
                            HangUpButtonColor = GlassControl.BackingColors.Red;
                            HangUpButton.Flashing = false;
                            PickUpButton.ControlText = "";
                            PickUpButton.Enabled = false;
                            TextDisplay.Enabled = false;
                            PickUpButtonColor = GlassControl.BackingColors.Yellow;
                            PickUpButton.Flashing = true;
                            break;
                        case PhoneLineState.Free:
                            TextDisplay.ControlText = "";
                            HangUpButton.Enabled = false;
                            HangUpButtonColor = GlassControl.BackingColors.Gray;
                            HangUpButton.Flashing = false;
                            PickUpButton.ControlText = "";
                            PickUpButton.Enabled = false;
                            TextDisplay.Enabled = false;
                            PickUpButtonColor = GlassControl.BackingColors.Gray;
                            PickUpButton.Flashing = false;
                            break;
                        case PhoneLineState.Live:
                            // Live splits on selection: the selected line shows Active in green,
                            // and any other live line is on hold with an enabled orange Pick Up
                            // button.
                            if (line.Selected)
                            {

                                TextDisplay.ControlText = displayName + ": Live";
                                HangUpButton.Enabled = true;
                                HangUpButtonColor = GlassControl.BackingColors.Red;
                                HangUpButton.Flashing = false;
                                PickUpButton.ControlText = "Active";
                                PickUpButton.Enabled = false;
                                TextDisplay.Enabled = false;
                                PickUpButtonColor = GlassControl.BackingColors.Green;
                                PickUpButton.Flashing = false;

                            }
                            else
                            {
                                TextDisplay.ControlText = displayName + ": On Hold";
                                HangUpButton.Enabled = true;
                                HangUpButtonColor = GlassControl.BackingColors.Red;
                                HangUpButton.Flashing = false;
                                PickUpButton.ControlText = "Pick Up";
                                PickUpButton.Enabled = true;
                                TextDisplay.Enabled = true;
                                PickUpButtonColor = GlassControl.BackingColors.Orange;
                                PickUpButton.Flashing = false;
                            }
                            break;
                        // Incoming: the pick-up button is enabled and flashes orange, while the
                        // hang-up button stays steady red.
                        case PhoneLineState.Ringing:
                            TextDisplay.ControlText = displayName + ": Incoming";
                            HangUpButton.Enabled = true;
                            HangUpButtonColor = GlassControl.BackingColors.Red;
                            HangUpButton.Flashing = false;
                            PickUpButton.ControlText = "Pick Up";
                            PickUpButton.Enabled = true;
                            TextDisplay.Enabled = true;
                            PickUpButtonColor = GlassControl.BackingColors.Orange;
                            PickUpButton.Flashing = true;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("On LineStateChanged.", e);
            }
        }

        public string ControlText
        {
            get
            {
                return myText;
            }
            set
            {
                // The setter does not repaint; the text shows on the next paint.
                myText = value;
            }
        }

        public Image GlassImage
        {
            get
            {
                return myGlassImage;
            }
            set
            {
                myGlassImage = value;
            }
        }

        /// <summary>
        /// The designer's first glass control serves as the pick-up button.
        /// </summary>
        public GlassControl PickUpButton
        {
            get { return glassControl1; }
        }

        public GlassControl HangUpButton
        {
            get { return glassControl2; }
        }

        public GlassTextControl TextDisplay
        {
            get { return glassTextControl1; }
        }

        /// <summary>
        /// Goes through SelectedBacking, which repaints the button.
        /// </summary>
        public GlassControl.BackingColors PickUpButtonColor
        {
            get { return glassControl1.SelectedBacking; }
            set { glassControl1.SelectedBacking = value; }
        }

        public GlassControl.BackingColors HangUpButtonColor
        {
            get { return glassControl2.SelectedBacking; }
            set { glassControl2.SelectedBacking = value; }
        }

        #endregion
    }
}

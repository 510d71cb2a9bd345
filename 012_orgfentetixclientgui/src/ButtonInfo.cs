/*
 * Wraps one control-center button. It builds a GraphicalButton from a pane type, caption and
 * image, tracks whether the button is pushed, and passes alert requests to it. The label mode is
 * static and shared by every instance. Setting ButtonLabelType raises a static event, and each
 * instance subscribes to it in its constructor, so all buttons relabel at once. Each instance
 * unsubscribes when its button is disposed.
 */
using System;
using System.Drawing;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// A button of the control center: the pane type it opens, its caption and image, and the
    /// GraphicalButton that shows them, pushed while its pane is up, with its alert.
    /// </summary>
    public class ButtonInfo
    {
        #region Private Member Variables
        private static ButtonLabel myButtonLabelType = ButtonLabel.Both;
        /// <summary>
        /// Because the event is static, it keeps a reference to each instance's handler until that
        /// instance's button is disposed.
        /// </summary>
        private static event EventHandler ButtonLabelTypeChanged;

        private ButtonTypes myID;
        private string myCaption;
        private Image myImage;
        private GraphicalButton myButton;
        private bool myIsUp = true;
        #endregion

        #region Constructors
        /// <param name="id">The pane type the button stands for.</param>
        /// <param name="caption">The button's text.</param>
        /// <param name="image">The button's image, or null.</param>
        public ButtonInfo(ButtonTypes id, string caption, Image image)
        {
            myID = id;
            myCaption = caption;
            myImage = image;
            myButton = new GraphicalButton();
            myButton.Name = "btn" + id;
            myButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            myButton.ShowFocusRect = false;
            myButton.AutoClearError = false;
            // The label is applied once here with the current mode; later changes arrive through
            // the event.
            ApplyLabel();
            ButtonLabelTypeChanged += new EventHandler(ButtonInfo_ButtonLabelTypeChanged);
            myButton.Disposed += new EventHandler(myButton_Disposed);
        }
        #endregion

        #region Properties
        /// <summary>What the buttons show: text, image or both (the setting gui/buttonLabel).</summary>
        public static ButtonLabel ButtonLabelType
        {
            get { return myButtonLabelType; }
            set
            {
                myButtonLabelType = value;
                // The handler is copied to a local so the null check and the call use the same
                // subscriber list. The sender is null because the event is static.
                EventHandler handler = ButtonLabelTypeChanged;
                if (handler != null)
                {
                    handler(null, EventArgs.Empty);
                }
            }
        }

        public ButtonTypes ID
        {
            get { return myID; }
        }

        public string Caption
        {
            get { return myCaption; }
        }

        public GraphicalButton Button
        {
            get { return myButton; }
        }

        /// <summary>False while the button is pushed.</summary>
        public bool IsUp
        {
            get { return myIsUp; }
        }
        #endregion

        #region Public Methods
        public void ButtonDown()
        {
            myIsUp = false;
            myButton.Pushed = true;
        }

        public void ButtonUp()
        {
            myIsUp = true;
            myButton.Pushed = false;
        }

        /// <summary>Minor alerts are orange, major ones the button's alert colour; None turns the alert off.</summary>
        public void TurnOnAlert(ButtonAlertLevel level, bool flashing)
        {
            switch (level)
            {
                case ButtonAlertLevel.None:
                    TurnOffAlert();
                    break;
                case ButtonAlertLevel.Minor:
                    myButton.TurnOnAlert(Color.Orange, flashing);
                    break;
                default:
                    myButton.TurnOnAlert(myButton.AlertColor, flashing);
                    break;
            }
        }

        public void TurnOnAlert(Color color, bool flashing)
        {
            myButton.TurnOnAlert(color, flashing);
        }

        public void TurnOffAlert()
        {
            myButton.TurnOffAlert();
        }
        #endregion

        #region Private Methods
        private void ApplyLabel()
        {
            // A button without an image always shows its caption, even in Image mode. For example,
            // with Image mode and a null image, text is true and image is false, so only the
            // caption shows.
            bool text = myButtonLabelType == ButtonLabel.Text || myButtonLabelType == ButtonLabel.Both || myImage == null;
            bool image = myButtonLabelType == ButtonLabel.Image || myButtonLabelType == ButtonLabel.Both;
            myButton.Text = text ? myCaption : string.Empty;
            myButton.Image = image ? myImage : null;
        }

        private void ButtonInfo_ButtonLabelTypeChanged(object sender, EventArgs e)
        {
            // The setter may run on any thread, so the label is set on the button's thread. Before
            // the handle exists, BeginInvoke cannot be used, so the label is set directly instead.
            if (myButton.IsHandleCreated && myButton.InvokeRequired)
            {
                myButton.BeginInvoke(new EventHandler(ButtonInfo_ButtonLabelTypeChanged), new object[] { sender, e });
                return;
            }
            ApplyLabel();
        }

        private void myButton_Disposed(object sender, EventArgs e)
        {
            // A new delegate for the same method and instance compares equal, so this removes the
            // handler added in the constructor.
            ButtonLabelTypeChanged -= new EventHandler(ButtonInfo_ButtonLabelTypeChanged);
        }
        #endregion
    }
}

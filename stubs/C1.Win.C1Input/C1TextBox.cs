// Stand-in for ComponentOne's C1.Win.C1Input.C1TextBox: a TextBox with an edit mask (the
// MaskedTextBox mask syntax), a typed Value that is DBNull when empty, and the checks the real
// control makes when it loses focus: the mask, the value's type and the allowed intervals
// (Parsed, then ValidationError with the action the handler picks).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1TextBox : TextBox, ISupportInitialize
    {
        private Type myValueType = typeof(string);
        private string myGoodText = "";

        public event ParseEventHandler Parsed;
        public event ValidationErrorEventHandler ValidationError;

        public C1TextBox()
            : this(typeof(string))
        {
        }

        protected C1TextBox(Type valueType)
        {
            myValueType = valueType;
            MaskInfo = new MaskInfo();
            ErrorInfo = new ErrorInfo();
            PostValidation = new PostValidation();
        }

        public MaskInfo MaskInfo { get; private set; }
        public ErrorInfo ErrorInfo { get; private set; }
        public PostValidation PostValidation { get; private set; }
        public bool TextDetached { get; set; }

        public string EditMask { get { return MaskInfo.EditMask; } set { MaskInfo.EditMask = value; } }

        // The typed value shown, or DBNull.Value when the box is empty; a text set is laid out on the mask when it fits.
        public object Value
        {
            get
            {
                if (MaskInfo.GetContent(Text, true, true, ' ').Trim().Length == 0)
                    return DBNull.Value;
                return ParseValue(MaskInfo.Format(Text) ?? Text) ?? DBNull.Value;
            }
            set
            {
                if (value == null || value == DBNull.Value)
                {
                    Text = "";
                }
                else if (value is string)
                {
                    Text = MaskInfo.Format((string)value) ?? (string)value;
                }
                else
                {
                    myValueType = value.GetType();
                    Text = FormatValue(value);
                }
                myGoodText = Text;
            }
        }

        protected virtual CultureInfo ValueCulture
        {
            get { return CultureInfo.CurrentCulture; }
        }

        /// <summary>The format dates are written and read in (e.g. "yyyy" for a year); empty for the culture's short date.</summary>
        public string CustomFormat { get; set; }

        // Dates are written with two-digit days and months, as the date masks want them.
        private string DateFormat
        {
            get
            {
                if (!string.IsNullOrEmpty(CustomFormat))
                    return CustomFormat;
                string pattern = ValueCulture.DateTimeFormat.ShortDatePattern;
                if (!pattern.Contains("MM"))
                    pattern = pattern.Replace("M", "MM");
                if (!pattern.Contains("dd"))
                    pattern = pattern.Replace("d", "dd");
                return pattern;
            }
        }

        private string FormatValue(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString(DateFormat, ValueCulture);
            return Convert.ToString(value, ValueCulture);
        }

        private object ParseValue(string text)
        {
            if (myValueType != typeof(DateTime))
                return text;
            DateTime date;
            if (DateTime.TryParseExact(text, DateFormat, ValueCulture, DateTimeStyles.None, out date)
                || DateTime.TryParse(text, ValueCulture, DateTimeStyles.None, out date))
                return date;
            return null;
        }

        // Refuses the characters the mask has no place for.
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (MaskInfo.HasMask && !char.IsControl(e.KeyChar))
            {
                string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString());
                if (!MaskInfo.NewProvider().VerifyString(text))
                    e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (MaskInfo.AutoTabWhenFilled && Focused && MaskInfo.IsFilled(Text) && Parent != null)
                Parent.SelectNextControl(this, true, true, true, true);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (e.Cancel)
                return;
            if (MaskInfo.GetContent(Text, true, true, ' ').Trim().Length == 0)
            {
                Text = "";
                myGoodText = "";
                OnParsed(new ParseEventArgs(true, ""));
                return;
            }
            string text = MaskInfo.Format(Text);
            object value = text != null ? ParseValue(text) : null;
            bool succeeded = value != null && PostValidation.Allows(value);
            OnParsed(new ParseEventArgs(succeeded, text ?? Text));
            if (succeeded)
            {
                Text = FormatValue(value);
                myGoodText = Text;
                return;
            }
            ValidationErrorEventArgs args = new ValidationErrorEventArgs(ErrorInfo);
            if (ValidationError != null)
                ValidationError(this, args);
            if (ErrorInfo.ShowErrorMessage)
                MessageBox.Show(this, "The value is not valid: " + Text, Name);
            if (ErrorInfo.ErrorAction == ErrorActionEnum.ResetValue)
                Text = myGoodText;
        }

        protected virtual void OnParsed(ParseEventArgs e)
        {
            if (Parsed != null)
                Parsed(this, e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

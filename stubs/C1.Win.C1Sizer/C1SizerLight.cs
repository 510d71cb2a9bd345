// Stand-in for ComponentOne's C1.Win.C1Sizer.C1SizerLight: while enabled, it scales the controls
// and fonts of the forms given to SetAutoResize in proportion when the form is resized.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
    public class C1SizerLight : Component, ISupportInitialize
    {
        // The client size each form had when last seen.
        private readonly Dictionary<Form, Size> mySizes = new Dictionary<Form, Size>();

        public C1SizerLight(IContainer container)
        {
            Enabled = true;
            container.Add(this);
        }

        public bool Enabled { get; set; }

        public void SetAutoResize(Form form, bool autoResize)
        {
            form.Load -= Form_Load;
            form.Resize -= Form_Resize;
            mySizes.Remove(form);
            if (!autoResize)
                return;
            form.Load += Form_Load;
        }

        // The form's own scaling to its font, which scales its controls itself, comes before its Load.
        private void Form_Load(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            mySizes[form] = form.ClientSize;
            form.Resize += Form_Resize;
        }

        private void Form_Resize(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            Size old = mySizes[form];
            Size now = form.ClientSize;
            mySizes[form] = now;
            // Minimizing, and the designer's own sizing before the form is shown, scale nothing.
            if (!Enabled || !form.IsHandleCreated || old.Width == 0 || old.Height == 0
                || now.Width == 0 || now.Height == 0)
                return;
            SizeF factor = new SizeF((float)now.Width / old.Width, (float)now.Height / old.Height);
            float fontFactor = Math.Min(factor.Width, factor.Height);
            form.SuspendLayout();
            foreach (Control child in form.Controls)
            {
                ScaleFonts(child, fontFactor);
                child.Scale(factor);
            }
            form.ResumeLayout(true);
        }

        // Scales the fonts a control sets itself; the others follow their parent's.
        private static void ScaleFonts(Control control, float factor)
        {
            if (control.Parent == null || !control.Font.Equals(control.Parent.Font))
                control.Font = new Font(control.Font.FontFamily, control.Font.Size * factor, control.Font.Style);
            foreach (Control child in control.Controls)
                ScaleFonts(child, factor);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

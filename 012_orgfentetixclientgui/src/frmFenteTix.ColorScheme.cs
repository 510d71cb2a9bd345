using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using log4net;
using org.fentetix.client.common;
using org.fentetix.cmcf;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Colour schemes: the scheme named by the user's setting gui/colorScheme ("Day" or "Night") is
    /// read from &lt;colorThemes&gt;\&lt;name&gt;.xml and applied, group by group, to forms and controls.
    /// Changing the setting (night mode) re-colours every form given to InitForm.
    /// </summary>
    public partial class frmFenteTix
    {
        #region Private Member Variables
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly object mySchemeLock = new object();
        private static readonly List<Form> myThemedForms = new List<Form>();
        private static ColorScheme myColorScheme;
        private static string myColorSchemeName;
        // The back and fore colours the scheme last gave each control: a control showing others has them from the code.
        private static readonly ConditionalWeakTable<Control, Color[]> myPaintedColors = new ConditionalWeakTable<Control, Color[]>();

        /// <summary>The control types of each group; a control belongs to the group of its nearest listed base type, else to Main_Area.</summary>
        private static readonly ControlsGroup[] myControlsGroups = new ControlsGroup[]
        {
            new ControlsGroup(ControlsGroupType.Push_Button.ToString(), new string[] { typeof(Button).FullName }),
            new ControlsGroup(ControlsGroupType.Scroll_Bar.ToString(), new string[] { typeof(ScrollBar).FullName, typeof(TrackBar).FullName }),
            new ControlsGroup(ControlsGroupType.Text_Area.ToString(), new string[] {
                typeof(TextBoxBase).FullName, typeof(ComboBox).FullName, typeof(ListBox).FullName, typeof(ListView).FullName,
                typeof(TreeView).FullName, typeof(DataGridView).FullName, typeof(UpDownBase).FullName, typeof(DateTimePicker).FullName }),
            new ControlsGroup(ControlsGroupType.Menu.ToString(), new string[] { typeof(ToolStrip).FullName }),
            new ControlsGroup(ControlsGroupType.Status_Bar.ToString(), new string[] { typeof(StatusStrip).FullName, typeof(StatusBar).FullName })
        };
        #endregion

        #region Constructors
        static frmFenteTix()
        {
            Config.SettingChanged += new Config.SettingChangeEventHandler(Config_SettingChanged);
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Applies the current colour scheme and font to a form and all its controls, and keeps
        /// doing so when the scheme changes, until the form is closed.
        /// </summary>
        public static void InitForm(Form form)
        {
            if (form == null)
            {
                return;
            }
            lock (myThemedForms)
            {
                if (!myThemedForms.Contains(form))
                {
                    myThemedForms.Add(form);
                    form.FormClosed += new FormClosedEventHandler(ThemedForm_FormClosed);
                }
            }
            InitControl(form);
        }

        /// <summary>Applies the current colour scheme and font to a control and all controls within it.</summary>
        public static void InitControl(Control control)
        {
            ColorScheme scheme = GetCurrentColorScheme();
            if (control == null || scheme == null)
            {
                return;
            }
            ApplyToTree(control, scheme, GetFontName());
        }

        /// <summary>
        /// Applies the current colour scheme and font to this one control. With resetHighlight, a
        /// highlight the code gave the control (the TabBackColor of a docking tab page) is reset too.
        /// </summary>
        public static void InitSingleControl(Control control, bool resetHighlight)
        {
            ColorScheme scheme = GetCurrentColorScheme();
            if (control == null || scheme == null)
            {
                return;
            }
            ApplyColors(control, scheme);
            ApplyFont(control, GetFontName());
            if (resetHighlight)
            {
                PropertyInfo tabBackColor = control.GetType().GetProperty("TabBackColor", typeof(Color));
                if (tabBackColor != null && tabBackColor.CanWrite)
                {
                    // Empty: the tab takes the page's colour, in this scheme and the next.
                    tabBackColor.SetValue(control, Color.Empty, null);
                }
            }
        }

        /// <summary>Reads a colour scheme from &lt;colorThemes&gt;\&lt;name&gt;.xml; null (logged) if it can't.</summary>
        public static ColorScheme LoadColorScheme(string name)
        {
            string file = Path.Combine(ClientConfig.ColorThemesFilesLocation, name + ".xml");
            try
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    return (ColorScheme)new XmlSerializer(typeof(ColorScheme)).Deserialize(stream);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error reading colour scheme " + file, ex);
                return null;
            }
        }
        #endregion

        #region Private Static Methods
        private static ColorScheme GetCurrentColorScheme()
        {
            string name = ClientConfig.ColorScheme;
            lock (mySchemeLock)
            {
                if (myColorScheme == null || name != myColorSchemeName)
                {
                    myColorScheme = LoadColorScheme(name);
                    myColorSchemeName = name;
                }
                return myColorScheme;
            }
        }

        /// <summary>The font family of the user's setting gui/fontName; empty keeps the designers' fonts.</summary>
        private static string GetFontName()
        {
            return Config.GetStringValue("gui", "fontName", SettingType.User, string.Empty);
        }

        private static void ApplyToTree(Control control, ColorScheme scheme, string fontName)
        {
            ApplyColors(control, scheme);
            ApplyFont(control, fontName);
            // A control added later (a query's response, a room docked, a page shown again) takes the scheme too.
            control.ControlAdded -= Control_ControlAdded;
            control.ControlAdded += Control_ControlAdded;
            foreach (Control child in control.Controls)
            {
                ApplyToTree(child, scheme, fontName);
            }
        }

        private static void Control_ControlAdded(object sender, ControlEventArgs e)
        {
            ColorScheme scheme = GetCurrentColorScheme();
            if (scheme != null)
            {
                KeepOwnColors(e.Control);
                ApplyToTree(e.Control, scheme, GetFontName());
            }
        }

        /// <summary>
        /// A control made by the code after its window was coloured keeps the colours the code gave
        /// it (a response's red header): the colours it has are taken as the scheme's last ones,
        /// unless they are the defaults of a control no one coloured.
        /// </summary>
        private static void KeepOwnColors(Control control)
        {
            Color[] painted;
            if (!myPaintedColors.TryGetValue(control, out painted))
            {
                Color back = control.BackColor, fore = control.ForeColor;
                bool defaultBack = IsDefault(back, control.Parent.BackColor, SystemColors.Control, SystemColors.Window);
                bool defaultFore = IsDefault(fore, control.Parent.ForeColor, SystemColors.ControlText, SystemColors.WindowText);
                if (!defaultBack || !defaultFore)
                {
                    myPaintedColors.Add(control, new Color[] { defaultBack ? back : Color.Empty, defaultFore ? fore : Color.Empty });
                }
            }
            foreach (Control child in control.Controls)
            {
                KeepOwnColors(child);
            }
        }

        private static bool IsDefault(Color color, params Color[] defaults)
        {
            foreach (Color other in defaults)
            {
                if (color.ToArgb() == other.ToArgb())
                {
                    return true;
                }
            }
            return false;
        }

        private static void ApplyFont(Control control, string fontName)
        {
            if (fontName.Length > 0 && control.Font.Name != fontName)
            {
                control.Font = new Font(fontName, control.Font.Size, control.Font.Style, control.Font.Unit);
            }
        }

        private static void ApplyColors(Control control, ColorScheme scheme)
        {
            ControlsGroupType group = GetGroup(control);
            ControlsGroupColors colors = GetColors(scheme, group);
            if (colors == null)
            {
                return;
            }
            // A control enabled or disabled later takes that state's colours.
            control.EnabledChanged -= Control_EnabledChanged;
            control.EnabledChanged += Control_EnabledChanged;
            Color back = Color.FromArgb(control.Enabled ? colors.EnabledBackColor : colors.DisabledBackColor);
            Color fore = Color.FromArgb(control.Enabled ? colors.EnabledForeColor : colors.DisabledForeColor);
            // A colour the code gave the control since (a hit card's red) is kept, in every scheme;
            // the system's window and control colours are no such colour.
            Color[] painted;
            bool known = myPaintedColors.TryGetValue(control, out painted);
            myPaintedColors.Remove(control);
            myPaintedColors.Add(control, new Color[] { back, fore });
            // A transparent control keeps showing what is behind it; the text on a back colour of the
            // code's is the code's too (a response's header), as the two go together.
            bool ownBack = known && control.BackColor != Color.Transparent && !IsDefault(control.BackColor, painted[0], SystemColors.Control, SystemColors.Window);
            if (control.BackColor != Color.Transparent && !ownBack)
            {
                control.BackColor = back;
            }
            if (!ownBack && (!known || IsDefault(control.ForeColor, painted[1], SystemColors.ControlText, SystemColors.WindowText)))
            {
                control.ForeColor = fore;
            }

            DataGridView grid = control as DataGridView;
            if (grid != null)
            {
                grid.BackgroundColor = back;
                grid.DefaultCellStyle.BackColor = back;
                grid.DefaultCellStyle.ForeColor = fore;
                grid.DefaultCellStyle.SelectionBackColor = Color.FromArgb(colors.EnabledExtraBackColor);
                grid.DefaultCellStyle.SelectionForeColor = Color.FromArgb(colors.EnabledExtraForeColor);
                grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(colors.EnabledAlternateBackColor);
                grid.AlternatingRowsDefaultCellStyle.ForeColor = Color.FromArgb(colors.EnabledAlternateForeColor);
                ControlsGroupColors header = GetColors(scheme, ControlsGroupType.Text_Area_Header);
                if (header != null)
                {
                    grid.EnableHeadersVisualStyles = false;
                    grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(header.EnabledBackColor);
                    grid.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(header.EnabledForeColor);
                }
            }

            ToolStrip strip = control as ToolStrip;
            if (strip != null)
            {
                // ToolStrip's own BackColor and ForeColor (Mono's hide Control's).
                strip.BackColor = back;
                strip.ForeColor = fore;
                foreach (ToolStripItem item in strip.Items)
                {
                    item.BackColor = back;
                    item.ForeColor = fore;
                }
            }
        }

        private static void Control_EnabledChanged(object sender, EventArgs e)
        {
            ColorScheme scheme = GetCurrentColorScheme();
            if (scheme != null)
            {
                ApplyColors((Control)sender, scheme);
            }
        }

        private static ControlsGroupType GetGroup(Control control)
        {
            for (Type type = control.GetType(); type != null; type = type.BaseType)
            {
                foreach (ControlsGroup group in myControlsGroups)
                {
                    if (Array.IndexOf(group.ControlTypes, type.FullName) >= 0)
                    {
                        return (ControlsGroupType)Enum.Parse(typeof(ControlsGroupType), group.GroupName);
                    }
                }
            }
            return ControlsGroupType.Main_Area;
        }

        private static ControlsGroupColors GetColors(ColorScheme scheme, ControlsGroupType group)
        {
            if (scheme.Scheme != null)
            {
                foreach (ControlsGroupColors colors in scheme.Scheme)
                {
                    if (colors.GroupName == group.ToString())
                    {
                        return colors;
                    }
                }
            }
            return null;
        }

        /// <summary>Night mode and back: the setting gui/colorScheme changed, so every themed form is re-coloured.</summary>
        private static void Config_SettingChanged(object sender, SettingChangeEventArgs e)
        {
            if (!Config.CheckEvent(e, "gui", "colorScheme"))
            {
                return;
            }
            try
            {
                ColorScheme scheme = LoadColorScheme(e.settingValue);
                lock (mySchemeLock)
                {
                    myColorScheme = scheme;
                    myColorSchemeName = e.settingValue;
                }
                if (scheme == null)
                {
                    return;
                }
                // Every open window of the program, those coloured with InitControl only too (a floating room).
                List<Form> forms;
                lock (myThemedForms)
                {
                    forms = new List<Form>(myThemedForms);
                }
                foreach (Form open in Application.OpenForms)
                {
                    if (!forms.Contains(open))
                    {
                        forms.Add(open);
                    }
                }
                string fontName = GetFontName();
                foreach (Form form in forms)
                {
                    Form target = form;
                    if (target.IsDisposed)
                    {
                        continue;
                    }
                    if (target.IsHandleCreated && target.InvokeRequired)
                    {
                        target.BeginInvoke((MethodInvoker)delegate { ApplyToTree(target, scheme, fontName); });
                    }
                    else
                    {
                        ApplyToTree(target, scheme, fontName);
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error switching the colour scheme to " + e.settingValue, ex);
            }
        }

        private static void ThemedForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form form = (Form)sender;
            form.FormClosed -= new FormClosedEventHandler(ThemedForm_FormClosed);
            lock (myThemedForms)
            {
                myThemedForms.Remove(form);
            }
        }
        #endregion
    }
}

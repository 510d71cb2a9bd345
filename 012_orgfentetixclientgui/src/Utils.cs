using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using log4net;
using org.fentetix.cmcf;
using Agency = org.fentetix.client.ws.SearchAPI.Agency;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Helpers of the screens: anchoring, window animation, the program's folders and text
    /// clean-up. (The helpers for the ComponentOne controls live beside the C1 stand-ins' users.)
    /// </summary>
    public static partial class Utils
    {
        #region Private Member Variables
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        [DllImport("user32.dll", EntryPoint = "AnimateWindow")]
        private static extern bool NativeAnimateWindow(IntPtr hWnd, int time, AnimateWindowFlags flags);
        #endregion

        #region Anchoring
        /// <summary>Makes the panel follow the size of its container on every side.</summary>
        public static void AnchorPanel(Panel panel)
        {
            panel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>Makes the list box follow the size of its container on every side.</summary>
        public static void AnchorListBox(ListBox listBox)
        {
            listBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>Keeps the list box at the right of its container, growing with its height.</summary>
        public static void AnchorListBoxTopBottomRight(ListBox listBox)
        {
            listBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        }
        #endregion

        #region Windows
        /// <summary>
        /// Shows or hides the form with the animation of the flags (Windows' AnimateWindow). Where
        /// there is no such call, the form just appears, or with AW_HIDE is hidden.
        /// </summary>
        public static void AnimateWindow(Form form, int milliseconds, AnimateWindowFlags flags)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    NativeAnimateWindow(form.Handle, milliseconds, flags);
                }
                else if ((flags & AnimateWindowFlags.AW_HIDE) != 0)
                {
                    form.Hide();
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error animating window " + form.Text, ex);
            }
        }
        #endregion

        #region Folders
        /// <summary>The program's folder for temporary files (&lt;app&gt;\temp), made if missing.</summary>
        public static string GetTempDir()
        {
            string dir = Config.TempFilesLocation;
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }

        /// <summary>
        /// The folder query responses are saved in: the user's setting query/responseSaveDirectory,
        /// made if missing; empty when responses are not to be saved.
        /// </summary>
        public static string GetQueryResponseSaveDir()
        {
            string dir = Config.GetStringValue("query", "responseSaveDirectory", SettingType.User, string.Empty);
            try
            {
                if (dir.Length > 0 && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Can't make the query response folder " + dir, ex);
                return string.Empty;
            }
            return dir;
        }
        #endregion

        #region Text
        /// <summary>The short name of the agency with this id among the agencies (the session's list of all agencies); the id if it is not there.</summary>
        public static string GetAgencyShortName(string agencyId, Agency[] agencies)
        {
            if (agencies != null)
            {
                foreach (Agency agency in agencies)
                {
                    if (agency != null && agency.agencyId == agencyId)
                    {
                        return agency.agencyShortName;
                    }
                }
            }
            return agencyId;
        }

        /// <summary>Replaces typographic ("smart") quotation marks with plain ' and ".</summary>
        public static string NormalizeQuotationChars(string text)
        {
            if (text == null)
            {
                return null;
            }
            StringBuilder normal = new StringBuilder(text);
            normal.Replace('\u2018', '\'').Replace('\u2019', '\'').Replace('\u201A', '\'').Replace('\u201B', '\'');
            normal.Replace('\u201C', '"').Replace('\u201D', '"').Replace('\u201E', '"').Replace('\u201F', '"');
            normal.Replace('\u2032', '\'').Replace('\u2033', '"');
            return normal.ToString();
        }
        #endregion
    }
}

using System;
using System.Reflection;
using System.Web.Services;
using System.Web.Services.Protocols;
using log4net;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.PreferenceAPI;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Represents a workitem to create, and upload a new Color Theme
    /// </summary>
    class WIUploadColorTheme : NetworkWorkItem
    {
        private static readonly ILog myLog =
            LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private CMMController myCmm;

        /// <summary>
        /// The name of the to-be theme
        /// </summary>
        private string myThemeName;

        /// <summary>
        /// The type of the theme
        /// </summary>
        private string myType;

        /// <summary>
        /// The generated theme xml
        /// </summary>
        private string myXml;

        /// <summary>
        /// Constructor
        /// </summary>
        public WIUploadColorTheme(string themeName, string themeType, string xml, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myThemeName = themeName;
            myType = themeType;
            myXml = xml;
        }

        /// <summary>
        /// Runs the upload. The result is a ThemeProfile describing the created theme, or null once
        /// a SOAP fault has been passed to RetryWorkItem.
        /// </summary>
        protected override object ExecNetworkWorkItem()
        {
            return UploadTheme();
        }

        /// <summary>
        /// Uploads a color theme to the server
        /// </summary>
        /// <returns>Returns a factory object that contains information about the
        /// created theme upon successful creation</returns>
        private object UploadTheme()
        {
            try
            {
                // A fresh proxy per attempt keeps each retry independent of any earlier failed
                // call.
                PreferenceAPIService service = new PreferenceAPIService();
                Util.FixUpWebSvc(service); // Web service fixup
                // Name, type and XML are sent exactly as given to the constructor, and none is
                // checked here for null or empty.
                ThemeProfile theme = service.uploadTheme(myThemeName, myType, myXml, myCmm.SecurityToken);
                return theme;
            }
            catch (SoapException se)
            {
                String errorCode = "";
                if (!se.Code.IsEmpty)
                {
                    errorCode = se.Code.Name;
                }

                myLog.Error(se.Message, se);
                // The exception is keyed by theme name, unlike the download item, which uses the
                // theme id.
                ColorThemeException ex = new ColorThemeException(myThemeName, se.Detail != null ? se.Detail.InnerText : se.Message);
                RetryWorkItem(ex, se.Detail != null ? se.Detail.InnerText : se.Message);
                // Non-SOAP exceptions are not caught here and propagate to the caller.
                return null;
            }
        }
    }
}

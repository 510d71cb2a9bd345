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
    /// Represents a workitem to download a Color Theme
    /// </summary>
    class WIDownloadColorTheme : NetworkWorkItem
    {
        private static readonly ILog myLog =
            LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private CMMController myCmm;

        /// <summary>
        /// The id of the theme to download
        /// </summary>
        private string myThemeId;

        /// <summary>
        /// Constructor
        /// </summary>
        public WIDownloadColorTheme(string themeId, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
        {
            myCmm = cmm;
            myThemeId = themeId;
        }

        /// <summary>
        /// Runs the download. The result is a ThemeProfile on success, or null once a SOAP fault
        /// has been passed to RetryWorkItem.
        /// </summary>
        protected override object ExecNetworkWorkItem()
        {
            return DownloadTheme();
        }

        /// <summary>
        /// Downloads a color theme 
        /// </summary>
        /// <returns>A factory object that holds information about a theme(if found)</returns>
        private object DownloadTheme()
        {
            try
            {
                // A new proxy is built on every attempt, so a retry never reuses the proxy from a
                // failed call.
                PreferenceAPIService service = new PreferenceAPIService();
                Util.FixUpWebSvc(service); // Web service fixup
                ThemeProfile theme = service.getTheme(myThemeId, myCmm.SecurityToken);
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
                // The fault's detail text is preferred when present, with the general SOAP message
                // as the fallback.
                ColorThemeException ex = new ColorThemeException(myThemeId, se.Detail != null ? se.Detail.InnerText : se.Message);
                RetryWorkItem(ex, se.Detail != null ? se.Detail.InnerText : se.Message);
                // Only SoapException is caught, so any other exception propagates out of this
                // method.
                return null;
            }
        }
    }
}

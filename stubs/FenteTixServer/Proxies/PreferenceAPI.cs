// Part of the stand-in for the FenteTix server: the PreferenceAPI web service (colour themes),
// run in-process; each user's themes are kept in memory beside the store.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.PreferenceAPI
{
    /// <summary>Uploads and downloads a user's colour themes. Url is ignored.</summary>
    [WebServiceBinding(Name = "PreferenceAPIServiceSoapBinding")]
    public class PreferenceAPIService : SoapHttpClientProtocol
    {
        /// <summary>Themes of every user; read and written inside lock (ServerStore.SyncRoot).</summary>
        private static readonly List<ThemeProfile> myThemes = new List<ThemeProfile>();

        /// <summary>Creates the proxy.</summary>
        public PreferenceAPIService()
        {
        }

        /// <summary>
        /// Stores the user's theme (a theme of the same name and type is replaced, keeping its id) and
        /// returns it. Fault "InvalidThemeException" for a missing name, a type other than Day or
        /// Night, or a theme that is not XML.
        /// </summary>
        public ThemeProfile uploadTheme(string themeName, string themeType, string xml, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            if (string.IsNullOrEmpty(themeName) || string.IsNullOrEmpty(themeName.Trim()))
                throw Faults.Fault("InvalidThemeException", "The theme has no name.");
            if (themeType != "Day" && themeType != "Night")
                throw Faults.Fault("InvalidThemeException", "A theme is for Day or Night, not '" + themeType + "'.");
            try
            {
                new XmlDocument().LoadXml(xml ?? string.Empty);
            }
            catch (XmlException ex)
            {
                throw Faults.Fault("InvalidThemeException", "The theme is not XML: " + ex.Message);
            }
            lock (ServerStore.SyncRoot)
            {
                ThemeProfile theme = myThemes.Find(t => t.ownerId == user.UserId && t.themeName == themeName && t.themeType == themeType);
                if (theme == null)
                {
                    theme = new ThemeProfile { themeId = Guid.NewGuid().ToString(), themeName = themeName, themeType = themeType, ownerId = user.UserId };
                    myThemes.Add(theme);
                }
                theme.xml = xml;
                theme.lastModified = DateTime.Now;
                return theme.Copy();
            }
        }

        /// <summary>The user's theme of this id; fault "ThemeNotFoundException" if the user has none.</summary>
        public ThemeProfile getTheme(string themeId, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                ThemeProfile theme = myThemes.Find(t => t.themeId == themeId && t.ownerId == user.UserId);
                if (theme == null)
                    throw Faults.Fault("ThemeNotFoundException", "No theme '" + themeId + "' of user " + user.UserId + ".");
                return theme.Copy();
            }
        }
    }

    /// <summary>A colour theme of a user.</summary>
    public class ThemeProfile
    {
        /// <summary>Id the server gave the theme.</summary>
        public string themeId;
        /// <summary>Name of the theme.</summary>
        public string themeName;
        /// <summary>"Day" or "Night".</summary>
        public string themeType;
        /// <summary>The theme: a serialized ColorScheme.</summary>
        public string xml;
        /// <summary>User id of the owner.</summary>
        public string ownerId;
        /// <summary>When the theme was last uploaded.</summary>
        public DateTime lastModified;

        internal ThemeProfile Copy()
        {
            return (ThemeProfile)MemberwiseClone();
        }
    }
}

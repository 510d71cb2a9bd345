using System;
using System.Collections;
using System.Reflection;
using System.Web.Services.Protocols;
using log4net;

using org.fentetix.client.common;
using org.fentetix.client.ws.LoginAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using SearchAPI = org.fentetix.client.ws.SearchAPI;

namespace org.fentetix.client.main
{
    /// <summary>
    /// Signs a user in: the CMM's token and user name, the user's settings folder, and the
    /// session keys the parts read (agency, unit, location, roles, unique id).
    /// </summary>
    public static class LoginManager
    {
        #region logging
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Messages
        /// <summary>Shown when the user name or the password is empty.</summary>
        public const string MSG_EMPTY_FIELD = "Enter your user name and password.";
        /// <summary>Put before the server's reason when it refuses the user.</summary>
        public const string MSG_REFUSED = "Sign-in refused: ";
        /// <summary>Put before the reason when the server can't be asked.</summary>
        public const string MSG_FAILED = "Sign-in failed: ";
        #endregion

        #region Sign-in
        /// <summary>
        /// Signs the user in to the FenteTix server and loads the user's session.
        /// </summary>
        /// <param name="userName">The user's id.</param>
        /// <param name="password">The user's password.</param>
        /// <returns>null when the user is signed in; else the message to show.</returns>
        public static string SignIn(string userName, string password)
        {
            userName = userName == null ? string.Empty : userName.Trim();
            if (userName.Length == 0 || string.IsNullOrEmpty(password))
            {
                return MSG_EMPTY_FIELD;
            }

            CMMController cmm = CMCFManager.GetInstance().CMM;
            try
            {
                cmm.SignIn(userName, password);

                Config.CurrentUserName = cmm.Username;
                ClientConfig.GetInstance().GetClientConfig();

                LoadUserSession(cmm);
            }
            catch (SoapException ex)
            {
                myLog.Warn("Sign-in of " + userName + " refused.", ex);
                return MSG_REFUSED + ex.Message;
            }
            catch (Exception ex)
            {
                myLog.Error("Sign-in of " + userName + " failed.", ex);
                return MSG_FAILED + ex.Message;
            }
            myLog.Info(userName + " signed in.");
            return null;
        }

        /// <summary>
        /// Reads the signed-in user's profile and roles from the server into the session, and
        /// makes the user's agency the resource of the Jabber session.
        /// </summary>
        private static void LoadUserSession(CMMController cmm)
        {
            LoginAPIService loginService = new LoginAPIService();
            Util.FixUpWebSvc(loginService);
            LoginProfile login = loginService.getLoginProfile(cmm.SecurityToken);

            SearchAPI.SearchAPIService searchService = new SearchAPI.SearchAPIService();
            Util.FixUpWebSvc(searchService);
            SearchAPI.UserProfile2 profile = searchService.getUserProfile2(cmm.Username, cmm.SecurityToken);
            if (profile.currentAgency == null)
            {
                throw new InvalidOperationException("the user " + cmm.Username + " belongs to no agency.");
            }

            ArrayList roleNames = new ArrayList();
            foreach (Role role in login.roles)
            {
                roleNames.Add(role.roleName);
            }

            Session session = Session.GetInstance();
            session.Update(Session.CURRENT_AGENCY_ID, profile.currentAgency.agencyId);
            session.Update(Session.CURRENT_UNIT_ID, profile.defaultUnit != null ? profile.defaultUnit.unitId : string.Empty);
            session.Update(Session.CURRENT_LOCATION_ID, profile.currentLocation != null ? profile.currentLocation.locationId : string.Empty);
            session.Update(Session.USER_ROLES, roleNames);
            session.Update(Session.USER_ROLES_EXTENDED, login.roles);
            session.Update(Session.USER_UNIQUE_ID, login.uniqueId);

            cmm.ResourceName = profile.currentAgency.agencyId;
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace org.fentetix.client.common
{
    public class Session
    {
        public static readonly string APPLICATION_DIRECTORY = Path.GetDirectoryName(Application.ExecutablePath);
        
        public const string LOGGED_IN_CONNECTION_PROFILE = "org.fentetix.client.connectionProfile";
        public const string ALL_AGENCIES_LIST = "org.fentetix.client.allAgenciesList";
        public const string ALL_LOCATIONS = "org.fentetix.client.allLocations";
        public const string CURRENT_AGENCY_ID = "org.fentetix.client.agencyId";
        public const string CURRENT_LOCATION_ID = "org.fentetix.client.locationId";
        public const string CURRENT_UNIT_ID = "org.fentetix.client.unitId";
        public const string CLIENT_VERSION = "org.fentetix.client.version";
        public const string CURRENT_QUERY_SYSTEM = "org.fentetix.client.query.currentQuerySystem";
        public const string LOGGED_IN_QUERY_SYSTEMS = "org.fentetix.client.query.loggedInQuerySystems";
        public const string USER_ROLES = "org.fentetix.client.query.userRoles";
        public const string USER_ROLES_EXTENDED = "org.fentetix.client.query.userRolesExtended";
        public const string USER_UNIQUE_ID = "org.fentetix.client.userUniqueId";
        public const string MY_CONTACT_LIST = "org.fentetix.client.myContactList";

        public const string LINXNCR_SYSTEM_ON = "org.fentetix.client.query.linxncr";
        public const string LINXVA_SYSTEM_ON = "org.fentetix.client.query.linxva";

        /// <summary>  This is applied to all cached windows, when first opened </summary>
        public const string SIZE_RATIO = "org.fentetix.client.sizeRatio";

        /// <summary>  This field concatenated with public class names returns a value for the default width, also only applied when first created </summary>
        public const string CC_DEFAULT_WIDTH = "org.fentetix.client.ccDefaultWidth";

        /// <summary>  This field concatenated with public class names returns a value for the default height, also only applied when first created </summary>
        public const string CC_DEFAULT_HEIGHT = "org.fentetix.client.ccDefaultHeight";

        /// <summary>  This field concatenated with public class names returns a value for the default width, also only applied when first created </summary>
        public const string WP_DEFAULT_WIDTH = "org.fentetix.client.wpDefaultWidth.";

        /// <summary>  This field concatenated with public class names returns a value for the default height, also only applied when first created </summary>
        public const string WP_DEFAULT_HEIGHT = "org.fentetix.client.wpDefaultHeight.";

        /// <summary>  This field concatenated with public class names returns a value for the width position, generally match the preferences file and applied late in the show event </summary>
        public const string WINDOW_WIDTH = "org.fentetix.client.gui.winpos.width.";

        /// <summary>  This field concatenated with public class names returns a value for the height position, generally match the preferences file and applied late in the show event </summary>
        public const string WINDOW_HEIGHT = "org.fentetix.client.gui.winpos.height.";

        /// <summary>  This field concatenated with public class names returns a value for the left position, generally match the preferences file and applied early in the show event </summary>
        public const string WINDOW_LEFT = "org.fentetix.client.gui.winpos.left.";

        /// <summary>  This field concatenated with public class names returns a value for the top position, generally match the preferences file and applied early in the show event </summary>
        public const string WINDOW_TOP = "org.fentetix.client.gui.winpos.top.";

        /// <summary>  This field concatenated with public class names returns a value for the window mode, normal, maximize or minimize</summary>
        public const string WINDOW_MODE = "org.fentetix.client.gui.winMode";

        /// <summary>  This field concatenated with public class names returns a value for the min window width </summary>
        public const string MINIMUM_WINDOW_WIDTH = "org.fentetix.client.gui.winpos.minimumWidth.";

        /// <summary>  This field concatenated with public class names returns a value for the min window height </summary>
        public const string MINIMUM_WINDOW_HEIGHT = "org.fentetix.client.gui.winpos.minimumHeight.";

        /// <summary>  This field is to control when the compass is applied in FenteTix Client</summary>
        public const string COMPASS_ENABLED = "org.fentetix.client.compass.enabled";

        private Hashtable sessionInfo;
        private static Session instance;

        private Session()
        {
            sessionInfo = Hashtable.Synchronized(new Hashtable());
        }

        public static Session GetInstance()
        {
            if (instance == null)
            {
                instance = new Session();
            }
            return instance;
        }

        public void Update(String key, Object settingValue)
        {
            lock (sessionInfo.SyncRoot)
            {
                if (Hashtable.Synchronized(sessionInfo).ContainsKey(key))
                {
                    Hashtable.Synchronized(sessionInfo)[key] = settingValue;
                }
                else
                {
                    Hashtable.Synchronized(sessionInfo).Add(key, settingValue);
                }
            }
        }

        public bool ContainsKey(String key)
        {
            lock(sessionInfo.SyncRoot)
            {
                return Hashtable.Synchronized(sessionInfo).ContainsKey(key);
            }
        }

        public Object Get(String key)
        {
            lock(sessionInfo.SyncRoot)
            {
                return Hashtable.Synchronized(sessionInfo)[key];
            }
        }

        public void Remove(String key) 
        {
            lock(sessionInfo.SyncRoot)
            {
                Hashtable.Synchronized(sessionInfo).Remove(key);
            }
        }

        public Object this[string index]
        {
            get 
            {
                lock(sessionInfo.SyncRoot)
                {
                    return Hashtable.Synchronized(sessionInfo)[index];
                }
            }
            set 
            {
                lock (sessionInfo.SyncRoot)
                {
                    if (Hashtable.Synchronized(sessionInfo).Contains(index))
                    {
                        Hashtable.Synchronized(sessionInfo)[index] = value;
                        
                    }
                    else
                    {
                        Hashtable.Synchronized(sessionInfo).Add(index,value);
                    }
                }
            }
        }
    }
}

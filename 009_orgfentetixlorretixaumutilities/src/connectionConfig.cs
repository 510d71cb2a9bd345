/*
 * Holds which URL profile is current, defaulting to "Default", together with the set of named
 * profiles. The profiles are stored in an AUMUrlConfigList and exposed both as an array and,
 * within the assembly, as the list itself.
 */
using System;
using System.Xml.Serialization;
using org.fentetix.lorretix.bdtm.utilities;
using log4net;

namespace org.fentetix.lorretix.aum.utilities
{
    [Serializable]
    public class connectionConfig : ConfigurationFile
    {
        internal const string DEFAULT_CONFIG_NAME = "Default";
        private string myCurrentConfiguration     = DEFAULT_CONFIG_NAME;

        private AUMUrlConfigList myUrlConfigList = new AUMUrlConfigList();

        public connectionConfig()
        {
        }

        public connectionConfig( string filePath ) : base( filePath )
        {
        }

        public string CurrentConfiguration
        {
            get
            {
                return myCurrentConfiguration;
            }
            set
            {
                // An empty name is ignored and the previous profile stays current.
                if (value != String.Empty)
                {
                    myCurrentConfiguration = value;
                }
            }
        }

        public AUMUrlConfiguration[] Configurations
        {
            get
            {
                return myUrlConfigList.Configurations;
            }
            set
            {
                // Adds or replaces profiles by name without removing ones already present.
                myUrlConfigList.Configurations = value;
            }
        }

        internal AUMUrlConfigList ConfigurationList
        {
            get
            {
                return myUrlConfigList;
            }
        }
    }
}

/*
 * Holds the updater settings: the client application root, the update and staging directories, and
 * two sets of named URL profiles. The read-only ("static") profiles live in this object's own
 * list, and the editable ("dynamic") profiles live in a connectionConfig file in the same
 * directory as this file. That connectionConfig also holds the name of the current profile.
 * SelectedConfiguration resolves that name by checking the static list, then the dynamic list,
 * then falling back to the default profile. The URL properties all read through it, and save
 * writes both files.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using org.fentetix.lorretix.bdtm.utilities;
using log4net;

namespace org.fentetix.lorretix.aum.utilities
{
	public class AUMConfiguration : ConfigurationFile
	{
        static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private string myClientApplicationRoot	= "app";
	    private string myUpdateDirectory        = @"bootstrap\updates"; 
	    private string myStagingDirectory       = @"bootstrap\staging";

        /// <summary>
        /// Name of the profile used when the current one is not found; the getter turns empty or
        /// null back into "Default".
        /// </summary>
        private string myDefaultConfiguration   = "Default";
        /// <summary>
        /// Static profiles; both constructors seed it with one profile under the default name, so a
        /// default normally exists.
        /// </summary>
        private AUMUrlConfigList myUrlConfigList = new AUMUrlConfigList();
        /// <summary>
        /// Dynamic profiles plus the current profile name; the ConnectionConfig property creates it
        /// lazily if it is still null.
        /// </summary>
        private connectionConfig myConnectionConfig = null;

		public AUMConfiguration()
		{
            // No connectionConfig is created here; the first use of ConnectionConfig creates an
            // empty one.
            myUrlConfigList[myDefaultConfiguration] = new AUMUrlConfiguration(myDefaultConfiguration);
		}

		public AUMConfiguration( string filePath ) : base( filePath )
		{
            myUrlConfigList[myDefaultConfiguration] = new AUMUrlConfiguration(myDefaultConfiguration);

            if (filePath != String.Empty && filePath != null)
            {
                string myConfigDirectory    = Path.GetDirectoryName(filePath);
                // For filePath "C:\cfg\x.xml", this becomes "C:\cfg\connectionConfig" plus
                // ConfigurationFile.DEFAULT_EXTENSION.
                string myConnectionFilename = Path.Combine(myConfigDirectory, typeof(connectionConfig).Name + ConfigurationFile.DEFAULT_EXTENSION);

                myLog.Debug("Interpreting connectionConfig file location as " + myConnectionFilename + ".");

                myConnectionConfig          = new connectionConfig(myConnectionFilename);
            }
            else
            {
                // An empty or null path is passed through to connectionConfig unchanged.
                myConnectionConfig          = new connectionConfig(filePath);
            }

            // Drops dynamic profiles that share a name with a static one, because GetConfiguration
            // and RemoveConfiguration look in the dynamic list first and would otherwise act on
            // the duplicate.
            AUMUrlConfiguration[] configs = myConnectionConfig.Configurations;
            foreach (AUMUrlConfiguration config in configs)
            {
                if (this.ContainsStatic(config.Name))
                {
                    myConnectionConfig.ConfigurationList.Remove(config.Name);
                }
            }

            // Reading SelectedConfiguration here is not passive: it may switch the current profile
            // to the default or add a new profile to connectionConfig.
            myLog.Debug("Current configuration = " + this.CurrentConfiguration);
            myLog.Debug("  ManifestURL = " + this.SelectedConfiguration.ManifestURL);
            myLog.Debug("  BootstrapManifestURL = " + this.SelectedConfiguration.BootstrapManifestURL);
		}

		public string ClientApplicationRoot
		{
			get	{ return myClientApplicationRoot; }
			set	{ myClientApplicationRoot = value; }
		}

	    public string UpdateDirectory
	    {
            get { return myUpdateDirectory; }
            set { myUpdateDirectory = value; }
	    }

        public string StagingDirectory
        {
            get { return myStagingDirectory; }
            set { myStagingDirectory = value; }
        }

        public string DefaultConfiguration
        {
            get
            {
                if (myDefaultConfiguration == String.Empty || myDefaultConfiguration == null)
                {
                    myDefaultConfiguration = "Default";
                }

                return myDefaultConfiguration;
            }
            set
            {
                myDefaultConfiguration = value;
            }
        }

        public AUMUrlConfiguration SelectedConfiguration
        {
            get
            {
                // A missing name is expected to yield null, which the checks below rely on.
                AUMUrlConfiguration config = myUrlConfigList[CurrentConfiguration];
                if (config != null)
                {
                    return config;
                }


                config = ConnectionConfig.ConfigurationList[CurrentConfiguration];
                if (config != null)
                {
                    return config;
                }
                else
                {
                    myLog.Debug("Current configuration \"" + CurrentConfiguration
                          + "\" not found in AUMConfiguration or connectionConfig file, "
                          + "checking for default configuration.");

                    // Recurses once at most: after the switch, the default is found in the static
                    // list (both constructors add it), or the else branch creates it.
                    if (CurrentConfiguration != DefaultConfiguration)
                    {
                        myLog.Debug("Setting current config to default \"" + DefaultConfiguration + "\".");
                        CurrentConfiguration = DefaultConfiguration;
                        return SelectedConfiguration;
                    }
                    else
                    {
                        myLog.Debug("Creating new default configuration \"" + CurrentConfiguration
                              + "\" in connectionConfig file.");
                        // The new profile is empty and goes into the dynamic list, so save writes
                        // it to the connectionConfig file.
                        config = new AUMUrlConfiguration(CurrentConfiguration);
                        myConnectionConfig.ConfigurationList[CurrentConfiguration] = config;
                        return config;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the constructor, this does not strip dynamic profiles whose names clash with
        /// static ones.
        /// </summary>
        public void SetConnectionConfig(connectionConfig config)
        {
            myConnectionConfig = config;
        }

        /// <summary>
        /// Names already in the static list are rejected; a dynamic profile with the same name is
        /// silently overwritten.
        /// </summary>
        public void AddConfiguration(AUMUrlConfiguration configuration)
        {
            if (ContainsStatic(configuration.Name))
            {
                throw new ArgumentException("Cannot add connection profile \""
                                            + configuration.Name + "\" from AUMConfiguration, "
                                            + "a readonly profile already exists with that name.");
            }
            ConnectionConfig.ConfigurationList[configuration.Name] = configuration;
        }

        /// <summary>
        /// Names found in neither list are ignored without error.
        /// </summary>
        public void RemoveConfiguration(string configName)
        {
            if (ContainsDynamic(configName))
            {
                ConnectionConfig.ConfigurationList.Remove(configName);
            }
            else if (ContainsStatic(configName))
            {
                throw new ArgumentException("Cannot remove connection profile \"" + configName + "\" from AUMConfiguration, "
                                            + "it is readonly.");
            }
        }

        /// <summary>
        /// Checks dynamic before static and returns null when the name is in neither list.
        /// </summary>
        public AUMUrlConfiguration GetConfiguration(string configName)
        {
            if (ContainsDynamic(configName))
            {
                return ConnectionConfig.ConfigurationList[configName];
            }
            else if (ContainsStatic(configName))
            {
                return myUrlConfigList[configName];
            }
            else
                return null;
        }

        /// <summary>
        /// Lazily created with an empty path, with its current profile set to the default name.
        /// </summary>
        private connectionConfig ConnectionConfig
        {
            get
            {
                if (myConnectionConfig == null)
                {
                    myConnectionConfig = new connectionConfig(String.Empty);
                    myConnectionConfig.CurrentConfiguration = DefaultConfiguration;
                }
                return myConnectionConfig;
            }
        }

        public bool ContainsStatic(string profileName)
        {
            return myUrlConfigList.Contains(profileName);
        }

        public bool ContainsDynamic(string profileName)
        {
            return ConnectionConfig.ConfigurationList.Contains(profileName);
        }
        
        public bool Contains(string profileName)
        {
            return ContainsStatic(profileName) || ContainsDynamic(profileName);
        }

        public void SetCurrentConfiguration(string profileName)
        {
            CurrentConfiguration = profileName;
        }

        /// <summary>
        /// The current profile name is kept in the connectionConfig object, not in this class.
        /// </summary>
        private string CurrentConfiguration
        {
            get
            {
                return ConnectionConfig.CurrentConfiguration;
            }
            set
            {
                ConnectionConfig.CurrentConfiguration = value;
            }
        }

        /// <summary>
        /// Covers only the static profiles; DynamicConfigurations returns the other set.
        /// </summary>
        public AUMUrlConfiguration[] Configurations
        {
            get
            {
                return myUrlConfigList.Configurations;
            }
            set
            {
                myUrlConfigList.Configurations = value;
            }
        }

        public AUMUrlConfiguration[] DynamicConfigurations
        {
            get
            {
                return ConnectionConfig.Configurations;
            }
        }
        
        /// <summary>
        /// Each URL property reads through SelectedConfiguration, so any of them can change the
        /// current profile or add a default profile as a side effect.
        /// </summary>
        public string MetaManifestURL
        {
            get { return SelectedConfiguration.MetaManifestURL; }
        }

        public string ManifestURL
        {
            get { return SelectedConfiguration.ManifestURL; }
        }

        public string VersionURL
        {
            get { return SelectedConfiguration.VersionURL; }
        }

        public string BootstrapMetaManifestURL
        {
            get { return SelectedConfiguration.BootstrapMetaManifestURL; }
        }

        public string BootstrapManifestURL
        {
            get { return SelectedConfiguration.BootstrapManifestURL; }
        }

        public string BootstrapVersionURL
        {
            get { return SelectedConfiguration.BootstrapVersionURL; }
        }

        public string MaintenancePage
        {
            get { return SelectedConfiguration.MaintenancePage; }
        }

        /// <summary>
        /// Declared with new, so a call through a ConfigurationFile reference runs only base.save
        /// and skips the connectionConfig file. The field is tested directly rather than through
        /// ConnectionConfig, so an empty connectionConfig is not created just to be saved.
        /// </summary>
        public new void save()
        {
            base.save();
            if (myConnectionConfig != null)
            {
                myConnectionConfig.save();
            }
        }
    }
}

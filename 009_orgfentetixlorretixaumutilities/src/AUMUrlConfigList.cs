/*
 * Describes named sets of update endpoints and keeps them in a lookup keyed by name.
 * AUMUrlConfiguration carries the application and bootstrap manifest, version and meta manifest
 * URLs, a maintenance page, a timeout and a proxy flag, each with a default value.
 * AUMUrlConfigList stores these profiles in a Hashtable keyed by profile name. It exposes them as
 * an array for bulk reads and writes and through an indexer for single profiles.
 */
using System;
using System.Collections;

namespace org.fentetix.lorretix.aum.utilities
{
	[Serializable]
	public class AUMUrlConfiguration
	{
		private string myName				= "No Name";
		private string myMetaManifestURL	= "";
		private string myManifestURL		= "http://updates.example/client/app/manifest.xml";
		private string myVersionURL			= "http://updates.example/client/app/version.xml";
		private string myBootstrapMetaManifestURL	= "";
		private string myBootstrapManifestURL	    = "http://updates.example/client/bootstrap/manifest.xml";
		private string myBootstrapVersionURL	    = "http://updates.example/client/bootstrap/version.xml";
		private string myMaintenancePage			= "http://updates.example/client/maintenance.txt";
		/// <summary>
		/// Default of 10000 milliseconds, that is 10 seconds.
		/// </summary>
		private int    myTimeoutIntervalInMS        = 10000;
		private bool   myOverrideProxy              = false;

		/// <summary>
		/// Keeps the "No Name" default, so profiles built this way share one key in
		/// AUMUrlConfigList unless they are renamed.
		/// </summary>
		public AUMUrlConfiguration()
		{
		}
		public AUMUrlConfiguration(string name)
		{
			myName	= name;
		}

		public string Name
		{
			get	{return myName;}
			set {myName = value;}
		}
		public string MetaManifestURL
		{
			get	{return myMetaManifestURL;}
			set	{myMetaManifestURL = value;}
		}
		public string ManifestURL
		{
			get	{return myManifestURL;}
			set	{myManifestURL = value;}
		}
		public string VersionURL
		{
			get	{return myVersionURL;}
			set	{myVersionURL = value;}
		}
		public string BootstrapMetaManifestURL
		{
			get	{return myBootstrapMetaManifestURL;}
			set	{myBootstrapMetaManifestURL = value;}
		}
		public string BootstrapManifestURL
		{
			get	{return myBootstrapManifestURL;}
			set	{myBootstrapManifestURL = value;}
		}
		public string BootstrapVersionURL
		{
			get	{return myBootstrapVersionURL;}
			set	{myBootstrapVersionURL = value;}
		}
		public string MaintenancePage
		{
			get	{return myMaintenancePage;}
			set	{myMaintenancePage = value;}
		}
		public int TimeoutIntervalInMS
		{
			get	{return myTimeoutIntervalInMS;}
			set	{myTimeoutIntervalInMS = value;}
		}
		public bool OverrideProxy
		{
			get	{return myOverrideProxy;}
			set	{myOverrideProxy = value;}
		}
	}
	
	internal class AUMUrlConfigList
	{
        /// <summary>
        /// Maps each profile name to its AUMUrlConfiguration, so a name appears at most once.
        /// </summary>
        private Hashtable myUrlConfigurations = new Hashtable();

		public AUMUrlConfiguration[] Configurations
		{
			get
			{
				// Returns a new array, so changing it does not alter the list; its order follows
				// the Hashtable and is not the insertion order.
				AUMUrlConfiguration[] configurations	= new AUMUrlConfiguration[myUrlConfigurations.Count];
				myUrlConfigurations.Values.CopyTo( configurations, 0 );
				return configurations;
			}

			// Merges rather than replaces: profiles already held stay, a profile whose Name
			// matches an existing one overwrites it, and among duplicates in the array the last
			// one wins.
			set
			{
				foreach( AUMUrlConfiguration configuration in value )
					myUrlConfigurations[ configuration.Name ] = configuration;
			}
		}

        /// <summary>
        /// Reading an unknown name yields null; writing stores the value under the given key even
        /// if that key differs from the value's Name.
        /// </summary>
        public AUMUrlConfiguration this[string profileName]
        {
            get
            {
                return myUrlConfigurations[profileName] as AUMUrlConfiguration;
            }

            set
            {
                myUrlConfigurations[profileName] = value;
            }
        }

        /// <summary>
        /// Removing a name that is not present does nothing.
        /// </summary>
        public void Remove(string profileName)
        {
            myUrlConfigurations.Remove(profileName);
        }

        public bool Contains(string profileName)
        {
            return myUrlConfigurations.Contains(profileName);
        }
	}

}

using System;
using System.Xml.Serialization;

namespace org.fentetix.lorretix.aum.utilities {
	/// <summary>
	/// Class to hold the config info.  Make it ready to be deserialized from and
	/// serialized to XML.
	/// </summary>
	[ XmlRoot("AUMConfiguration") ]
	[ Serializable ]
	public class PreProfileAUMConfig
	{
		
		public String MetaManifestURL {
			get {
				return myMetaManifestURL;
			}
			set {
				myMetaManifestURL = value;
			}
		}

		public String ManifestURL {
			get { 
				return myManifestURL;
			}
			set {
				myManifestURL = value;
			}
		}

		public String VersionURL {
			get {
				return myVersionURL;
			}
			set {
				myVersionURL = value;
			}
		}
		
		
		
		public string MaintenancePage {
			get {
				return myMaintenancePage;
			}
			set {
				myMaintenancePage = value;
			}
		}

		private string myMetaManifestURL=string.Empty;
		private string myManifestURL=string.Empty;
		private string myVersionURL=string.Empty;
		private string myMaintenancePage=string.Empty;


	}

}

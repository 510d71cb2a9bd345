using System.IO;
using System.Windows.Forms;
using log4net.Config;
using org.fentetix.cmcf.exceptions;

namespace org.fentetix.cmcf
{
	/// <summary>
	/// Sets up logging from the log4net settings file beside the program.
	/// </summary>
	public static class log4netConfig
	{
		/// <summary>
		/// Configures log4net from log4netConfig.xml in the program's folder and watches it for changes.
		/// </summary>
		/// <exception cref="ConfigInfoMissingException">The file is not there.</exception>
		public static void SetLog()
		{
			FileInfo configFile = new FileInfo(Path.Combine(Application.StartupPath, Config.LOG4NET_CONFIG));
			if (!configFile.Exists)
			{
				throw new ConfigInfoMissingException("Missing: " + configFile.FullName);
			}
			XmlConfigurator.ConfigureAndWatch(configFile);
		}
	}
}

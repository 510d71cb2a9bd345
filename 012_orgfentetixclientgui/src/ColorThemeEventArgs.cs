using System;
using System.Reflection;
using log4net;

namespace org.fentetix.client.gui
{
	/// <summary>
	/// Represents event arguments which contains information about color theme selected by the user and application.
	/// </summary>
	public class ColorThemeEventArgs : System.EventArgs
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Id of the selected color theme.
		/// </summary>
		public readonly string ThemeId;

		/// <summary>
		/// Initializes instance of ColorThemeEventArgs.
		/// </summary>
		/// <param name="themeId">Id of the selected color theme.</param>
		public ColorThemeEventArgs(string themeId)
		{
			ThemeId = themeId;
		}
	}
}

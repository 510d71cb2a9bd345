using System;

namespace org.fentetix.client.gui
{
	/// <summary>
	/// Represents error thrown when there is problem with ColorTheme.
	/// </summary>
	public class ColorThemeException : Exception
	{
		/// <summary>
		/// Id of the color theme.
		/// </summary>
		public readonly string ThemeId;

		/// <summary>
		/// Error message. Explains the reason of the error.
		/// </summary>
		public readonly string ErrorMessage;

		/// <summary>
		/// Initializes new instance of ColorThemeException.
		/// </summary>
		/// <param name="themeId">Color theme id.</param>
		/// <param name="errorMessage">Error message.</param>
		public ColorThemeException(string themeId, string errorMessage)
		{
			ThemeId = themeId;
			ErrorMessage = errorMessage;
		}
	}
}

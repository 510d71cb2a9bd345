using System;

namespace org.fentetix.cmcf.exceptions
{
	/// <summary>
	/// Raised when a setting or a settings file that CMCF needs can't be read.
	/// </summary>
	public class ConfigInfoMissingException : Exception
	{
		/// <summary>Creates the exception with the description of what is missing.</summary>
		/// <param name="message">What is missing.</param>
		public ConfigInfoMissingException(string message) : base(message)
		{
		}

		/// <summary>Gets the description of what is missing.</summary>
		public string ErrorMessage
		{
			get { return Message; }
		}
	}
}

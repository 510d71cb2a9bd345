using System;

namespace org.fentetix.cmcf
{
	/// <summary>
	/// Tells which setting Config has just written, and its new value.
	/// </summary>
	public class SettingChangeEventArgs : EventArgs
	{
		/// <summary>The setting's section.</summary>
		public readonly string sectionName;
		/// <summary>The setting's key.</summary>
		public readonly string keyName;
		/// <summary>The value written.</summary>
		public readonly string settingValue;

		/// <summary>Creates the event data.</summary>
		public SettingChangeEventArgs(string sectionName, string keyName, string settingValue)
		{
			this.sectionName  = sectionName;
			this.keyName      = keyName;
			this.settingValue = settingValue;
		}
	}
}

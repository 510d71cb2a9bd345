using System;
using org.fentetix.cmcf;
using org.fentetix.lorretix.bdtm.utilities;

namespace org.fentetix.client.gui
{
	[Serializable]
	public class ColorScheme
	{
		string mySchemeName;
		ControlsGroupColors[] myScheme;

		ColorScheme()
		{
		}
		/// <summary>
		/// Creates ne instance of ColorScheme
		/// </summary>
		/// <param name="schemeName">
		/// Name of this color scheme.
		/// </param>
		/// <param name="scheme">
		/// Collection of controls group color definitions.
		/// </param>
		public ColorScheme(string schemeName, ControlsGroupColors[] scheme)
		{
			mySchemeName = schemeName;
			myScheme = scheme;
		}

		/// <summary>
		/// Name of this color scheme.
		/// </summary>
		public string Name
		{
			get { return mySchemeName; }
			set { mySchemeName = value; }
		}
		/// <summary>
		/// Collection of controls group color definitions.
		/// </summary>
		public ControlsGroupColors[] Scheme
		{
			get { return myScheme; }
			set { myScheme = value; }
		}

		void SaveColorScheme()
		{
			Serializer.SerializeObj(this, @"c:\_temp\colorConfig.xml", SerializationMethod.XML);
		}
	}
}

using System;
using System.Windows.Forms;

using log4net;

namespace org.fentetix.client.gui
{
	/// <summary>
	/// Describes controls group. One instance of ControlsGroup holds all controls that share the same color schema.
	/// </summary>
	public class ControlsGroup
	{
		string myGroupName;
		string[] myControlTypes;

		ControlsGroup()
		{
		}

		/// <summary>
		/// Initializes instance of the ControlsGroup.
		/// </summary>
		/// <param name="groupName">Name of the group.</param>
		/// <param name="controlTypes">Array of the control types (takes controls details/definitions, not actual controls).</param>
		public ControlsGroup(string groupName, string[] controlTypes)
		{
			GroupName = groupName;
			ControlTypes = controlTypes;
		}

		/// <summary>
		/// Name of the group.
		/// </summary>
		public string GroupName
		{
			get { return myGroupName; }
			set { myGroupName = value; }
		}

		public string[] ControlTypes
		{
			get { return myControlTypes; }
			set { myControlTypes = value;  }
		}
	}
}

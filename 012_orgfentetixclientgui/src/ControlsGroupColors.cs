using System.Drawing;

namespace org.fentetix.client.gui
{
	/// <summary>
	/// Represents definition of group of controls that have the same color schema.
	/// </summary>
	public class ControlsGroupColors
	{
		string myGroupName;
		Color myEnabledBackColor;
		Color myEnabledForeColor;
		Color myEnabledExtraBackColor;
		Color myEnabledExtraForeColor;
		Color myEnabledAlternateBackColor;
		Color myEnabledAlternateForeColor;
		Color myDisabledBackColor;
		Color myDisabledForeColor;
		Color myDisabledExtraBackColor;
		Color myDisabledExtraForeColor;
		Color myDisabledAlternateBackColor;
		Color myDisabledAlternateForeColor;

		#region Constructors.

		/// <summary>
		/// Initializes instance of ControlsGroupColors.
		/// </summary>
		public ControlsGroupColors()
		{
		}
		/// <summary>
		/// Initializes instance of ControlsGroupColors.
		/// </summary>
		/// <param name="groupName">Group name.</param>
		/// <param name="enabledBackColor">Colors for enabled controls.</param>
		/// <param name="enabledForeColor">Colors for enabled controls.</param>
		/// <param name="enabledExtraBackColor">Colors for selected of enabled controls.</param>
		/// <param name="enabledExtraForeColor">Colors for selected of enabled controls.</param>
		/// <param name="enabledAlternateBackColor">Colors for alternating enabled controls.</param>
		/// <param name="enabledAlternateForeColor">Colors for alternating enabled controls.</param>
		/// <param name="disabledBackColor">Colors for disabled controls.</param>
		/// <param name="disabledForeColor">Colors for disabled controls.</param>
		/// <param name="disabledExtraBackColor">Colors for selected disabled controls.</param>
		/// <param name="disabledExtraForeColor">Colors for selected disabled controls.</param>
		/// <param name="disabledAlternateBackColor">Colors for alternating disabled controls.</param>
		/// <param name="disabledAlternateForeColor">Colors for alternating disabled controls.</param>
		public ControlsGroupColors(string groupName,
			Color enabledBackColor,		Color enabledForeColor,			Color enabledExtraBackColor,		Color enabledExtraForeColor,		Color enabledAlternateBackColor,		Color enabledAlternateForeColor,
			Color disabledBackColor,		Color disabledForeColor,			Color disabledExtraBackColor,		Color disabledExtraForeColor,		Color disabledAlternateBackColor,		Color disabledAlternateForeColor)
		{
			myGroupName = groupName;
			myEnabledBackColor = enabledBackColor;
			myEnabledForeColor = enabledForeColor;
			myEnabledExtraBackColor = enabledExtraBackColor;
			myEnabledExtraForeColor = enabledExtraForeColor;
			myEnabledAlternateBackColor = enabledAlternateBackColor;
			myEnabledAlternateForeColor = enabledAlternateForeColor;
			myDisabledBackColor = disabledBackColor;
			myDisabledForeColor = disabledForeColor;
			myDisabledExtraBackColor = disabledExtraBackColor;
			myDisabledExtraForeColor = disabledExtraForeColor;
			myDisabledAlternateBackColor = disabledAlternateBackColor;
			myDisabledAlternateForeColor = disabledAlternateForeColor;
		}
		#endregion Constructors.

		#region Yippee!!! Lot of properties...
		/// <summary>
		/// Name of the group.
		/// </summary>
		public string GroupName
		{
			get { return myGroupName; }
			set { myGroupName = value; }
		}

		#region Colors for enabled controls.
		/// <summary>
		/// Gets ControlBackColor of the enabled controls.
		/// </summary>
		public int EnabledBackColor
		{
			get { return myEnabledBackColor.ToArgb(); }
			set { myEnabledBackColor = Color.FromArgb(value); }
		}

		/// <summary>
		/// Gets ControlForeColor of the enabled controls.
		/// </summary>
		public int EnabledForeColor
		{
			get { return myEnabledForeColor.ToArgb(); }
			set { myEnabledForeColor = Color.FromArgb(value); }
		}

		/// <summary>
		/// Gets Selected ControlBackColor of the enabled controls.
		/// </summary>
		public int EnabledExtraBackColor
		{
			get { return myEnabledExtraBackColor.ToArgb(); }
			set { myEnabledExtraBackColor = Color.FromArgb(value); }
		}

		/// <summary>
		/// Gets Selected ControlForeColor of the enabled controls.
		/// </summary>
		public int EnabledExtraForeColor
		{
			get { return myEnabledExtraForeColor.ToArgb(); }
			set { myEnabledExtraForeColor = Color.FromArgb(value); }
		}

		/// <summary>
		/// Gets Alternate ControlBackColor of the enabled controls.
		/// </summary>
		public int EnabledAlternateBackColor
		{
			get { return myEnabledAlternateBackColor.ToArgb(); }
			set { myEnabledAlternateBackColor = Color.FromArgb(value); }
		}

		/// <summary>
		/// Gets Alternate ControlForeColor of the enabled controls.
		/// </summary>
		public int EnabledAlternateForeColor
		{
			get { return myEnabledAlternateForeColor.ToArgb(); }
			set { myEnabledAlternateForeColor = Color.FromArgb(value); }
		}
		#endregion

		#region Colors for disabled controls.
		/// <summary>
		/// Gets ControlBackColor of the disabled controls.
		/// </summary>
		public int DisabledBackColor
		{
			get { return myDisabledBackColor.ToArgb(); }
			set { myDisabledBackColor = Color.FromArgb(value); }
		}

		/// <summary>
		/// Gets ControlForeColor of the disabled controls.
		/// </summary>
		public int DisabledForeColor
		{
			get { return myDisabledForeColor.ToArgb(); }
			set { myDisabledForeColor = Color.FromArgb(value); }
		}

		/// <summary>
		/// Gets Selected ControlBackColor of the disabled controls.
		/// </summary>
		public int DisabledExtraBackColor
		{
			get { return myDisabledExtraBackColor.ToArgb(); }
			set { myDisabledExtraBackColor = Color.FromArgb(value); }
		}

		/// <summary>
		/// Gets Selected ControlForeColor of the disabled controls.
		/// </summary>
		public int DisabledExtraForeColor
		{
			get { return myDisabledExtraForeColor.ToArgb(); }
			set { myDisabledExtraForeColor = Color.FromArgb(value); }
		}

		/// <summary>
		/// Gets Alternate ControlBackColor of the disabled controls.
		/// </summary>
		public int DisabledAlternateBackColor
		{
			get { return myDisabledAlternateBackColor.ToArgb(); }
			set { myDisabledAlternateBackColor = Color.FromArgb(value); }
		}

		/// <summary>
		/// Gets Alternate ControlForeColor of the disabled controls.
		/// </summary>
		public int DisabledAlternateForeColor
		{
			get { return myDisabledAlternateForeColor.ToArgb(); }
			set { myDisabledAlternateForeColor = Color.FromArgb(value); }
		}
		#endregion Colors for disabled controls.
		#endregion Yippee!!! Lot of properties...
	}
}

/*
 * Validates the user's own email box when it loses focus, marking it through an error provider,
 * and orders user search profiles by last name and then first name for sorting.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using log4net;


using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.client.common;


using C1.Win.C1List;
using C1.Win.C1Command;


namespace org.fentetix.client.directory
{
	public partial class  frmDirectory : org.fentetix.client.gui.frmWorkPane
	{

        private void txtMyEmail_Leave(object sender, EventArgs e)
        {

            string checkingText = @"([^\s@\.;]+(\.[^\s@\.;]+)*@[^\s@\.;]+(\.[^\s@\.;]+)+(;)?)+";
            System.Text.RegularExpressions.Regex regExp = new System.Text.RegularExpressions.Regex(
                checkingText,
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            // IsMatch searches anywhere in the text, so the text need only contain one well-formed
            // address.
            if (!regExp.IsMatch(this.txtMyEmail.Text))
            {
                this.emailErrorProvider.SetError((Control)this.txtMyEmail, "Malformed email address.");
                // Focus moves back to the box while the error mark is shown.
                this.txtMyEmail.Focus();
            }
            else
            {
                // Removes any mark left by an earlier failed check.
                this.emailErrorProvider.Clear();
            }
        }



    #region Classes
		/// <summary>
		/// Helper class for sorting the profile information
		/// </summary>
		private class SearchProfileComparer : IComparer
		{
			/// <summary>
			/// Sort first on the lastName. If the lastName is the same
			/// then sort based on the firstName
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public int  Compare(object x, object y)
			{
				// A cast failure or a null name throws and is caught, and the pair is then treated
				// as equal.
				try
				{
					UserSearchProfile profile1 = (UserSearchProfile) x;
					UserSearchProfile profile2 = (UserSearchProfile) y;

					// Nulls sort before any profile, and two nulls are equal.
					if (profile1 == null && profile2 == null)
						return 0;
					if (profile2 == null)
						return 1;
					if (profile1 == null)
						return -1;
					// For example, "Smith" against "Jones" is positive, so Smith sorts after
					// Jones.
					int result = profile1.lastName.CompareTo(profile2.lastName);
					if (result != 0)
						return result;

					// Last name is the same, compare first
					result = profile1.firstName.CompareTo(profile2.firstName);

					return result;
				}
				catch (Exception e)
				{
					myLog.Error("Cant't compare user search profiles...", e);
					return 0;
				}
			}
		}
	#endregion


        private delegate void UpdateInfoDelegate(Label target, string message, string toolTipText, bool error);
  }
}

/*
 * Declares members that the other parts of the partial IncidentPane user control can use: a
 * class-wide logger, a parameterless delegate type and a private enumeration of incident
 * categories.
 */
using System.Windows.Forms;
using System.Reflection;

using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.lanesconfig;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.gis;
using org.fentetix.client.file;

namespace org.fentetix.client.incidents
{
	/// <summary>
	/// Summary description for IncidentPane.
	/// </summary>
	public partial class IncidentPane : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// The logger name comes from the declaring type found by reflection, so log entries are
        /// attributed to IncidentPane.
        /// </summary>
        private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(
							System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private delegate void UpdateProgressDelegate();

        /// <summary>
        /// OTHER is first and so has the value 0, making it the default value of this enum.
        /// </summary>
        private enum enIncidentTypes
        {
            OTHER,
            CAMERA,
            EMERGENCY_MANAGEMENT,
            PLANNED_EVENT,
            FIRE,
            HAZMAT,
            MILITARY,
            POLICE,
            TRANSPORTATION,
            WEATHER
        }
    }
}

/*
 * A plain holder for one incident type: its name, id, agency id, description, status and
 * sub-types. Nothing is validated; the full constructor stores its six arguments as given, and
 * each property reads or replaces one field.
 */
using org.fentetix.client.ws.SystemAdminAPI;

namespace org.fentetix.client.admin
{
    /// <summary>
    /// The incident type the incident type pane shows and edits, with its sub-types.
    /// </summary>
    internal class IncidentTypeLocalProfile
    {

        private string myIncidentTypeName;
        private string myIncidentTypeId;
        private string myAgencyId;
        private string myIncidentTypeDescr;
        private string myStatus;
        /// <summary>
        /// Holds the array reference it was given, so changes made to that array also show through
        /// SubTypes; it is null until set.
        /// </summary>
        private IncidentSubType[] mySubTypes;

        /// <summary>
        /// Leaves every field null; callers fill the profile through the setters.
        /// </summary>
        internal IncidentTypeLocalProfile() { }

        internal IncidentTypeLocalProfile(string incidentTypeName, string incidentTypeId, string agencyId, string incidentTypeDescr,
            string status, IncidentSubType[] subTypes)
        {
            myIncidentTypeName = incidentTypeName;
            myIncidentTypeId = incidentTypeId;
            myAgencyId = agencyId;
            myIncidentTypeDescr = incidentTypeDescr;
            myStatus = status;
            mySubTypes = subTypes;
        }

        internal string IncidentTypeName
        {
            get { return myIncidentTypeName; }
            set { myIncidentTypeName = value; }
        }

        internal string IncidentTypeId
        {
            get { return myIncidentTypeId; }
            set { myIncidentTypeId = value; }
        }

        internal string AgencyId
        {
            get { return myAgencyId; }
            set { myAgencyId = value; }
        }

        internal string IncidentTypeDescr
        {
            get { return myIncidentTypeDescr; }
            set { myIncidentTypeDescr = value; }
        }

        /// <summary>
        /// Kept as free text; nothing here limits its values.
        /// </summary>
        internal string Status
        {
            get { return myStatus; }
            set { myStatus = value; }
        }

        internal IncidentSubType[] SubTypes
        {
            get { return mySubTypes; }
            set { mySubTypes = value; }
        }
    }
}

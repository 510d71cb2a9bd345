/*
 * Updates an incident subtype by removing it from its parent incident type and creating a new
 * subtype with the requested name and description. Before removing it, the code reads the current
 * subtype from the parent type so that its name and description can be used again if the create
 * call throws. Each call returns an UpdateIncidentSubTypeResult pairing the id passed in with the
 * id returned by the create call, and telling whether the requested values were applied.
 */
using System;

using org.fentetix.cmcf;
using System.Reflection;
using log4net;

namespace org.fentetix.client.admin.workItems
{
    /// <summary>
    /// OldSubTypeId is the id given to the work item and NewSubTypeId is the id returned by the
    /// create call; they come from separate remove and create calls, so the two can differ.
    /// </summary>
    public class UpdateIncidentSubTypeResult
    {
        public readonly string OldSubTypeId;
        public readonly string NewSubTypeId;
        /// <summary>
        /// Is false when the requested values could not be created and the old name and description
        /// were created again instead.
        /// </summary>
        public readonly bool Updated = false;

        public UpdateIncidentSubTypeResult(string oldSubTypeId,
                                    string newSubTypeId,
                                    bool updated)
        {
            OldSubTypeId = oldSubTypeId;
            NewSubTypeId = newSubTypeId;
            Updated = updated;
        }
    }
    public class WIUpdateIncidentSubType : NetworkWorkItem
    {
        private string myParentIncidentTypeId;
        private string myIncidentSubTypeName;
        private string myIncidentSubTypeDescr;
        private string myIncidentSubTypeId;
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Stores the subtype values for the later web service calls; priority, maxRetries and
        /// retryInterval are only passed to the base constructor.
        /// </summary>
        public WIUpdateIncidentSubType
        (
            string parentIncidentTypeId,
            string incidentSubTypeId,
            string incidentSubTypeName,
            string incidentSubTypeDescr,
            uint priority,
            uint maxRetries,
            uint retryInterval
        )
            :
            base(priority, maxRetries, retryInterval)
        {
            myParentIncidentTypeId = parentIncidentTypeId;
            myIncidentSubTypeId = incidentSubTypeId;
            myIncidentSubTypeDescr = incidentSubTypeDescr;
            myIncidentSubTypeName = incidentSubTypeName;
        }

        protected override object
        ExecNetworkWorkItem
        (
        )
        {
            // The result is an UpdateIncidentSubTypeResult returned as an object.
            return UpdateIncidentSubType();
        }


        private  object
        UpdateIncidentSubType
        (
        )
        {
            ws.SystemAdminAPI.SystemAdminAPIService wsService =
                            new ws.SystemAdminAPI.SystemAdminAPIService();
            Util.FixUpWebSvc(wsService);
            
            string resultId = null;
            UpdateIncidentSubTypeResult r = null;
            ws.SystemAdminAPI.IncidentSubType oldSubType = null;
            // The subtype is looked up before removal so that its name and description are still
            // available; if several entries match the id, the last one is kept.
            foreach (ws.SystemAdminAPI.IncidentSubType subType in wsService.getIncidentType(myParentIncidentTypeId, CMCFManager.GetInstance().CMM.SecurityToken).incidentType.incidentSubType)
            {
                if (subType.incidentTypeId == myIncidentSubTypeId)
                {
                    oldSubType = subType;
                }
            }
            // Removal is outside the try block, so an exception here is not caught in this method.
            wsService.removeIncidentSubType(myParentIncidentTypeId,myIncidentSubTypeId,CMCFManager.GetInstance().CMM.SecurityToken);
            try
            {
                resultId = wsService.createIncidentSubType(myParentIncidentTypeId,
                                                            myIncidentSubTypeName,
                                                            myIncidentSubTypeDescr,
                                                            CMCFManager.GetInstance().CMM.SecurityToken);
                r = new UpdateIncidentSubTypeResult(myIncidentSubTypeId, resultId, true);
            }   
            catch (Exception)
            {
                myLog.Error("Unable to Update incident subtype");
                // the old subtype is already removed: it is created again as it was, under a new id
                resultId = wsService.createIncidentSubType(myParentIncidentTypeId,
                                                            oldSubType.incidentTypeName,
                                                            oldSubType.incidentTypeDescription,
                                                            CMCFManager.GetInstance().CMM.SecurityToken);
                // NewSubTypeId here is the id of the recreated old subtype, not of the requested
                // one.
                return new UpdateIncidentSubTypeResult(myIncidentSubTypeId, resultId, false);
            }

            return r;
        }
    }
}

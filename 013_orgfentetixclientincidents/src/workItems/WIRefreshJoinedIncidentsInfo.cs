/*
 * Refreshes stored incident info through the incident manager, one refresh call per incident id,
 * when run through its network work item base. With null or empty ids, it first gathers the ids of
 * every incident the manager reports as joined and refreshes those instead.
 */
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.incidents.workItems
{
  /// <summary>
  /// Refreshes the information of the specified incidents, or of all joined incidents.
  /// </summary>
  internal class WIRefreshJoinedIncidentsInfo : NetworkWorkItem
  {
    private CMMController myCmm;
    private string[] myIncidentIdsToRefresh;

    public WIRefreshJoinedIncidentsInfo(string[] incidentIdsToRefresh, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval)
      : base(ref cmm, priority, retryInfinitely, retryInterval)
    {
      this.myIncidentIdsToRefresh = incidentIdsToRefresh;
      this.myCmm = cmm;
    }

    protected override object ExecNetworkWorkItem()
    {
      return this.RefreshJoinedIncidentsInfo();
    }

    private object RefreshJoinedIncidentsInfo()
    {
      // if null, refresh joined incidents only
      if (this.myIncidentIdsToRefresh == null || this.myIncidentIdsToRefresh.Length == 0)
      {
        IncidentProfile[] joinedIncidents = IncidentManager.GetInstance().GetJoinedIncidents();
        // With three joined incidents, this replaces the null or empty input with a three-element
        // id array, filled in profile order.
        this.myIncidentIdsToRefresh = new string[joinedIncidents.Length];
        for (int i = 0; i < joinedIncidents.Length; i++)
        {
          this.myIncidentIdsToRefresh[i] = joinedIncidents[i].incident.incidentId;
        }
      }

      // refresh info for each incident, and fire event
      if (this.myIncidentIdsToRefresh != null || this.myIncidentIdsToRefresh.Length > 0)
      {
        for (int j = 0; j < this.myIncidentIdsToRefresh.Length; j++)
        {
          IncidentManager.GetInstance().RefreshSingleIncidentInfo(this.myIncidentIdsToRefresh[j]);
        }
      }

      // Clearing the ids means any later run of this same item falls back to refreshing the joined
      // incidents.
      this.myIncidentIdsToRefresh = null;

      // The result is always null.
      return null;
    }
  }
}

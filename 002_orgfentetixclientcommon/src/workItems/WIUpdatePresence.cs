/*
 * Sends one unit's presence (affiliation, unit, location, client address, coordinates and client
 * details) to the presence web service as a queued network work item. The constructor captures
 * every value into readonly fields. When the base class runs the item, ExecNetworkWorkItem calls
 * UpdatePresence, which builds a fresh service proxy, applies FixUpWebSvc and passes the stored
 * values with the controller's current security token. The service's boolean reply becomes the
 * item's result.
 */
using System;
using org.fentetix.cmcf.cmm;
using PresenceAPIService=org.fentetix.client.ws.PresenceAPI.PresenceAPIService;

namespace org.fentetix.client.common.workItems
{
  /// <summary>
  /// This class tracks the unit's current location
  /// </summary>
  public class WIUpdatePresence : org.fentetix.cmcf.NetworkWorkItem
  {
    // location information
    readonly CMMController myCmm = null;
    readonly string myAffiliationId = String.Empty;
    readonly string myUnitId = String.Empty;
    readonly string myLocationId = String.Empty;
    readonly string myClientIp = String.Empty;
    readonly double myLatitude = 0;
    readonly double myLongitude = 0;
    readonly string myClientName = String.Empty;
    readonly string myClientVersion = String.Empty;
    readonly string myClientInfo = String.Empty;
    /// <summary>
    /// cmm goes to the base by reference and is also kept here, because its SecurityToken is read
    /// only when the item runs.
    /// </summary>
    public WIUpdatePresence(
      string affiliationId,
      string unitId,
      string locationId,
      string clientIp,
      double latitude,
      double longitude,
      string clientName,
      string clientVersion,
      string clientInfo,
      CMMController cmm,
      uint priority, uint maxRetries, uint retryInterval)
      : base(ref cmm, priority, maxRetries, retryInterval)
    {
      myCmm = cmm;
      myAffiliationId = affiliationId;
      myUnitId = unitId;
      myLocationId = locationId;
      myClientIp = clientIp;
      myLatitude = latitude;
      myLongitude = longitude;
      myClientName = clientName;
      myClientVersion = clientVersion;
      myClientInfo = clientInfo;
    }

    protected override object ExecNetworkWorkItem()
    {
      return this.UpdatePresence();
    }

    private bool UpdatePresence()
    {
      bool retVal;
      PresenceAPIService wsPresenceAPI = new PresenceAPIService();
      org.fentetix.cmcf.Util.FixUpWebSvc(wsPresenceAPI);
      retVal = wsPresenceAPI.updatePresence(myAffiliationId, myUnitId,
         myLocationId, myClientIp, myLatitude, myLongitude, myClientName,
         myClientVersion, myClientInfo, myCmm.SecurityToken);
      return retVal;
    }
  }
}

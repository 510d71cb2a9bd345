/*
 * Work item that removes one incident room through the incident web service, using the CMM
 * controller's security token. On success it returns an IncidentRoomsProfile for the incident,
 * holding a single IncidentRoom built from the room id, name and room type given to the
 * constructor. On a SOAP fault it logs the error, builds an IncidentException, hands it to
 * RetryWorkItem and returns null.
 */
using System;
using System.Reflection;
using log4net;
using org.fentetix.client.common;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.incidents.workItems
{
  /// <summary>
  /// Removes a specified IncidentRoom.
  /// </summary>
  internal class WIRemoveIncidentRoom : NetworkWorkItem
  {
    private static readonly ILog myLog
      = LogManager.GetLogger(MethodBase.GetCurrentMethod()
      .DeclaringType);

    private CMMController myCmm;
    private string myIncidentId;
    private string myIncidentRoomId;
    private string myIncidentName;
    private string myRoomType;

    public WIRemoveIncidentRoom(string incidentId, string incidentRoomId, string incidentName, string roomType, CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
      : base(ref cmm, priority, maxRetries, retryInterval)
    {
      myIncidentId = incidentId;
      myIncidentName = incidentName;
      myRoomType = roomType;
      myIncidentRoomId = incidentRoomId;
      myCmm = cmm;
    }

    protected override object ExecNetworkWorkItem()
    {
      return RemoveIncidentRoom();
    }

    private object RemoveIncidentRoom()
    {
      IncidentAPIService iSvc;

      try
      {
        iSvc = new IncidentAPIService();
        Util.FixUpWebSvc(iSvc);
        iSvc.removeIncidentRoom(myIncidentRoomId, myCmm.SecurityToken);

        // The reply from removeIncidentRoom is discarded, so the room in the profile comes only
        // from the constructor values.
        IncidentRoom iRoom = new IncidentRoom();
        iRoom.incidentRoomName = myIncidentName;
        iRoom.incidentRoomId = myIncidentRoomId;
        iRoom.roomType = myRoomType;
        IncidentRoom[] iRooms = { iRoom };

		IncidentRoomsProfile profile = new IncidentRoomsProfile(myIncidentId, iRooms, "");
        return profile;
      }

      catch (System.Web.Services.Protocols.SoapException ex)
      {
        myLog.Error(ex.Message, ex);

        string message = ex.Detail != null ? ex.Detail.InnerText.Trim() : "";
        // An absent or whitespace-only detail falls back to the fault code name, with a readable
        // sentence for the IncidentRoomNotEmptyException code.
        if (message == "")
        {
            if (ex.Code.Name == "IncidentRoomNotEmptyException")
            {
                message = "The incident room is not empty";
            }
            else
            {
                message = ex.Code.Name;
            }
        }

        IncidentException ie = new IncidentException(myIncidentId, message);
        // The exception carries the trimmed or fallback message, while the text passed alongside
        // it is the untrimmed detail or ex.Message.
        RetryWorkItem(ie, ex.Detail != null ? ex.Detail.InnerText : ex.Message);
        return null;
      }

    }
  }
}

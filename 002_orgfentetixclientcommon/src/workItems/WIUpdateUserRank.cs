/*
 * Sends a new rank ID for a user to the user web service as a queued network work item, using the
 * security token given at construction.
 */
using UserServices=org.fentetix.client.ws.UserServices.UserServices;

namespace org.fentetix.client.common.workItems
{
  /// <summary>
  /// This class updates the user's rank
  /// </summary>
  public class WIUpdateUserRank : org.fentetix.cmcf.NetworkWorkItem
  {
    string mySecurityToken = null;
    int myNewRankID = 0;
    public WIUpdateUserRank(
      int    iNewRank,
      string sSecurityToken,
      uint priority, uint maxRetries, uint retryInterval)
      : base(priority, maxRetries, retryInterval)
    {
      myNewRankID = iNewRank;
      mySecurityToken = sSecurityToken;
    }

    protected override object ExecNetworkWorkItem()
    {
      return this.UpdateProfile();
    }

    private bool UpdateProfile()
    {
      UserServices wsUsers= new UserServices();
      org.fentetix.cmcf.Util.FixUpWebSvc(wsUsers);
      wsUsers.updateUserRank(myNewRankID, mySecurityToken);
      // The result is true whenever updateUserRank returns; a failed call can only surface as an
      // exception.
      return true;
    }
  }
}

using System;
using System.Windows.Forms;
using org.fentetix.cmcf;
using org.fentetix.client.ws.UserAdminServices;

namespace org.fentetix.client.admin.workItems
{
	public class WIUpdateUserRankAdmin : NetworkWorkItem
	{
		private string myUserID;
		private string mySecurityToken;
		private int myNewRankID;

		public WIUpdateUserRankAdmin( string sUserID, int iNewRank, string sSecurityToken, uint priority, uint maxRetries, uint retryInterval) : base(priority,maxRetries,retryInterval)
		{
			this.myUserID = sUserID;
			this.myNewRankID = iNewRank;
			this.mySecurityToken = sSecurityToken;
		}

		override protected Object ExecNetworkWorkItem()
		{
			return this.UpdateProfile();
		}

		// Process:
		// This method calls the updateUserRank API method, passing in 
		// the user id, the new rank id and the given securityToken
		private bool UpdateProfile()
		{
			UserAdminServices svc = new UserAdminServices();

			// create the WS object, fix it up to work with OCMH
			Util.FixUpWebSvc(svc);

			// Run the network logic, we dont really need to handle the return

			svc.updateUserRank(this.myUserID, this.myNewRankID, mySecurityToken);

			return true;
		}
	}
}

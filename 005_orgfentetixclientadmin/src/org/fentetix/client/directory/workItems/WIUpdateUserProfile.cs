using System;
using org.fentetix.cmcf;
using org.fentetix.client.ws.UserAdminServices;

namespace org.fentetix.client.directory.workItems
{
	public class WIUpdateUserProfile : NetworkWorkItem
	{
		private user myUpdatedUser;

		public WIUpdateUserProfile( user newUser, uint priority, uint maxRetries, uint retryInterval) : base(priority,maxRetries,retryInterval)
		{
			this.myUpdatedUser = newUser;
		}

		override protected Object ExecNetworkWorkItem()
		{
			return this.UpdateUserProfile();
		}

		// Process:
		// This method takes the new user object from the directory 
		// pane and calls the updateUser API method, passing in 
		// the updated user object and the securityToken from the CMM
		private Object UpdateUserProfile()
		{
			UserAdminServices svc = new UserAdminServices();

			// create the WS object, fix it up to work with OCMH
			Util.FixUpWebSvc(svc);

			// Run the network logic, we dont really need to handle the return
			svc.updateUser(this.myUpdatedUser, CMCFManager.GetInstance().CMM.SecurityToken);
			return this.myUpdatedUser;
		}
	}
}

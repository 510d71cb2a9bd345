/*
 * Fetches the list of mobile carriers from the UserServices web service as a network work item,
 * passing the shared CMM security token and returning the reply unchanged.
 */
using org.fentetix.client.ws.UserServices;
using org.fentetix.cmcf;

namespace org.fentetix.client.common.workItems
{
	public class WIGetMobileCarriers : NetworkWorkItem
	{
		public WIGetMobileCarriers( uint priority,
			uint maxRetries, uint retryInterval )
			: base(priority, maxRetries, retryInterval)
		{
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetCarriers();
		}

		private object GetCarriers()
		{
			UserServices userServices = new UserServices();
			Util.FixUpWebSvc( userServices );
			return userServices.getCarriers( CMCFManager.GetInstance().CMM.SecurityToken );
		}
	}
}

/*
 * Sends system-level message text to the SystemMessageAPI setSystemMessage operation, using a
 * security token captured at construction. The method always returns null.
 */
using org.fentetix.cmcf;

namespace org.fentetix.client.admin.workItems
{
	public class WISetSystemEditor:NetworkWorkItem
	{
              private int myid;
        	  private string mymessagetext;
		  private string mysecurityToken;
		      
        
		public WISetSystemEditor
			(
			int id,
            string messagetext,
			uint priority,
			uint maxRetries,
			uint retryInterval
			)
			:
			base(priority, maxRetries, retryInterval)
		{
		    myid = id;
            mymessagetext = messagetext;
		    // Read once here; later token changes in CMCFManager do not affect this item.
		    mysecurityToken = CMCFManager.GetInstance().CMM.SecurityToken;
		}
        
		
		protected override object
		ExecNetworkWorkItem
		(
		)
      	

		{
			
			return AddSystemMessage();

			
		}
		private object
		AddSystemMessage
		(
		)
		{
			ws.SystemMessageAPI.SystemMessageAPIService wsService = 
				new ws.SystemMessageAPI.SystemMessageAPIService();
			
			Util.FixUpWebSvc(wsService);
			
			
			wsService.setSystemMessage(10,mymessagetext,mysecurityToken);

			// Completion handlers get null; only an exception signals failure.
			return null;
		}


	}
}

/*
 * Logs in to the query system over the network: when the base runs the network step, it builds a
 * QueryLoginManager and passes the stored user id, password and the controller's security token to
 * LoginLINXNCR, returning that result unchanged.
 */
using System.Windows.Forms;

using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

using org.fentetix.cmcf;
using org.fentetix.client.common;
using org.fentetix.client.ws;
using org.fentetix.client.query;

namespace org.fentetix.client.query.workItems {
	public class WILoginLINX : QuerySystemLoginWorkItem {
		private readonly string myQueryPassword;
		
		public WILoginLINX( string queryUserId , string queryPassword, CMMController cmm ) : base( ref cmm ) {	
			myQueryUserId = queryUserId;
			myQueryPassword = queryPassword;
		}

		// do network
		protected override object ExecNetworkWorkItem() {			
			return LoginLINX();
		}

		/// <summary>
		/// A new manager is created on each call, so this class keeps no manager between
		/// executions.
		/// </summary>
		private object LoginLINX() {
			QueryLoginManager QLMngr = new QueryLoginManager();			
			return QLMngr.LoginLINXNCR( myQueryUserId, myQueryPassword, myCmm.SecurityToken );
		}
	}
}

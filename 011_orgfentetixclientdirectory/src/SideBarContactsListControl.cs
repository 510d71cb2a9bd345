using System.Windows.Forms;
using System.Drawing;

using log4net;

using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.gui;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.directory
{
	/// <summary>
	/// Summary description for SideBarContactsListControl.
	/// </summary>
	public  class  SideBarContactsListControl : ContactsListControl
	{
		public SideBarContactsListControl()
		{
			// Do not audio/video mail options.
			// We don't need this for sidebar
			SideBarStyle = true;
			
			// No need to show offline users.
			ShowOfflineUsers = false;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SideBarContactsListControl));
			((System.ComponentModel.ISupportInitialize)(this.profileList)).BeginInit();
			this.SuspendLayout();
			// 
			// profileList
			// 
			this.profileList.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.profileList.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.profileList.PropBag = resources.GetString("profileList.PropBag");
			// 
			// SideBarContactsListControl
			// 
			this.Name = "SideBarContactsListControl";
			((System.ComponentModel.ISupportInitialize)(this.profileList)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Base control for admin panels. It tracks the current task, subtask and display status, and finds
 * the session's current agency when it is built. It has helpers that move list entries between an
 * "available" list box and a "selected" list box, and it can close the docking tab that hosts it.
 * Each resize calls the AnchorPanels hook so that subclasses can lay themselves out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using C1.Win.C1Command;
using C1.Win.C1Sizer;

using log4net;

using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.ws.SearchAPI;

namespace org.fentetix.client.admin
{
	/// <summary>
	/// Summary description for AdminPane.
	/// </summary>
	public class AdminPane : UserControl
	{
		private const string REFRESHING = "Refreshing...";
		private const string DEFAULT_TXT = "<DEFAULT>";

        private C1SizerLight c1SizerLight1;

        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// InitializeComponent sets this tooltip to be owner-drawn, to show at once, and to
		/// disappear after 30 seconds.
		/// </summary>
		protected internal CustomToolTip myToolTip;

		protected IButtonControl myDefaultButton = null;
        protected AdminDisplayStatus myDisplayStatus = AdminDisplayStatus.ReadOnly;

		protected AdminTasks myCurrentAdminTask = AdminTasks.NoTask;
		protected AdminSubTasks myCurrentAdminSubTask = AdminSubTasks.NoTask;
		protected Agency myCurrentAgency = null;

		private object myLockObject = new object();

		private System.ComponentModel.IContainer components = null;

		public AdminPane()
		{
			InitializeComponent();
			myCurrentAdminTask = AdminTasks.NoTask;
			// The agency is read once, here, so the field keeps this value until a subclass
			// assigns a new one.
			myCurrentAgency = CurrentAgency;
		}

		internal IButtonControl DefaultButton
		{
			get{return myDefaultButton;}
		}
		
		protected internal void CloseParentDockingTabPage()
		{
			// The check uses exact types, so a subclass of either docking class does not match and
			// the call does nothing.
			if (Parent.Parent.GetType() == typeof(C1DockingTab) 
				&& Parent.GetType() == typeof(C1DockingTabPage))
			{
				C1DockingTab tabs = (C1DockingTab) Parent.Parent;
				C1DockingTabPage tab = (C1DockingTabPage) Parent;

				tabs.Close(tab);
			}
		}

        protected AdminDisplayStatus DisplayStatus
        {
            get
            {
                return myDisplayStatus;
            }
            set
            {
				lock(myLockObject)
				{
					myDisplayStatus = value;
				}
            }
        }

		protected internal AdminTasks CurrentAdminTask
		{
			get
			{
				return myCurrentAdminTask;
			}
			set
			{
				lock (myLockObject)
				{
					myCurrentAdminTask = value;
				}
			}
		}

		protected AdminSubTasks CurrentAdminSubTask
		{
			get
			{
				return myCurrentAdminSubTask;
			}
			set
			{
				lock (myLockObject)
				{
					myCurrentAdminSubTask = value;
				}
			}
		}

        /// <summary>
        /// Called from the Resize handler, so an override runs on every size change.
        /// </summary>
        protected internal virtual void AnchorPanels()
        {
        }

		protected internal virtual void AnchorAdminPaneCtr()
		{
		}


		private void AdminPane_Resize(object sender, System.EventArgs e)
		{
			AnchorPanels();
		}

		/// <summary>
		/// The entry is added only if it is in neither box, which keeps one item out of both lists
		/// at once. Whether two entries count as the same depends on ListItem's equality. Errors
		/// are logged and not rethrown.
		/// </summary>
		protected internal void AddAvailableListBoxEntry(ListBox availableItemsListBox, 
			ListBox selectedItemsListBox, string entryName, string entryValue)
		{
			try
			{
				ListItem l = new ListItem(entryName, entryValue);
				if (!availableItemsListBox.Items.Contains(l) && !selectedItemsListBox.Items.Contains(l))
				{
					availableItemsListBox.Items.Add(l);
				}
			}
			catch (Exception e)
			{
				myLog.Error("AddListBoxEntry failed.", e);
			}
		}

		/// <summary>
		/// Moves an entry from listBox into addBox. A null listBox skips the removal, so the entry
		/// is just added to addBox.
		/// </summary>
		protected internal void SelectListBoxEntry(ListBox listBox, ListBox addBox, string entryName, string entryValue)
		{
			try
			{
				ListItem l = new ListItem(entryName, entryValue);
				if (listBox != null)
				{
					if (listBox.Items.Contains(l))
					{
						listBox.Items.Remove(l);
					}
				}
				if (!addBox.Items.Contains(l))
				{
					addBox.Items.Add(l);
				}
			}
			catch (Exception e)
			{
				myLog.Error("SelectListBoxEntry failed.", e);
			}
		}

		/// <summary>
		/// Does nothing unless the entry is currently in addBox. Otherwise it goes back to listBox
		/// once and is not added twice.
		/// </summary>
		protected internal void RemoveListBoxEntry(ListBox listBox, ListBox addBox, string entryName, string entryValue)
		{
			try
			{
				ListItem l = new ListItem(entryName, entryValue);
				if (addBox.Items.Contains(l))
				{
					addBox.Items.Remove(l);
					if (!listBox.Items.Contains(l))
						listBox.Items.Add(l);
				}
			}
			catch (Exception e)
			{
				myLog.Error("RemoveListBoxEntry failed.", e);
			}
		}

		private Agency CurrentAgency
		{
			get
			{
				try
				{
					// Does a linear search of the session's agency array by agencyId. It returns
					// null when the array is missing, when nothing matches, or when a cast or
					// lookup fails.
					Agency[] agencyList = (Agency[]) Session.GetInstance().Get("org.fentetix.client.allAgenciesList");
					string currentAgencyId = (string) Session.GetInstance()["org.fentetix.client.agencyId"];

					if (agencyList != null)
					{
						for (int i = 0; i < agencyList.Length; i++)
						{
							if (agencyList[i].agencyId == currentAgencyId)
							{
								return agencyList[i];
							}
						}
					}
				}
				catch (Exception e)
				{
					myLog.Error("CurrentAgency failed.", e);
				}
				return null;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The sizer was created with this container, so disposing the container disposes the
			// sizer as well.
			if( disposing )
			{
				if (components != null) 
                    components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.c1SizerLight1 = new C1.Win.C1Sizer.C1SizerLight(this.components);
            this.myToolTip = new org.fentetix.client.gui.CustomToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1SizerLight1
            // 
            this.c1SizerLight1.Enabled = false;
            // 
            // myToolTip
            // 
            this.myToolTip.AutoPopDelay = 30000;
            this.myToolTip.InitialDelay = 0;
            this.myToolTip.OwnerDraw = true;
            this.myToolTip.ReshowDelay = 0;
            this.myToolTip.ShowAlways = true;
            // 
            // AdminPane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AdminPane";
            this.Size = new System.Drawing.Size(512, 633);
            this.Resize += new System.EventHandler(this.AdminPane_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.c1SizerLight1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}

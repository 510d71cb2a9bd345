/*
 * Chat participant list built on ImprovedC1ListControl in AddItem mode, where each row's key is
 * the user name. The constructor turns the list's Click and DoubleClick into UserClicked and
 * UserDoubleClicked events that carry the key of the first selected row. Add and remove calls
 * identify rows by that same key, so callers pass plain user names throughout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using org.fentetix.client.gui;

namespace org.fentetix.client.messaging
{
	public class ChatUsersListing : UserControl
	{
		#region Event definitions and members
		#region Event: UserClicked

		public delegate void UserListingClickEventHandler(string userID);

		public event UserListingClickEventHandler UserClicked;

		#endregion
		#region Event: UserDoubleClicked

		public event UserListingClickEventHandler UserDoubleClicked;
		#endregion
		#endregion

		private org.fentetix.client.gui.ImprovedC1ListControl	myc1List;		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ChatUsersListing()
		{
			InitializeComponent();
			// These handlers can only be attached after InitializeComponent, because myc1List is
			// created there.
			this.myc1List.Click += new EventHandler(this.ChatUsersListing_Click);
			this.myc1List.DoubleClick += new EventHandler(this.myc1List_DoubleClick);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatUsersListing));
			C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
			this.myc1List = new org.fentetix.client.gui.ImprovedC1ListControl();
			((System.ComponentModel.ISupportInitialize)(this.myc1List)).BeginInit();
			this.SuspendLayout();
			// 
			// myc1List
			// 
			this.myc1List.AddItemSeparator = ';';
			this.myc1List.AllowColMove = false;
			this.myc1List.AllowColSelect = false;
			this.myc1List.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.myc1List.Caption = "";
			this.myc1List.CaptionHeight = 0;
			this.myc1List.CaptionStyle = style1;
			this.myc1List.ColumnCaptionHeight = 25;
			this.myc1List.ColumnFooterHeight = 17;
			this.myc1List.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
			this.myc1List.DeadAreaBackColor = System.Drawing.SystemColors.AppWorkspace;
			this.myc1List.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myc1List.EnableToolTip = false;
			this.myc1List.EvenRowStyle = style2;
			this.myc1List.ExtendRightColumn = true;
			this.myc1List.FooterStyle = style3;
			this.myc1List.HeadingStyle = style4;
			this.myc1List.HighLightRowStyle = style5;
			this.myc1List.Images.Add(((System.Drawing.Image)(resources.GetObject("myc1List.Images"))));
			this.myc1List.ItemHeight = 25;
			this.myc1List.Location = new System.Drawing.Point(0, 0);
			this.myc1List.MatchEntryTimeout = ((long)(2000));
			this.myc1List.Name = "myc1List";
			this.myc1List.OddRowStyle = style6;
			this.myc1List.PartialRightColumn = false;
			this.myc1List.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.myc1List.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.myc1List.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.myc1List.SelectedStyle = style7;
			this.myc1List.Size = new System.Drawing.Size(112, 424);
			this.myc1List.Style = style8;
			this.myc1List.TabIndex = 0;
			this.myc1List.Text = "myc1List";
			this.myc1List.PropBag = resources.GetString("myc1List.PropBag");
			// 
			// ChatUsersListing
			// 
			this.Controls.Add(this.myc1List);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ChatUsersListing";
			this.Size = new System.Drawing.Size(112, 424);
			((System.ComponentModel.ISupportInitialize)(this.myc1List)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region This is the interesting bottom part!


		/// <summary>
		/// Applies the shared C1 list look in single-selection mode, so SelectedItemsKeys holds at
		/// most the one clicked row.
		/// </summary>
		public void SetListLook()
		{
			org.fentetix.client.gui.Utils.SetC1ListLook( myc1List, true, C1.Win.C1List.SelectionModeEnum.Single );
		}

		/// <summary>
		/// Display text is "user/agency" when agency is non-empty, else just user; the key is
		/// always the bare user name. For example, AddUser("bob", "ops") shows "bob/ops" under key
		/// "bob", and RemoveUser("bob") removes that row.
		/// </summary>
		public void AddUser(string user, string agency)
		{
			if (agency != null && agency != String.Empty)
			{
				myc1List.AddItem(user,new string[]{user+"/"+agency},user);			
			}
			else
			{
				myc1List.AddItem(user,new string[]{user},user);	//Key is used for user identification when data comes on
			}
		}

		public void RemoveUser(string user)
		{
			myc1List.RemoveItem(user);
		}

		private void ChatUsersListing_Click(object sender, EventArgs e)
		{
			//this will raise the user clicked event
			if (UserClicked != null) 
			{
				// Takes the first selected key; a null or empty key raises no event.
				string userID = myc1List.SelectedItemsKeys[0];

				if( userID != null && userID != String.Empty)
				{
					UserClicked( userID );
				}
			}
		}

		private void myc1List_DoubleClick(object sender, EventArgs e)
		{
			//this will raise the user double clicked event
			if (UserDoubleClicked != null) 
			{
				// Same key lookup and empty-key guard as the single-click handler.
				string userID = myc1List.SelectedItemsKeys[0];

				if( userID != null && userID != String.Empty)
				{
					UserDoubleClicked( userID );
				}
			}
		}

		/// <summary>
		/// Passes straight through to the inner list; ChatRoomSplitter's designer turns it on.
		/// </summary>
		public bool EnableToolTip
		{
			get
			{
				return myc1List.EnableToolTip;
			}
			set
			{
				myc1List.EnableToolTip = value;
			}
		}

		#endregion
	}
}

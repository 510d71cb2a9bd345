/*
 * Composite chat view: a read-only rich text area fills the middle, framed by 8-pixel padding
 * panels, with the user list docked on the right and a splitter between them. Each public method
 * forwards to either the text area or the user list. MakeOneToOne and MakeChatRoom switch the
 * layout by toggling the list and splitter visibility.
 */
using System;
using System.Windows.Forms;
namespace org.fentetix.client.messaging
{
	public class ChatRoomSplitter : UserControl
	{
		private Panel pnlTopPadding;
		private Panel pnlBottomPadding;
		private Panel pnlLeftPadding;
		private Splitter splitter;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ChatUsersListing ctrUserListing;
		private System.Windows.Forms.Panel pnlRightPadding;
		private ScrollingRichTextBox rtbChatArea;
		
		public ChatRoomSplitter()
		{
			InitializeComponent();
		}

		public ChatUsersListing UserListing
		{
			get
			{
				return ctrUserListing;	
			}
		}

		/// <summary>
		/// Hides both the splitter and the user list, so the Fill-docked text area widens across
		/// the freed space.
		/// </summary>
		public void MakeOneToOne()
		{
			splitter.Visible            = false;
			ctrUserListing.Visible      = false;
		}

		/// <summary>
		/// Reapplies the list styling and shows the list, but shows the splitter only when
		/// oneToOneMode is true. With false, the splitter keeps its current visibility, so after
		/// MakeOneToOne the list reappears without a splitter.
		/// </summary>
		public void MakeChatRoom(bool oneToOneMode)
		{
			ctrUserListing.SetListLook();

			if (!ctrUserListing.Visible)
			{
				ctrUserListing.Visible      = true;
			}
			if (oneToOneMode)
			{
				splitter.Visible        = true; //we can include this statement because if it is a public chat room
															//the splitter visibility is to false by default
			}
		}

		public void AddMsg(string text)
		{
			rtbChatArea.AppendText(text);
		}

		public void Clear()
		{
			rtbChatArea.Clear();
		}

		public void AddUser(string user, string agency)
		{
			ctrUserListing.AddUser(user, agency);
		}

		public void RemoveUser(string user)
		{
			ctrUserListing.RemoveUser(user);
		}

		/// <summary>
		/// Both this and IsScrolledToBottom delegate to ScrollingRichTextBox, letting callers test
		/// the position before appending and scroll afterwards.
		/// </summary>
		public void ScrollToBottomOfText()
		{
			rtbChatArea.ScrollToBottom();
		}

		public bool IsScrolledToBottom
		{
			get
			{
				return rtbChatArea.IsScrolledToBottom;
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlTopPadding = new System.Windows.Forms.Panel();
			this.pnlBottomPadding = new System.Windows.Forms.Panel();
			this.pnlLeftPadding = new System.Windows.Forms.Panel();
			this.splitter = new System.Windows.Forms.Splitter();
			this.pnlRightPadding = new System.Windows.Forms.Panel();
			this.rtbChatArea = new org.fentetix.client.messaging.ScrollingRichTextBox();
			this.ctrUserListing = new org.fentetix.client.messaging.ChatUsersListing();
			this.SuspendLayout();
			// 
			// pnlTopPadding
			// 
			this.pnlTopPadding.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTopPadding.Location = new System.Drawing.Point(0, 0);
			this.pnlTopPadding.Name = "pnlTopPadding";
			this.pnlTopPadding.Size = new System.Drawing.Size(583, 8);
			this.pnlTopPadding.TabIndex = 14;
			// 
			// pnlBottomPadding
			// 
			this.pnlBottomPadding.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomPadding.Location = new System.Drawing.Point(0, 244);
			this.pnlBottomPadding.Name = "pnlBottomPadding";
			this.pnlBottomPadding.Size = new System.Drawing.Size(583, 8);
			this.pnlBottomPadding.TabIndex = 15;
			// 
			// pnlLeftPadding
			// 
			this.pnlLeftPadding.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeftPadding.Location = new System.Drawing.Point(0, 8);
			this.pnlLeftPadding.Name = "pnlLeftPadding";
			this.pnlLeftPadding.Size = new System.Drawing.Size(8, 236);
			this.pnlLeftPadding.TabIndex = 19;
			// 
			// splitter
			// 
			this.splitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter.Location = new System.Drawing.Point(449, 8);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(8, 236);
			this.splitter.TabIndex = 18;
			this.splitter.TabStop = false;
			// 
			// pnlRightPadding
			// 
			this.pnlRightPadding.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRightPadding.Location = new System.Drawing.Point(575, 8);
			this.pnlRightPadding.Name = "pnlRightPadding";
			this.pnlRightPadding.Size = new System.Drawing.Size(8, 236);
			this.pnlRightPadding.TabIndex = 16;
			// 
			// rtbChatArea
			// 
			this.rtbChatArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbChatArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtbChatArea.Location = new System.Drawing.Point(8, 8);
			this.rtbChatArea.MaxLength = 2000000;
			this.rtbChatArea.Name = "rtbChatArea";
			this.rtbChatArea.ReadOnly = true;
			this.rtbChatArea.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.rtbChatArea.ScrollToBottomOnResize = false;
			this.rtbChatArea.Size = new System.Drawing.Size(441, 236);
			this.rtbChatArea.TabIndex = 20;
			this.rtbChatArea.TabStop = false;
			this.rtbChatArea.Text = "";
			// 
			// ctrUserListing
			// 
			this.ctrUserListing.Dock = System.Windows.Forms.DockStyle.Right;
			this.ctrUserListing.EnableToolTip = true;
			this.ctrUserListing.Location = new System.Drawing.Point(457, 8);
			this.ctrUserListing.Name = "ctrUserListing";
			this.ctrUserListing.Size = new System.Drawing.Size(118, 236);
			this.ctrUserListing.TabIndex = 17;
			// 
			// ChatRoomSplitter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.rtbChatArea);
			this.Controls.Add(this.pnlLeftPadding);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.ctrUserListing);
			this.Controls.Add(this.pnlRightPadding);
			this.Controls.Add(this.pnlBottomPadding);
			this.Controls.Add(this.pnlTopPadding);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.Name = "ChatRoomSplitter";
			this.Size = new System.Drawing.Size(583, 252);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

/*
 * Lets an administrator view and edit a stored message, either the system-wide one or one
 * agency's, in a multiline text box. On load, the agency combo is filled from the roles and agency
 * list held in the Session. Each change of selection queues a fetch work item on the CMCF queue,
 * and its completion handler writes the message text into the box. Modify unlocks the box, and
 * Save queues a matching store work item whose handlers report the outcome through labels. System
 * and agency requests follow parallel paths, chosen by whether the combo value equals the
 * SYSTEM_LEVEL sentinel.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.admin
{
	public class MessageEditorPane : AdminPane
	{
	    private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
	    #region Constants
	    /// <summary>
	    /// Used as both the display text and the value of the combo's first entry; GetText and
	    /// cmdSave_Click compare SelectedValue against it to choose system or agency work items.
	    /// </summary>
	    const string SYSTEM_LEVEL = "<SYSTEM>";
	    #endregion

        #region fields
		/// <summary>
		/// Set only on an agency-level save, to the agency id that was sent with the message.
		/// </summary>
		private string myagencyId;
	    #endregion fields

        #region constructor
		public MessageEditorPane()
		{
			InitializeComponent();
		}
		#endregion constructor

		#region Event Handlers

		/// <summary>
		/// Editing and both action buttons start disabled, so the message stays read-only until
		/// Modify is clicked.
		/// </summary>
		private void MessageEditorPane_Load(object sender, EventArgs e)
		{
		    try
		    {
                txtmessage.Enabled = false;

				cmdSave.Enabled = false;
                cmdClear.Enabled = false;

				SetC1ControlsLook();
				GetAllAgencies();

                cboAgency.Enabled = true;
            }
            catch (Exception ex)
            {
                myLog.Error("Load failed", ex);
            }
		}

	    private void SetC1ControlsLook()
	    {
	        Utils.SetC1CboLook(cboAgency);
	    }

		private void cmdClear_Click(object sender, EventArgs e)
		{
            lbl1.Visible = false;
			cmdSave.Enabled = false;
			GetText(sender);
			labelmsg2.ForeColor = Color.Red;
			labelmsg2.Text= "Type Message";		
            cmdSave.Enabled = true;
		}
		
		#endregion event handlers


		#region private methods

        /// <summary>
        /// Builds the combo list from Session data; nothing is populated when the agency list is
        /// missing. A user whose roles contain "agency administrator" (trimmed and upper-cased
        /// before comparing) gets one entry for their own agency. Everyone else gets the system
        /// entry plus every agency, so 3 agencies give an array of 4 with the sentinel at index 0.
        /// </summary>
        private void GetAllAgencies()
        {
            ArrayList userRoles = Session.GetInstance().Get("org.fentetix.client.query.userRoles") as ArrayList;
			bool hasSysAdminRole = false;
			bool hasAgenyAdminRole = false;
			if (userRoles != null)
			{
				foreach (var role in userRoles )
				{
					if(role.ToString().Trim().ToUpper() == "AGENCY ADMINISTRATOR")
						hasAgenyAdminRole = true;
				}
			}
            ws.SearchAPI.Agency[] allAgencies = Session.GetInstance().Get("org.fentetix.client.allAgenciesList") as ws.SearchAPI.Agency[];
            if (allAgencies != null)
            {
                ListItem[] agencies = null;
				if(!hasSysAdminRole && hasAgenyAdminRole)
				{
					agencies = new ListItem[1];
					// The user's own agency id is matched against each agency and the loop stops
					// at the first match.
					string authUserAgencyId = (string)Session.GetInstance()["org.fentetix.client.agencyId"];
					foreach (var agency in allAgencies)
					{
						if (agency.agencyId == authUserAgencyId)
						{
							agencies[0] = new ListItem(
								agency.agencyName, agency.agencyId);
							break;
						}
					}
	 			}
				else
				{
					agencies = new ListItem[allAgencies.Length + 1];
					agencies[0] = new ListItem(SYSTEM_LEVEL, SYSTEM_LEVEL);
					int cnt = 1;
					foreach (var agency in allAgencies)
					{
						agencies[cnt] = new ListItem(
							agency.agencyName, agency.agencyId);
						cnt++;
	
					}				
				}
                Utils.PopulateC1Cbo(cboAgency, agencies);
                // Index 0 is either the user's only agency or the system sentinel, so that entry
                // becomes the initial value that GetText reads.
                cboAgency.SelectedIndex = 0;
            }
        }

        private void populateC1Cbo(C1.Win.C1List.C1Combo cboAgency, ListItem[] agencyLst)
		{
			cboAgency.DataSource = agencyLst;	
		}
		
        /// <summary>
        /// Reloads the message whenever the combo text changes, so each new selection fetches that
        /// agency's message or the system message.
        /// </summary>
        private void cboAgency_TextChanged(object sender, EventArgs e)
        {
            GetText(sender);
        }

		/// <summary>
		/// Queues an asynchronous fetch and returns immediately; the text box is filled later by
		/// the matching OnWorkItemComplete handler. It is also called from cmdClear_Click, which
		/// reloads the stored text and discards unsaved edits.
		/// </summary>
		private void GetText(object sender)
		{
		    try
		    {
                if (cboAgency.SelectedValue.ToString() == SYSTEM_LEVEL)
                {
                    WIGetSystemEditor wiGetsystemeditor = new WIGetSystemEditor(5, 1, 1);
                    wiGetsystemeditor.OnWorkItemComplete += wiGetsystemeditor_OnWorkItemComplete;
                    wiGetsystemeditor.OnWorkItemFailed += wiGetsystemeditor_OnWorkItemFailed;
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetsystemeditor);
                }
                else
                {
                    lblms.Text = "Processing....";
                    var cbo = cboAgency;
                    string agencyId = (string)cbo.SelectedValue;
                    WIGetMessageEditor wiGetMessageEditor = new WIGetMessageEditor(agencyId, 5, 1, 1);
                    wiGetMessageEditor.OnWorkItemComplete += wiGetMessageEditor_OnWorkItemComplete;
                    wiGetMessageEditor.OnWorkItemFailed += wiGetMessageEditor_OnWorkItemFailed;
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetMessageEditor);
                    lblms.Text = "";
                }
		    }
            catch (Exception ex)
            {
                myLog.Error("Get text failed", ex);
            }
		}

        private void wiGetsystemeditor_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            MessageBox.Show("Selection Failed");
        }

        /// <summary>
        /// A null result means nothing is stored, so the box shows a placeholder instead. Otherwise
        /// the handler scans the returned messages and shows the one with id 10, the same 10 that
        /// the save work items receive. If several match, the last one wins.
        /// </summary>
        void wiGetsystemeditor_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                if(e.Result == null)
                {
                    lblms.Visible = false;
                    txtmessage.Text = "No System Messages";
                    return;
                }
    
                if (e.Result != null)
                {
                    var result = (ws.SystemMessageAPI.Message[])e.Result;
                    foreach (ws.SystemMessageAPI.Message mydetails in result)
                    {
                        if (mydetails.id == 10)
                        {
                            string resultText = mydetails.messageRawText;
                            if(resultText != null)
                            {
                                // A multiline TextBox breaks lines only on CRLF, so bare LF
                                // characters from the service are widened to show on separate
                                // lines.
                                resultText = resultText.Replace("\n", "\r\n");
                            }
                            txtmessage.Text = resultText;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Get system message failed", ex);
            }
        }

        private void wiGetMessageEditor_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            MessageBox.Show("Search Failed");

        }
        /// <summary>
        /// Mirrors the system handler for agency messages, with a different placeholder and log
        /// text.
        /// </summary>
        void wiGetMessageEditor_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                if (e.Result == null)
                {
                    lblms.Visible = false;
                    txtmessage.Text = "No Messages";
                    return;
                }
    
                if (e.Result != null)
                {
                    var result = (ws.SystemMessageAPI.Message[])e.Result;
                    foreach (ws.SystemMessageAPI.Message mydetails in result)
                    {
                        if (mydetails.id == 10)
                        {
                            string resultText = mydetails.messageRawText;
                            if (resultText != null)
                            {
                                resultText = resultText.Replace("\n", "\r\n");
                            }
                            txtmessage.Text = resultText;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Get message failed", ex);
            }
        }

		/// <summary>
		/// Sends the current text box contents under id 10. Routing depends on the combo value: the
		/// sentinel goes to WISetSystemEditor, and anything else is treated as an agency id for
		/// WISetMessages. Success or failure is reported later by the handlers wired here.
		/// </summary>
		private void cmdSave_Click(object sender, EventArgs e)
		{
		     try
		     {
                 if (cboAgency.SelectedValue.ToString() == SYSTEM_LEVEL)
                 {
                     WISetSystemEditor wiSetSystemEditor = new WISetSystemEditor(10, txtmessage.Text, 5, 1, 1);
                     wiSetSystemEditor.OnWorkItemComplete += wisetsystemeditor_OnWorkItemComplete;
                     wiSetSystemEditor.OnWorkItemFailed += wisetsystemeditor_OnWorkItemFailed;
					 CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiSetSystemEditor);
				}
                 else 
                 {
                     myagencyId = (string) cboAgency.SelectedValue;
                     WISetMessages wiSetMessages = new WISetMessages(myagencyId, 10, txtmessage.Text, 5, 1, 1);
                     wiSetMessages.OnWorkItemComplete += wisetmessages_OnWorkItemComplete;
                     wiSetMessages.OnWorkItemFailed += wisetmessages_OnWorkItemFailed;
					 CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiSetMessages);
				}
                // The "Type Message" prompt set by Cancel is hidden as soon as a save is queued.
                labelmsg2.Visible = false;
            }
            catch (Exception ex)
            {
                myLog.Error("Save failed", ex);
            }

		}

        /// <summary>
        /// Failure leaves Save and Cancel enabled so the user can retry; Cancel hides this label
        /// again.
        /// </summary>
        private void wisetsystemeditor_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            if((string)txtmessage.Text != null)
            {
                lbl1.Visible = true;
                lbl1.Text = "Save Message Failed";
            }
        }

        /// <summary>
        /// After a successful save, both buttons are disabled until Modify is clicked again.
        /// </summary>
        void wisetsystemeditor_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            if ((string)txtmessage.Text != null)
            {
                lblmsg2.Text = "Message Saved";
                cmdSave.Enabled = false;
                cmdClear.Enabled = false;
           }
        }

        private void wisetmessages_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            if ((string)txtmessage.Text != null)
            {
                lbl1.Visible = true;
                lbl1.Text = "Save Message Failed";
            }
        }

        void wisetmessages_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            if ((string)txtmessage.Text != null)
            {
                lblmsg2.Text = "Message Saved";
                cmdSave.Enabled = false;
                cmdClear.Enabled = false;
            }
        }

		/// <summary>
		/// Unlocks the text box and both buttons. Select(1,100) starts at the second character and
		/// is clamped to the text length when the text is shorter.
		/// </summary>
		private void cmdModify_Click(object sender, EventArgs e)
		{
				txtmessage.Enabled = true;
				cmdSave.Enabled = true;
				txtmessage.Select(1,100);
                cmdClear.Enabled = true;
				if((string)txtmessage.Text == null)
				{
					cmdSave.Enabled = false;
				}
		}

		#endregion private methods

		#region Component Designer generated code

		/// <summary>
		/// Status labels used by the code are lblms for fetch progress, labelmsg2 for the red
		/// Cancel prompt, lbl1 for save failure and lblmsg2 for save success.
		/// </summary>
		private System.Windows.Forms.GroupBox grpmessages;
        private System.Windows.Forms.TextBox txtmessage;
		private C1.Win.C1List.C1Combo cboAgency;
        private GraphicalButton cmdClear;
        private GraphicalButton cmdSave;
        private GraphicalButton cmdModify;
        private Label lblAgency;
        private Label lbl1msg;
		private Label lblms;
		private Label lblsms;
		private Label lbl2;
		private Label lbl1;
		private Label label1;
		private Label lblmsg2;
        private Label labelmsg2;
		#endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components before the base control disposes itself and its
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageEditorPane));
			C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
			C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
			this.grpmessages = new System.Windows.Forms.GroupBox();
			this.labelmsg2 = new System.Windows.Forms.Label();
			this.lblmsg2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lbl2 = new System.Windows.Forms.Label();
			this.lbl1 = new System.Windows.Forms.Label();
			this.lblsms = new System.Windows.Forms.Label();
			this.lblms = new System.Windows.Forms.Label();
			this.lbl1msg = new System.Windows.Forms.Label();
			this.lblAgency = new System.Windows.Forms.Label();
			this.cmdClear = new org.fentetix.client.gui.GraphicalButton();
			this.cmdSave = new org.fentetix.client.gui.GraphicalButton();
			this.cmdModify = new org.fentetix.client.gui.GraphicalButton();
			this.txtmessage = new System.Windows.Forms.TextBox();
			this.cboAgency = new C1.Win.C1List.C1Combo();
			this.grpmessages.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboAgency)).BeginInit();
			this.SuspendLayout();
			// 
			// grpmessages
			// 
			this.grpmessages.Controls.Add(this.labelmsg2);
			this.grpmessages.Controls.Add(this.lblmsg2);
			this.grpmessages.Controls.Add(this.label1);
			this.grpmessages.Controls.Add(this.lbl2);
			this.grpmessages.Controls.Add(this.lbl1);
			this.grpmessages.Controls.Add(this.lblsms);
			this.grpmessages.Controls.Add(this.lblms);
			this.grpmessages.Controls.Add(this.lbl1msg);
			this.grpmessages.Controls.Add(this.lblAgency);
			this.grpmessages.Controls.Add(this.cmdClear);
			this.grpmessages.Controls.Add(this.cmdSave);
			this.grpmessages.Controls.Add(this.cmdModify);
			this.grpmessages.Controls.Add(this.txtmessage);
			this.grpmessages.Controls.Add(this.cboAgency);
			this.grpmessages.Location = new System.Drawing.Point(3, 12);
			this.grpmessages.Name = "grpmessages";
			this.grpmessages.Size = new System.Drawing.Size(499, 607);
			this.grpmessages.TabIndex = 0;
			this.grpmessages.TabStop = false;
			this.grpmessages.Text = "Messages";
			// 
			// labelmsg2
			// 
			this.labelmsg2.AutoSize = true;
			this.labelmsg2.Location = new System.Drawing.Point(145, 100);
			this.labelmsg2.Name = "labelmsg2";
			this.labelmsg2.Size = new System.Drawing.Size(0, 24);
			this.labelmsg2.TabIndex = 15;
			// 
			// lblmsg2
			// 
			this.lblmsg2.AutoSize = true;
			this.lblmsg2.Location = new System.Drawing.Point(144, 469);
			this.lblmsg2.Name = "lblmsg2";
			this.lblmsg2.Size = new System.Drawing.Size(0, 24);
			this.lblmsg2.TabIndex = 14;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 101);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 24);
			this.label1.TabIndex = 13;
			this.label1.Text = "Messages:";
			// 
			// lbl2
			// 
			this.lbl2.AutoSize = true;
			this.lbl2.Location = new System.Drawing.Point(234, 468);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(0, 24);
			this.lbl2.TabIndex = 12;
			// 
			// lbl1
			// 
			this.lbl1.AutoSize = true;
			this.lbl1.Location = new System.Drawing.Point(38, 468);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(0, 24);
			this.lbl1.TabIndex = 11;
			// 
			// lblsms
			// 
			this.lblsms.AutoSize = true;
			this.lblsms.Location = new System.Drawing.Point(200, 58);
			this.lblsms.Name = "lblsms";
			this.lblsms.Size = new System.Drawing.Size(0, 24);
			this.lblsms.TabIndex = 10;
			// 
			// lblms
			// 
			this.lblms.AutoSize = true;
			this.lblms.Location = new System.Drawing.Point(167, 44);
			this.lblms.Name = "lblms";
			this.lblms.Size = new System.Drawing.Size(0, 24);
			this.lblms.TabIndex = 9;
			// 
			// lbl1msg
			// 
			this.lbl1msg.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
			this.lbl1msg.AutoSize = true;
			this.lbl1msg.Location = new System.Drawing.Point(244, 49);
			this.lbl1msg.Name = "lbl1msg";
			this.lbl1msg.Size = new System.Drawing.Size(0, 24);
			this.lbl1msg.TabIndex = 8;
			// 
			// lblAgency
			// 
			this.lblAgency.AutoSize = true;
			this.lblAgency.Location = new System.Drawing.Point(6, 44);
			this.lblAgency.Name = "lblAgency";
			this.lblAgency.Size = new System.Drawing.Size(80, 24);
			this.lblAgency.TabIndex = 7;
			this.lblAgency.Text = "Agency:";
			// 
			// cmdClear
			// 
			this.cmdClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClear.BackColor = System.Drawing.SystemColors.Control;
			this.cmdClear.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			this.cmdClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdClear.HotTracking = true;
			this.cmdClear.Location = new System.Drawing.Point(345, 519);
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.ShowFocusRect = false;
			this.cmdClear.Size = new System.Drawing.Size(119, 56);
			this.cmdClear.TabIndex = 6;
			this.cmdClear.Text = "Cancel";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSave.BackColor = System.Drawing.SystemColors.Control;
			this.cmdSave.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			this.cmdSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdSave.HotTracking = true;
			this.cmdSave.Location = new System.Drawing.Point(189, 519);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.ShowFocusRect = false;
			this.cmdSave.Size = new System.Drawing.Size(122, 56);
			this.cmdSave.TabIndex = 5;
			this.cmdSave.Text = "Save";
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdModify
			// 
			this.cmdModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdModify.BackColor = System.Drawing.SystemColors.Control;
			this.cmdModify.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPToolbarButton;
			this.cmdModify.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdModify.HotTracking = true;
			this.cmdModify.Location = new System.Drawing.Point(22, 519);
			this.cmdModify.Name = "cmdModify";
			this.cmdModify.ShowFocusRect = false;
			this.cmdModify.Size = new System.Drawing.Size(126, 56);
			this.cmdModify.TabIndex = 4;
			this.cmdModify.Text = "Modify";
			this.cmdModify.Click += new System.EventHandler(this.cmdModify_Click);
			// 
			// txtmessage
			// 
			this.txtmessage.Location = new System.Drawing.Point(21, 137);
			this.txtmessage.Multiline = true;
			this.txtmessage.Name = "txtmessage";
			this.txtmessage.Size = new System.Drawing.Size(469, 314);
			this.txtmessage.TabIndex = 2;
			// 
			// cboAgency
			// 
			this.cboAgency.AddItemSeparator = ';';
			this.cboAgency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cboAgency.Caption = "";
			this.cboAgency.CaptionHeight = 17;
			this.cboAgency.CaptionStyle = style1;
			this.cboAgency.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.cboAgency.ColumnCaptionHeight = 17;
			this.cboAgency.ColumnFooterHeight = 17;
			this.cboAgency.ContentHeight = 24;
			this.cboAgency.DeadAreaBackColor = System.Drawing.Color.Empty;
			this.cboAgency.EditorBackColor = System.Drawing.SystemColors.Window;
			this.cboAgency.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboAgency.EditorForeColor = System.Drawing.SystemColors.WindowText;
			this.cboAgency.EditorHeight = 24;
			this.cboAgency.EvenRowStyle = style2;
			this.cboAgency.FlatStyle = C1.Win.C1List.FlatModeEnum.Standard;
			this.cboAgency.FooterStyle = style3;
			this.cboAgency.GapHeight = 2;
			this.cboAgency.HeadingStyle = style4;
			this.cboAgency.HighLightRowStyle = style5;
			this.cboAgency.Images.Add(((System.Drawing.Image)(resources.GetObject("cboAgency.Images"))));
			this.cboAgency.ItemHeight = 15;
			this.cboAgency.Location = new System.Drawing.Point(92, 43);
			this.cboAgency.MatchEntryTimeout = ((long)(2000));
			this.cboAgency.MaxDropDownItems = ((short)(5));
			this.cboAgency.MaxLength = 32767;
			this.cboAgency.MouseCursor = System.Windows.Forms.Cursors.Default;
			this.cboAgency.Name = "cboAgency";
			this.cboAgency.OddRowStyle = style6;
			this.cboAgency.PartialRightColumn = false;
			this.cboAgency.RowDivider.Color = System.Drawing.Color.DarkGray;
			this.cboAgency.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
			this.cboAgency.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.cboAgency.SelectedStyle = style7;
			this.cboAgency.Size = new System.Drawing.Size(398, 30);
			this.cboAgency.Style = style8;
			this.cboAgency.TabIndex = 1;
			this.cboAgency.TextChanged += new System.EventHandler(this.cboAgency_TextChanged);
			this.cboAgency.PropBag = resources.GetString("cboAgency.PropBag");
			// 
			// MessageEditorPane
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpmessages);
			this.Name = "MessageEditorPane";
			this.Load += new System.EventHandler(this.MessageEditorPane_Load);
			this.grpmessages.ResumeLayout(false);
			this.grpmessages.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboAgency)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
	}
}

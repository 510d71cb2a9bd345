using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace org.fentetix.client.query
{
    partial class QueryResult
    {
        #region Event Handling

        private DetailsButtonClickedEventHandler k = null;
        public event DetailsButtonClickedEventHandler DetailsButtonClicked
        {
            add { lock (this) { k += value; } }
            remove { lock (this) { k -= value; } }
        }

        private ResubmitButtonClickedEventHandler l = null;
        public event ResubmitButtonClickedEventHandler ResubmitButtonClicked
        {
            add { lock (this) { l += value; } }
            remove { lock (this) { l -= value; } }
        }

        private DeleteButtonClickedEventHandler m = null;
        public event DeleteButtonClickedEventHandler DeleteButtonClicked
        {
            add { lock (this) { m += value; } }
            remove { lock (this) { m -= value; } }
        }

        private KeepButtonClickedEventHandler n = null;
        public event KeepButtonClickedEventHandler KeepButtonClicked
        {
            add { lock (this) { n += value; } }
            remove { lock (this) { n -= value; } }
        }
        #endregion


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryResult));
            this.mybtnResubmit = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.mybtnDetails = new System.Windows.Forms.Button();
            this.chkKeep = new System.Windows.Forms.CheckBox();
            this.mylblLocalCount = new System.Windows.Forms.Label();
            this.mylblDMVCount = new System.Windows.Forms.Label();
            this.mylblQuery = new System.Windows.Forms.Label();
            this.mylblNCICCount = new System.Windows.Forms.Label();
            this.mylblStatus = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mylblQueryLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mylblSource = new System.Windows.Forms.Label();
            this.mylblViewed = new System.Windows.Forms.Label();
            this.c1Sizer1 = new C1.Win.C1Sizer.C1Sizer();
            this.flpQueryImages = new System.Windows.Forms.FlowLayoutPanel();
            this.hitsDisplay = new System.Windows.Forms.RichTextBox();
            this.btnLocal = new System.Windows.Forms.Button();
            this.btnDMV = new System.Windows.Forms.Button();
            this.btnNCIC = new System.Windows.Forms.Button();
            this.mylblInterlock = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mybtnResubmit
            // 
            this.mybtnResubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.mybtnResubmit.Location = new System.Drawing.Point(4, 118);
            this.mybtnResubmit.Name = "mybtnResubmit";
            this.mybtnResubmit.Size = new System.Drawing.Size(112, 56);
            this.mybtnResubmit.TabIndex = 33;
            this.mybtnResubmit.Text = "Resubmit";
            this.mybtnResubmit.Click += new System.EventHandler(this.mybtnResubmit_Click);
            this.mybtnResubmit.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.mybtnResubmit_PreviewKeyDown);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdDelete.Location = new System.Drawing.Point(121, 118);
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.Size = new System.Drawing.Size(110, 56);
            this.cmdDelete.TabIndex = 35;
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            this.cmdDelete.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cmdDelete_PreviewKeyDown);
            // 
            // mybtnDetails
            // 
            this.mybtnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mybtnDetails.Enabled = false;
            this.mybtnDetails.Location = new System.Drawing.Point(346, 118);
            this.mybtnDetails.Name = "mybtnDetails";
            this.mybtnDetails.Size = new System.Drawing.Size(112, 56);
            this.mybtnDetails.TabIndex = 19;
            this.mybtnDetails.Text = "Details";
            this.mybtnDetails.UseVisualStyleBackColor = false;
            this.mybtnDetails.Click += new System.EventHandler(this.mybtnDetails_Click);
            this.mybtnDetails.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.mybtnResubmit_PreviewKeyDown);
            // 
            // chkKeep
            // 
            this.chkKeep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkKeep.AutoEllipsis = true;
            this.chkKeep.Location = new System.Drawing.Point(239, 118);
            this.chkKeep.Name = "chkKeep";
            this.chkKeep.Size = new System.Drawing.Size(100, 56);
            this.chkKeep.TabIndex = 34;
            this.chkKeep.Text = "Keep";
            this.chkKeep.UseVisualStyleBackColor = true;
            this.chkKeep.CheckedChanged += new System.EventHandler(this.chkKeep_CheckedChanged);
            // 
            // mylblLocalCount
            // 
            this.mylblLocalCount.AutoSize = true;
            this.mylblLocalCount.Location = new System.Drawing.Point(257, 90);
            this.mylblLocalCount.Name = "mylblLocalCount";
            this.mylblLocalCount.Size = new System.Drawing.Size(23, 25);
            this.mylblLocalCount.TabIndex = 30;
            this.mylblLocalCount.Text = "0";
            // 
            // mylblDMVCount
            // 
            this.mylblDMVCount.AutoSize = true;
            this.mylblDMVCount.Location = new System.Drawing.Point(159, 90);
            this.mylblDMVCount.Name = "mylblDMVCount";
            this.mylblDMVCount.Size = new System.Drawing.Size(23, 25);
            this.mylblDMVCount.TabIndex = 31;
            this.mylblDMVCount.Text = "0";
            // 
            // mylblQuery
            // 
            this.mylblQuery.AutoEllipsis = true;
            this.mylblQuery.Location = new System.Drawing.Point(84, 4);
            this.mylblQuery.Name = "mylblQuery";
            this.mylblQuery.Size = new System.Drawing.Size(368, 28);
            this.mylblQuery.TabIndex = 9;
            this.mylblQuery.Text = "Query String";
            // 
            // mylblNCICCount
            // 
            this.mylblNCICCount.AutoSize = true;
            this.mylblNCICCount.Location = new System.Drawing.Point(74, 90);
            this.mylblNCICCount.Name = "mylblNCICCount";
            this.mylblNCICCount.Size = new System.Drawing.Size(23, 25);
            this.mylblNCICCount.TabIndex = 29;
            this.mylblNCICCount.Text = "0";
            // 
            // mylblStatus
            // 
            this.mylblStatus.AutoEllipsis = true;
            this.mylblStatus.Location = new System.Drawing.Point(84, 62);
            this.mylblStatus.Name = "mylblStatus";
            this.mylblStatus.Size = new System.Drawing.Size(374, 27);
            this.mylblStatus.TabIndex = 2;
            this.mylblStatus.Text = "Pending Submission";
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.Location = new System.Drawing.Point(4, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 27);
            this.label2.TabIndex = 1;
            this.label2.Text = "Status:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mylblQueryLbl
            // 
            this.mylblQueryLbl.AutoEllipsis = true;
            this.mylblQueryLbl.Location = new System.Drawing.Point(4, 4);
            this.mylblQueryLbl.Name = "mylblQueryLbl";
            this.mylblQueryLbl.Size = new System.Drawing.Size(79, 28);
            this.mylblQueryLbl.TabIndex = 0;
            this.mylblQueryLbl.Text = "Person:";
            this.mylblQueryLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Location = new System.Drawing.Point(4, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 28);
            this.label1.TabIndex = 7;
            this.label1.Text = "Source:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mylblSource
            // 
            this.mylblSource.AutoEllipsis = true;
            this.mylblSource.Location = new System.Drawing.Point(84, 33);
            this.mylblSource.Name = "mylblSource";
            this.mylblSource.Size = new System.Drawing.Size(368, 28);
            this.mylblSource.TabIndex = 8;
            this.mylblSource.Text = "Unknown";
            this.mylblSource.DoubleClick += new System.EventHandler(this.mylblSource_DoubleClick);
            // 
            // mylblViewed
            // 
            this.mylblViewed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mylblViewed.Location = new System.Drawing.Point(346, 4);
            this.mylblViewed.Name = "mylblViewed";
            this.mylblViewed.Size = new System.Drawing.Size(112, 28);
            this.mylblViewed.TabIndex = 17;
            this.mylblViewed.Text = "Empty";
            this.mylblViewed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.c1Sizer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.c1Sizer1.Controls.Add(this.mylblInterlock);
            this.c1Sizer1.Controls.Add(this.flpQueryImages);
            this.c1Sizer1.Controls.Add(this.hitsDisplay);
            this.c1Sizer1.Controls.Add(this.btnLocal);
            this.c1Sizer1.Controls.Add(this.btnDMV);
            this.c1Sizer1.Controls.Add(this.btnNCIC);
            this.c1Sizer1.Controls.Add(this.mybtnResubmit);
            this.c1Sizer1.Controls.Add(this.mybtnDetails);
            this.c1Sizer1.Controls.Add(this.cmdDelete);
            this.c1Sizer1.Controls.Add(this.mylblViewed);
            this.c1Sizer1.Controls.Add(this.chkKeep);
            this.c1Sizer1.Controls.Add(this.mylblSource);
            this.c1Sizer1.Controls.Add(this.mylblLocalCount);
            this.c1Sizer1.Controls.Add(this.mylblDMVCount);
            this.c1Sizer1.Controls.Add(this.label1);
            this.c1Sizer1.Controls.Add(this.mylblQuery);
            this.c1Sizer1.Controls.Add(this.mylblNCICCount);
            this.c1Sizer1.Controls.Add(this.mylblQueryLbl);
            this.c1Sizer1.Controls.Add(this.mylblStatus);
            this.c1Sizer1.Controls.Add(this.label2);
            this.c1Sizer1.GridDefinition = resources.GetString("c1Sizer1.GridDefinition");
            this.c1Sizer1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.c1Sizer1.Location = new System.Drawing.Point(1, 1);
            this.c1Sizer1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.c1Sizer1.Name = "c1Sizer1";
            this.c1Sizer1.Size = new System.Drawing.Size(464, 180);
            this.c1Sizer1.SplitterWidth = 1;
            this.c1Sizer1.TabIndex = 19;
            this.c1Sizer1.TabStop = false;
            // 
            // flpQueryImages
            // 
            this.flpQueryImages.AutoSize = true;
            this.flpQueryImages.Location = new System.Drawing.Point(289, 118);
            this.flpQueryImages.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.flpQueryImages.Name = "flpQueryImages";
            this.flpQueryImages.Size = new System.Drawing.Size(50, 56);
            this.flpQueryImages.TabIndex = 40;
            // 
            // hitsDisplay
            // 
            this.hitsDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hitsDisplay.Location = new System.Drawing.Point(257, 33);
            this.hitsDisplay.Name = "hitsDisplay";
            this.hitsDisplay.ReadOnly = true;
            this.hitsDisplay.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.hitsDisplay.Size = new System.Drawing.Size(201, 56);
            this.hitsDisplay.TabIndex = 39;
            this.hitsDisplay.Text = "Hits: ";
            // 
            // btnLocal
            // 
            this.btnLocal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLocal.Location = new System.Drawing.Point(191, 90);
            this.btnLocal.Name = "btnLocal";
            this.btnLocal.Size = new System.Drawing.Size(65, 27);
            this.btnLocal.TabIndex = 37;
            this.btnLocal.Text = "Local";
            this.btnLocal.UseVisualStyleBackColor = true;
            this.btnLocal.Click += new System.EventHandler(this.btnLocal_Click);
            this.btnLocal.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnLocal_PreviewKeyDown);
            // 
            // btnDMV
            // 
            this.btnDMV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDMV.Location = new System.Drawing.Point(101, 90);
            this.btnDMV.Name = "btnDMV";
            this.btnDMV.Size = new System.Drawing.Size(57, 27);
            this.btnDMV.TabIndex = 36;
            this.btnDMV.Text = "DMV";
            this.btnDMV.UseVisualStyleBackColor = true;
            this.btnDMV.Click += new System.EventHandler(this.btnDMV_Click);
            this.btnDMV.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnDMV_PreviewKeyDown);
            // 
            // btnNCIC
            // 
            this.btnNCIC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnNCIC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNCIC.Location = new System.Drawing.Point(4, 90);
            this.btnNCIC.Name = "btnNCIC";
            this.btnNCIC.Size = new System.Drawing.Size(69, 27);
            this.btnNCIC.TabIndex = 20;
            this.btnNCIC.Text = "NCIC";
            this.btnNCIC.UseVisualStyleBackColor = true;
            this.btnNCIC.Click += new System.EventHandler(this.btnNCIC_Click);
            this.btnNCIC.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnNCIC_PreviewKeyDown);
            // 
            // mylblInterlock
            // 
            this.mylblInterlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mylblInterlock.AutoEllipsis = true;
            this.mylblInterlock.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mylblInterlock.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.mylblInterlock.Location = new System.Drawing.Point(289, 90);
            this.mylblInterlock.Name = "mylblInterlock";
            this.mylblInterlock.Size = new System.Drawing.Size(169, 27);
            this.mylblInterlock.TabIndex = 41;
            this.mylblInterlock.Text = "Interlock Required";
            this.mylblInterlock.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.mylblInterlock.Visible = false;
            // 
            // QueryResult
            // 
            this.Controls.Add(this.c1Sizer1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "QueryResult";
            this.Size = new System.Drawing.Size(466, 182);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.c1Sizer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Event handlers
        private void mybtnDetails_Click(object sender, System.EventArgs e)
        {
            if (k != null)
                k(this);

            mylblViewed.Text = "Viewed";
            mylblViewed.ForeColor = System.Drawing.Color.Blue;
        }

        private void mybtnResubmit_Click(object sender, System.EventArgs e)
        {
            if (l != null)
                l(this);
        }

        private void mylblSource_DoubleClick(object sender, System.EventArgs e)
        {
            frmDisplayQueryKey f = new frmDisplayQueryKey();
            f.Text = myQueryKey;
            f.ShowDialog(this.ParentForm);
        }

        private void cmdDelete_Click(object sender, System.EventArgs e)
        {
            if (m != null)
                m(this);
        }

        private void chkKeep_CheckedChanged(object sender, System.EventArgs e)
        {
            m_keep = chkKeep.Checked;
            if (n != null)
                n(this);
        }

        #region Delegates
        public delegate void DetailsButtonClickedEventHandler(QueryResult sourceControl);
        public delegate void ResubmitButtonClickedEventHandler(QueryResult sourceControl);
        public delegate void DeleteButtonClickedEventHandler(QueryResult sourceControl);
        public delegate void KeepButtonClickedEventHandler(QueryResult sourceControl);

        #endregion

        #endregion

        #region Fields

        private bool m_keep = false;
        private System.Windows.Forms.Label mylblQuery;
        private System.Windows.Forms.Label mylblViewed;
        private System.Windows.Forms.Label mylblStatus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label mylblQueryLbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label mylblSource;
        private System.Windows.Forms.Label mylblDMVCount;
        private System.Windows.Forms.Label mylblLocalCount;
        private System.Windows.Forms.Label mylblNCICCount;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.CheckBox chkKeep;
        private System.Windows.Forms.Button mybtnResubmit;
        public System.Windows.Forms.Button mybtnDetails;
        private C1.Win.C1Sizer.C1Sizer c1Sizer1;
        private string myClientQueryID = string.Empty;
        private QueryUrgency myCurrentUrgency = QueryUrgency.Normal;
        private string myQueryKey = null;
        private string myQuerySource = "";
        private System.Windows.Forms.Button btnNCIC;
        private System.Collections.Generic.List<string> myHits = new List<string>();
        private System.Windows.Forms.Button btnLocal;
        private System.Windows.Forms.Button btnDMV;
        private System.Windows.Forms.RichTextBox hitsDisplay;
        private System.Windows.Forms.FlowLayoutPanel flpQueryImages;
        public bool isImageShowing = false;
        private System.Collections.Generic.Queue<QueryImage> NCICPictures = new Queue<QueryImage>();
        private static System.Drawing.Image myGenericPictureAvailImage;
        private System.Windows.Forms.Label mylblInterlock;
        private PictureDisplayer pd;
        #endregion

        private void btnNCIC_Click(object sender, EventArgs e)
        {
            this.mybtnDetails_Click(sender, e);
            ((frmQuery)this.TopLevelControl).fltr_FilterPanelShow();
            ((frmQuery)this.TopLevelControl).NCICQueryResultButtonClicked();
            
        }

        private void btnDMV_Click(object sender, EventArgs e)
        {
            this.mybtnDetails_Click(sender, e);
            ((frmQuery)this.TopLevelControl).fltr_FilterPanelShow();
            ((frmQuery)this.TopLevelControl).DMVQueryResultButtonClicked();
        }

        private void btnLocal_Click(object sender, EventArgs e)
        {
            this.mybtnDetails_Click(sender, e);
            ((frmQuery)this.TopLevelControl).fltr_FilterPanelShow();
            ((frmQuery)this.TopLevelControl).LocalQueryResultButtonClicked();
        }

        private void btnNCIC_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.HandleKeyPresses(e);
        }

        private void btnDMV_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.HandleKeyPresses(e);
        }

        private void btnLocal_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.HandleKeyPresses(e);
        }

        public void AddHitsToList(QueryResponse response)
        {
            string soughtText = null;
            string response_text = response.ResponseText;

            string responseMKE = @"MKE[/|-](.+)";
            MatchCollection mc1 = Regex.Matches(response_text, responseMKE);
            foreach (Match match in mc1)
            {
                string mkevalue = match.Groups[1].Value;
                if(mkevalue.ToLower() == "image")
                {
                    continue;
                }
                if(myHits.Contains(mkevalue) == false)
                {
                    myHits.Add(mkevalue);
                    if (hitsDisplay.Text == "Hits: ")
                    {
                        hitsDisplay.Text += mkevalue.Trim();
                    }
                    else
                    {
                        hitsDisplay.Text += ", " + mkevalue.Trim();
                    }
                }
                
            }

            if (response.SourceSubtype.ToString().ToUpper() == "WARRANT")
            {
                responseMKE = @"Charge:(.+)";
                mc1 = Regex.Matches(response_text, responseMKE);
                if(mc1.Count == 0)
                {
                    soughtText = "WARRANT FOUND";
                }
                else
                {
                    foreach (Match match in mc1)
                    {
                        soughtText = "WARRANT FOUND - " + match.Groups[1].Value;
                    }
                }
            }
            else if (response.SourceSubtype.ToString().ToUpper() == "NLETS")
            {
                soughtText = "NLETS";
            }

            

            if (soughtText != null && myHits.Contains(soughtText) == false)
            {
                myHits.Add(soughtText);
                if (hitsDisplay.Text == "Hits: ")
                {
                    hitsDisplay.Text += soughtText.Trim();
                }
                else
                {
                    hitsDisplay.Text += ", " + soughtText.Trim();
                }
            }
        }

        public void CheckAndDisplayInterlock(string responseText)
        {
            string responseMKE = @"INTERLOCK DEVICE REQUIRED(.+)";
            MatchCollection mc1 = Regex.Matches(responseText, responseMKE);
            if(mc1.Count != 0)
            {
                mylblInterlock.Visible = true;
            }            
        }

        public void storeImages(ArrayList images)
        {
            if(images.Count == 0)
            {
                
            }
            else
            {
                QueryImage picObj;
                foreach (object o in images)
                {
                    if (o.GetType() == typeof(org.fentetix.client.file.FenteTixFile))
                    {
                        picObj = new QueryImage((org.fentetix.client.file.FenteTixFile)o);
                    }
                    else
                    {
                        picObj = (QueryImage)o;
                    }
                    if (picObj.ThumbnailImage == null)
                    {
                        picObj.ThumbnailImage = QueryResult.myGenericPictureAvailImage;
                    }

                    NCICPictures.Enqueue(picObj);
                }
            }
        }

        public void SetDefaultPictureImage()
        {
            if(QueryResult.myGenericPictureAvailImage == null)
            {
                try
                {
                    string logoLocation = System.IO.Path.Combine(Application.StartupPath, "mmedia", "images") + System.IO.Path.DirectorySeparatorChar;
                    QueryResult.myGenericPictureAvailImage = System.Drawing.Image.FromFile(logoLocation + "Photo.png");
                }
                catch (System.Exception)
                {
                    myLog.Error("Unable to open default graphic for image button.");
                    QueryResult.myGenericPictureAvailImage = null;
                }
            }
        }

        public void AddPictureIcon()
        {
            isImageShowing = true;
            PictureBox imagePB = new PictureBox();
            imagePB.Image = QueryResult.myGenericPictureAvailImage;
            imagePB.SizeMode = PictureBoxSizeMode.AutoSize;
            imagePB.Click += new EventHandler(this.QueryImage_Click);
            this.flpQueryImages.Controls.Add(imagePB);
        }

        private void QueryImage_Click(object sender, System.EventArgs e)
        {
            if (pd != null)
            {
                pd.Close();
            }

            pd = new PictureDisplayer();
            
            if (typeof(PictureBox) == sender.GetType())
            {
                Queue<string> imagePaths = new Queue<string>();
                foreach (QueryImage item in NCICPictures)
                {
                    QueryImage imageInfo = item;
                    global::org.fentetix.client.file.FenteTixFile f = imageInfo.FenteTixFile;
                    string downloadedLocation = System.IO.Path.Combine(org.fentetix.client.gui.Utils.GetTempDir(), f.FileId + System.IO.Path.GetExtension(f.FileName));

                    System.IO.FileInfo FenteTixFileInfo = new System.IO.FileInfo(downloadedLocation);
                    if (FenteTixFileInfo.Exists == false)
                    {
                        org.fentetix.client.file.FileManager.GetInstance().DownloadFile(f);
                    }

                    downloadedLocation = System.IO.Path.Combine(org.fentetix.client.gui.Utils.GetTempDir(), f.FileId + System.IO.Path.GetExtension(f.FileName));
                    imagePaths.Enqueue(downloadedLocation);

                }
                System.Threading.Thread.Sleep(1000);


                int curX = 20;
                int curY = 20;
                int curSizeCount = 1;
                int curHeight = -1;
                int largestWidth = -1;


                foreach (QueryImage item in NCICPictures)
                {
                    QueryImage imageInfo = item;
                    global::org.fentetix.client.file.FenteTixFile f = imageInfo.FenteTixFile;

                    org.fentetix.client.file.FileManager.CopyFile(f);


                    string downloadedLocation = System.IO.Path.GetFullPath(System.IO.Path.Combine(org.fentetix.client.gui.Utils.GetTempDir(), f.FileId + System.IO.Path.GetExtension(f.FileName)));
                    PictureBox imagePB = new PictureBox();
                    
                    try
                    {
                        // a 32-bit copy: libgdiplus (Mono) leaves a 24-bit image, as a JPEG loads, blank on screen
                        imagePB.Image = new System.Drawing.Bitmap(System.Drawing.Image.FromFile(downloadedLocation));
                    }
                    catch (System.IO.FileNotFoundException){ //try again
                        System.Threading.Thread.Sleep(1000);
                        imagePB.Image = new System.Drawing.Bitmap(System.Drawing.Image.FromFile(downloadedLocation));
                    }

                    
                    imagePB.Location = new System.Drawing.Point(curX, curY);
                    imagePB.SizeMode = PictureBoxSizeMode.AutoSize;
                    curX = curX + imagePB.Width + 10;
                    curHeight = System.Math.Max(imagePB.Height, curHeight);
                    largestWidth = System.Math.Max(curX, largestWidth);
                    if ((++curSizeCount) > 4)//sorta like 2D array
                    {
                        curX = 20;
                        curY = curY + curHeight + 10;
                        curSizeCount = 1;
                    }
                    

                    pd.Controls.Add(imagePB);
                    

                }
                pd.Width = largestWidth + 20;
                pd.Show();

            }
        }


    }
}

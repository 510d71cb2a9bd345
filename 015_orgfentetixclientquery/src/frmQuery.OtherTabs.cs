/*
 * Partial form code that drives several tabs of the query window. PopulateOri fills the ORI
 * dropdown used at login. The Article, Boat and Gun tabs each have submit, submit-and-clear and
 * clear buttons; a separate handler opens a result's details, orders its responses by urgency and
 * feeds the filter panel. A debug tab pre-fills the person form, and a VPO tab validates eight
 * fields and submits them as a background work item. The user lookup and the VPO submission run as
 * work items on CMCFManager's WorkItemQueue, and their complete and failed events come back here
 * to update the controls. VPO submission shares the myWIStartVictimNotifcationQuery field between
 * VPOTabSubmit and its two completion handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1Input;
using C1.Win.C1List;


using log4net;

using org.fentetix.cmcf.dwm;

using org.fentetix.client.common;
using org.fentetix.client.common.workItems;
using org.fentetix.client.gui;
using org.fentetix.client.ws;                                 // AgencyAdminAPI, UserServices
using AgencyAdminAPI = org.fentetix.client.ws.AgencyAdminAPI;
using UserServices = org.fentetix.client.ws.UserServices;
using org.fentetix.client.query.workItems;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

using C1.Win.C1Command;
using C1.Win.C1Sizer;



namespace org.fentetix.client.query
{
    #region Delegates

    /// <summary>
    /// Callback type taking the QueryResult control that raised it.
    /// </summary>
    public delegate void ExecuteQueryViewControlDelegate(QueryResult sourceControl);
    /// <summary>
    /// Handler type for QueryResult events; queryResultControl_DetailsButtonClicked matches this
    /// signature.
    /// </summary>
    public delegate void QueryResultEventHandler(QueryResult sourceControl);

    #endregion //Delegates

    public partial class frmQuery : frmWorkPane
    {
        
        #region Private methods

        

        /// <summary>
        /// Populate the ORI selection combobox, along with some default selection processes
        /// </summary>
        /// <param name="oriArr">Result ORI array from web service invocation</param>
        private void PopulateOri(AgencyAdminAPI.ORI[] oriArr)
        {
            // Any exception is logged and swallowed, so the combo and login button stay in
            // whatever state they had reached.
            try
            {

                // Becomes true only if the stored ORI matches an oriValue returned by the server;
                // it decides whether the stored value must be added to the list.
                bool lastExists = false;
                // A null array means the server returned nothing, so the fallback branch shows the
                // stored ORI with a message instead.
                if (oriArr != null)
                {
                    Utils.SetC1CboLook(c1cboMilesOri);
                    c1cboMilesOri.ComboStyle = ComboStyleEnum.DropdownCombo;

                    #region Determine lastOri value
                    myLog.Debug("[PopulateOri] Retrieving lastORI ...");
                    
                    // Reads the ORI saved from an earlier session; it is logged, then normalised
                    // through Config.ParseToString before it is compared.
                    string lastOri = Config.ReadConfigInfo("lastORI", "METERS", SettingType.Application);

                    if (!String.IsNullOrEmpty(lastOri))
                    {
                        myLog.Debug("[PopulateOri] lastORI=" + lastOri);
                    }
                    else
                    {
                        myLog.Debug("[PopulateOri] lastORI is null or empty!");
                    }

                    lastOri = Config.ParseToString("lastORI", lastOri, String.Empty, SettingType.Application);
                    myLog.Debug("[PopulateOri] After Parsing lastORI, lastOri=" + lastOri);

                    // Check if lastOri exists in the array oriArr received from the server
                    foreach (AgencyAdminAPI.ORI eachOri in oriArr)
                    {
                        myLog.Debug("[PopulateOri] Current ORI in oriArr:" + eachOri.oriValue);

                        // Plain string equality, so a match must agree exactly, including case.
                        if (eachOri.oriValue == lastOri)
                        {
                            myLog.Debug("[PopulateOri] lastExists = true;");
                            lastExists = true;
                        }
                    }
                    #endregion Determine lastOri value


                    #region Create temporary array that contains ORIs to populate the dropdown with

                    ListItem[] covertedOriArr = null;
                    // When the stored ORI is not among the server's values, it is placed first so
                    // it can still be selected. Example: 3 ORIs from the server with no match give
                    // a 4-item array, with the stored value at index 0 and the server items at 1
                    // to 3.
                    if (lastExists == false)
                    {
                        myLog.Debug("[PopulateOri] lastExists = FALSE;");
                        //Add a new top element, so that LatsOri is listed as the first option
                        covertedOriArr = new ListItem[oriArr.Length + 1];
                        // The stored ORI is used as both arguments here; if it is an empty string,
                        // an empty entry is prepended.
                        covertedOriArr[0] = new ListItem(lastOri, lastOri);

                        // Server items are shifted by one to leave room for the stored entry.
                        for (int i = 0; i < oriArr.Length; i++)
                        {
                            AgencyAdminAPI.ORI eachOri = oriArr[i];
                            covertedOriArr[i + 1] = new ListItem(eachOri.oriValue, eachOri.oriId);
                        }
                    }
                    else
                    {
                        //Just make a direct array copy
                        covertedOriArr = new ListItem[oriArr.Length];

                        // A match was found, so the server items are copied in their original
                        // order with no extra entry.
                        for (int i = 0; i < oriArr.Length; i++)
                        {
                            AgencyAdminAPI.ORI eachOri = oriArr[i];
                            covertedOriArr[i] = new ListItem(eachOri.oriValue, eachOri.oriId);
                        }

                    }

                    #endregion Create temporary array that contains ORIs to populate the dropdown with


                    //populate the ori combo box with our temporary array
                    Utils.PopulateC1Cbo(c1cboMilesOri, covertedOriArr);

                    //assign value of lastOri either from datastore or from oriArr array received
                    c1cboMilesOri.SelectedValue = lastOri;
                    // Logs the combo's displayed text after the selection, which shows whether the
                    // assignment matched an item.
                    myLog.Debug("[PopulateOri] Assigned lastORI to c1cboMilesOri. c1cboMilesOri.Text=" + c1cboMilesOri.Text);
                }
                else
                {
                    //Did not get result set from server, let's get the stored value
                    myLog.Debug("No ORIs available");
                    // Fallback when the server sent no ORI array.
                    PopulateMilesOriWithLastOriAndMsg("No ORIs available");
                }

                //Enable orisCbo and Log on button now that we have the necessary info
                c1cboMilesOri.Enabled = true;
                // Both branches enable the combo and the login button, so login stays possible
                // even when the server returned no ORIs.
                cmdLogin.Enabled = true;
            }
            catch(Exception ex)
            {
                myLog.Error("PopulateOri failed.", ex);
            }
        }

        /// <summary>
        /// Keeps the ORI combo from ending up blank: a null or empty selection is replaced by the
        /// stored lastORI value. Any other value is left as chosen.
        /// </summary>
        private void c1cboMilesOri_SelectedValueChanged(object sender, EventArgs e)
        {
            // A non-null value is reset only when its string form is empty.
            if (c1cboMilesOri.SelectedValue != null)
            {
                myLog.Debug("[c1cboMilesOri_SelectedValueChanged (if)] Step 1");
                // An empty string counts as no selection, so the stored ORI is restored.
                if (c1cboMilesOri.SelectedValue.ToString() == String.Empty)
                {
                    myLog.Debug("[c1cboMilesOri_SelectedValueChanged (if)] Step 2");
                    // Get the last ori
                    string lastOri = Config.ReadConfigInfo("lastORI", "METERS", SettingType.Application);
                    lastOri = Config.ParseToString("lastORI", lastOri, String.Empty, SettingType.Application);

                    // Setting SelectedValue from inside its own change handler may raise this
                    // event again; the value set here is the stored ORI.
                    c1cboMilesOri.SelectedValue = lastOri;
                    myLog.Debug("[c1cboMilesOri_SelectedValueChanged (if)] Assigned lastORI to c1cboMilesOri. c1cboMilesOri.Text=" + c1cboMilesOri.Text);
                }
            }
            else
            {
                // A null selection takes the same restore path, with extra logging of the raw and
                // parsed stored value.
                myLog.Debug("[c1cboMilesOri_SelectedValueChanged (else)] Retrieving lastORI ...");
                string lastOri = Config.ReadConfigInfo("lastORI", "METERS", SettingType.Application);
                if (!String.IsNullOrEmpty(lastOri))
                {
                    myLog.Debug("[c1cboMilesOri_SelectedValueChanged (else)] lastORI=" + lastOri);
                }
                else
                {
                    myLog.Debug("[c1cboMilesOri_SelectedValueChanged (else)] lastORI is null or empty!");
                }

                lastOri = Config.ParseToString("lastORI", lastOri, String.Empty, SettingType.Application);
                myLog.Debug("[c1cboMilesOri_SelectedValueChanged (else)] After Parsing lastORI, lastOri=" + lastOri);

                // Restores the stored ORI as the selection.
                c1cboMilesOri.SelectedValue = lastOri;
                myLog.Debug("[c1cboMilesOri_SelectedValueChanged (else)] Assigned lastORI to c1cboMilesOri. c1cboMilesOri.Text=" + c1cboMilesOri.Text);
            }
        }

        #region Article Tab Events
        /// <summary>
        /// Handle the Click event of cmdArtSubmitClear button of Article tab.
        /// </summary>
        /// <param name="sender">cmdArtSubmitClear object</param>
        /// <param name="e">Event arguments</param>
        private void cmdArtSubmitClear_Click(object sender, EventArgs e)
        {
            // Error markers are cleared before submitting, so only failures from this attempt stay
            // visible.
            ClearArticleErrorProviders();                                                //clear all error messages
			// Inputs are cleared only when SubmitArticle reports success; on failure the user's
			// entries stay for correction.
			if (SubmitArticle())
			{
				// Clearing runs after the submit so the values are read before they are erased.
				ClearArticleTab();                                                       //clear all inputs
				txtSerialNumber.Focus();                                                 //place cursor on serial number
				// Shows the queued notice; these handlers do not hide it again.
				lblArtQueryQueued.Visible = true;                                        //display "Query submitted" msg
			}
        }
        /// <summary>
        /// Handle the Click event of cmdArtClear button of Article tab.
        /// </summary>
        /// <param name="sender">cmdArtClear object</param>
        /// <param name="e">Event arguments</param>
        private void cmdArtClear_Click(object sender, EventArgs e)
        {
            // Clears markers and inputs without submitting.
            ClearArticleErrorProviders();
            ClearArticleTab();
            txtSerialNumber.Focus();
        }

        ///<summary>Clear all selections and text box on Boat tab</summary>
        private void ClearBoatTab()
        {
            // Resets the three boat text boxes to empty strings.
            txtBoatRegistration.Text = "";                         //clear reg box
            txtBoatHullNumber.Text = "";                           //clear hull box
            txtBoatOwnerAppliedNumber.Text = "";                   //clear owner applied number box
        }

        ///<summary>Clear all selections and text box on Gun tab</summary>
        private void ClearGunTab()
        {                          

            txtGunSerialNumber.Text = "";                           //clear serial number box
            // DBNull.Value is used as the "nothing selected" value for the C1 combos.
            c1cboGunMake.SelectedValue = DBNull.Value;              //clear gun make selection
            c1cboCaliber.SelectedValue = DBNull.Value;              //clear caliber selection
        }

        /// <summary>Clear all selections and text box on Article tab</summary>
        private void ClearArticleTab()
        {
            
            // Same DBNull.Value convention as the gun combos clears the article type.
            c1cboArticleType.SelectedValue = DBNull.Value;          //clear article type selection
            txtSerialNumber.Text = "";                              //clear serial number
            txtOwnerAppliedNumber.Text = "";                        //clear owner applied number
        }

		/// <summary>
		/// Handle the Click event of cmdArtSubmit button of Article tab.
		/// </summary>
		/// <param name="sender">cmdArtSubmit object</param>
		/// <param name="e">Event arguments</param>
		private void cmdArtSubmit_Click(object sender, EventArgs e)
		{
			// Unlike the submit-and-clear button, this keeps the inputs and does not clear old
			// error markers first.
			if (SubmitArticle())
			{
				txtSerialNumber.Focus();
				lblArtQueryQueued.Visible = true;
			}
		}
        #endregion Article Tab Events

        #region Boat Events
        /// <summary>
        /// Handle the Click event of cmdBoatSubmitClear button.
        /// </summary>
        /// <param name="sender">cmdBoatSubmitClear object</param>
        /// <param name="e">Event arguments</param>
        private void cmdBoatSubmitClear_Click(object sender, EventArgs e)
        {
            // Boat version of submit-and-clear: markers cleared, submit, then inputs cleared only
            // on success.
            ClearBoatErrorProviders();
			// Inputs are cleared only when SubmitBoat reports success.
			if (SubmitBoat())
			{
				ClearBoatTab();
				// Focus goes to the hull number box after a successful submit.
				txtBoatHullNumber.Focus();
				lblBoatQueryQueued.Visible = true;                                      //display query queue message
			}
		}

        /// <summary>
		/// Handle the Click event of cmdBoatClear button.
		/// </summary>
		/// <param name="sender">cmdBoatClear object</param>
		/// <param name="e">Event arguments</param>
		private void cmdBoatClear_Click(object sender, EventArgs e)
		{
			// Resets markers and inputs with no submit.
			ClearBoatErrorProviders();
			ClearBoatTab();
			txtBoatHullNumber.Focus();
		}

		/// <summary>
		/// Handle the Click event of cmdBoatSubmit button.
		/// </summary>
		/// <param name="sender">cmdBoatSubmit object</param>
		/// <param name="e">Event arguments</param>
		private void cmdBoatSubmit_Click(object sender, EventArgs e)
		{
			// Keeps the boat inputs after a successful submit so a similar query can be sent
			// again.
			if (SubmitBoat())
			{
				txtBoatHullNumber.Focus();
				lblBoatQueryQueued.Visible = true;                                      //display query queue message
			}
		}

        #endregion Boat Events

        #region Gun Events

        /// <summary>
        /// Handle the Click event of cmdGunSubmitClear button.
        /// </summary>
        /// <param name="sender">cmdGunSubmitClear object</param>
        /// <param name="e">Event arguments</param>
        private void cmdGunSubmitClear_Click(object sender, EventArgs e)
        {
            // Gun version of submit-and-clear, with the same order: markers, submit, then clear on
            // success.
            ClearGunErrorProviders();

			// Inputs are cleared only when SubmitGun reports success.
			if (SubmitGun())
			{
				ClearGunTab();
				txtGunSerialNumber.Focus();
				lblGunQueryQueued.Visible = true;                                      //display query queue message
			}
        }

		/// <summary>
		/// Handle the Click event of cmdGunSubmit button.
		/// </summary>
		/// <param name="sender">cmdGunSubmit object</param>
		/// <param name="e">Event arguments</param>
		private void cmdGunSubmit_Click(object sender, EventArgs e)
		{
			// Submits without clearing the gun inputs or the old error markers.
			if (SubmitGun())
			{
				txtGunSerialNumber.Focus();
				lblGunQueryQueued.Visible = true;                                      //display query queue message
			}
		}

        /// <summary>
		/// Handle the Click event of cmdGunClear button.
		/// </summary>
		/// <param name="sender">cmdGunClear object</param>
		/// <param name="e">Event arguments</param>
		private void cmdGunClear_Click(object sender, EventArgs e)
		{
			// Resets markers and inputs; the serial number box gets focus for the next entry.
			ClearGunErrorProviders();
			ClearGunTab();
			txtGunSerialNumber.Focus();
		}

        #endregion Gun Events


        #region text box leave events
		/// <summary>
		/// Set the serial number text to upper case
		/// </summary>
		/// <param name="sender">txtSerialNumber object</param>
		/// <param name="e">Event arguments</param>
		private void txtSerialNumber_Leave(object sender, EventArgs e)
		{
			// Runs when focus leaves the box, so anything typed or pasted is uppercased before a
			// submit reads it; ToUpper uses the current culture.
			txtSerialNumber.Text = txtSerialNumber.Text.ToUpper();
		}

		/// <summary>
		/// Set the owner applied number text to upper case
		/// </summary>
		/// <param name="sender">txtOwnerAppliedNumber object</param>
		/// <param name="e">Event arguments</param>
		private void txtOwnerAppliedNumber_Leave(object sender, EventArgs e)
		{
			// Same uppercase-on-leave rule for the article owner applied number.
			txtOwnerAppliedNumber.Text = txtOwnerAppliedNumber.Text.ToUpper();
		}

		/// <summary>
		/// Set the gun serial number text to upper case
		/// </summary>
		/// <param name="sender">txtGunSerialNumber object</param>
		/// <param name="e">Event arguments</param>
		private void txtGunSerialNumber_Leave(object sender, EventArgs e)
		{
			// Same uppercase-on-leave rule for the gun serial number.
			txtGunSerialNumber.Text = txtGunSerialNumber.Text.ToUpper();
		}

		/// <summary>
		/// Set the boat registration number text to upper case
		/// </summary>
		/// <param name="sender">txtBoatRegistration object</param>
		/// <param name="e">Event arguments</param>
		private void txtBoatRegistration_Leave(object sender, EventArgs e)
		{
			// Same uppercase-on-leave rule for the boat registration.
			txtBoatRegistration.Text = txtBoatRegistration.Text.ToUpper();
		}

		/// <summary>
		/// Set the boat hull number text to upper case
		/// </summary>
		/// <param name="sender">txtBoatHullNumber object</param>
		/// <param name="e">Event arguments</param>
		private void txtBoatHullNumber_Leave(object sender, EventArgs e)
		{
			// Same uppercase-on-leave rule for the boat hull number.
			txtBoatHullNumber.Text = txtBoatHullNumber.Text.ToUpper();
		}

		/// <summary>
		/// Set the boat owner applied number text to upper case
		/// </summary>
		/// <param name="sender">txtBoatOwnerAppliedNumber object</param>
		/// <param name="e">Event arguments</param>
		private void txtBoatOwnerAppliedNumber_Leave(object sender, EventArgs e)
		{
			// Same uppercase-on-leave rule for the boat owner applied number.
			txtBoatOwnerAppliedNumber.Text = txtBoatOwnerAppliedNumber.Text.ToUpper();
		}
		#endregion

		/// <summary>
		/// Makes Enter fire submit-and-clear while the Articles tab is selected; choosing another
		/// tab leaves AcceptButton as it was.
		/// </summary>
		private void c1DtpSubArticle_SelectedIndexChanged(object sender, EventArgs e)
		{
			// always change the accept button to the submit button the tab is the Articles tab
			if (c1DtpSubArticle.SelectedTab == c1DtpArticles)
			{
				this.AcceptButton = cmdArtSubmitClear;
			}
		}

        #endregion //Private methods

		#region Results events


        /// <summary>
        /// Handle the Click event of cmdClearResults button of Results tab.
        /// </summary>
        /// <param name="sender">cmdClearResults object</param>
        /// <param name="e">Event arguments</param>
        private void cmdClearResults_Click(object sender, EventArgs e)
        {
            // Delegates to the QueryManager singleton, which removes only queries that are both
            // completed and viewed.
            QueryManager.GetInstance().RemoveCompletedViewedQueries();
        }

		#endregion

		/// <summary>
		/// Makes Enter act as a click on the login button for any control wired to this handler.
		/// </summary>
		private void KeyPress(object sender, KeyPressEventArgs e)
		{
			// A failure inside the login click is logged with its message only, and the key is
			// left unhandled.
			try
			{
				// Character 13 is carriage return, the character Enter produces in KeyPress.
				if (e.KeyChar == 13)
				{
					//simulate the login button being clicked
					cmdLogin_Click(sender, null);
					// Marks the key as handled so the Enter keystroke is not processed further by
					// the control.
					e.Handled = true;
				}
			}
			catch (Exception ex)
			{
				// Leaves the key unhandled when the simulated login throws.
				e.Handled = false;
				myLog.Error("[frmQuery.KeyPress] " + ex.Message);
			}
		}

		/// <summary>
		/// Opens the Query Details tab for the clicked result and lists all its responses, ordered
		/// by urgency. Locking on the form keeps two clicks handled at once from interleaving their
		/// clear-and-fill steps.
		/// </summary>
		void queryResultControl_DetailsButtonClicked(QueryResult sourceControl)
		{
			// Everything from showing the tab to loading the filter tree happens under this lock.
			lock (this)
			{
				// view QD tab
				// clear all query response listings
		    	c1DtpResultsDetails.TabVisible = true;             //Make QD tab visible to user      
				// The tab is shown and reset before the lookup, so a null result or an unknown
				// query leaves it visible but empty.
				ResetQueryDetailsTab();

                //clear filter items
                c1grdFilterItems.Rows.Count = 0;

				// The source control is checked for null before its ClientQueryID is used.
				QueryResult theResult = sourceControl;
				if (theResult != null)
				{
					//clear displayed results
					customQueryResultDetails.Clear(sourceControl);

					// place the proper responses into the query response UI
                    Query theQuery = QueryManager.GetInstance().GetQueryDetailsByQueryKey(theResult.ClientQueryID);

					// A null here means QueryManager has no query under that ClientQueryID;
					// nothing more is filled.
					if (theQuery != null)
					{
						// Resets the header text using the current response count.
						ResetQueryDetailsText(theQuery.QueryResponses.Count);

						// Snapshot array, so the display loop below runs without holding the
						// collection's lock.
						QueryResponse[] theResponses;

                        //this lock on QueryResponses is done to prevent collection modification by the network activities thread while waiting for query results
						lock (theQuery.QueryResponses.SyncRoot)
						{
							// Sized to the count read while holding the SyncRoot lock, so it
							// matches the collection being copied.
							theResponses = new QueryResponse[theQuery.QueryResponses.Count];

							//Sort response array by QueryUrgency, putting the Urgent ones on top
							int count = theQuery.QueryResponses.Count - 1;
							// Fills the array from its last slot backwards, one enum value at a
							// time in declaration order. Example with enum values A then B and
							// responses [r0:B, r1:A, r2:B]: count starts at 2, r1 goes to slot 2,
							// then r0 to 1 and r2 to 0, giving [r2, r0, r1].
							foreach (QueryUrgency eachUrgency in System.Enum.GetValues(typeof(QueryUrgency)))
							{
                                // Every response is compared against every urgency value, so the
                                // work grows with responses times enum values.
                                foreach (QueryResponse eachResp in theQuery.QueryResponses)
                                {
                                    // Each response is placed only in the pass whose value equals
                                    // its Urgency.
                                    if (eachResp.Urgency == eachUrgency)
                                    {
                                        // Within one urgency the collection order is reversed,
                                        // because later matches take lower slots.
                                        theResponses[count] = eachResp;
                                        count--;
                                    }
                                }
							}
						}
						//display selected query results
						c1DockTabResults.SelectedTab = c1DtpResultsDetails;

						// Adds each response from the snapshot; this happens outside the SyncRoot
						// lock.
						foreach (QueryResponse eachResp in theResponses)
						{
							customQueryResultDetails.Add(theQuery, eachResp, false);
						}

						// The Tag records which query is on display by its ClientQueryID.
						customQueryResultDetails.Tag = theResult.ClientQueryID;
                        // The filter tree is built from the same query, so grid rows and listed
                        // responses refer to one query.
                        myFilterController.LoadTreeUI(theQuery);
					}
				}
			}
		}

        #region Filter Panel functions

        /// <summary>
        /// Toggles the filter panel according to whether split panel 1 is collapsed, and updates
        /// the button caption to match.
        /// </summary>
        private void cmdFilterShowHide_Click(object sender, EventArgs e)
        {
            if (splitQueryDetails.Panel1Collapsed)
            {
                //show Filter Panel
                fltr_FilterPanelShow();
            }
            else
            {
                //hide Filter Panel
                fltr_FilterPanelHide();
            }

            // Focus returns to the results list after either toggle.
            customQueryResultDetails.Focus();
        }

        /// <summary>
        /// Paints the splitter bar in the filter grid's fixed-column background color, then adds a
        /// grip of five dots.
        /// </summary>
        private void splitQueryDetails_Paint(object sender, PaintEventArgs e)
        {
            // Covers the whole splitter rectangle before the dots are drawn, so the dots sit on
            // the grid's fixed-column color.
            e.Graphics.FillRectangle(new SolidBrush(c1grdFilterItems.Cols[0].StyleFixedDisplay.BackColor), splitQueryDetails.SplitterRectangle);

            // Each dot is 3x3 pixels at SplitterDistance + 3, with tops at height/2 -28, -14, 0,
            // +14 and +28. Example: a height of 400 puts them at y = 172, 186, 200, 214 and 228.
            e.Graphics.FillEllipse(new SolidBrush(BackColor), splitQueryDetails.SplitterDistance + 3, splitQueryDetails.Height / 2f - 28, 3, 3);
            e.Graphics.FillEllipse(new SolidBrush(BackColor), splitQueryDetails.SplitterDistance + 3, splitQueryDetails.Height / 2f - 14, 3, 3);
            e.Graphics.FillEllipse(new SolidBrush(BackColor), splitQueryDetails.SplitterDistance + 3, splitQueryDetails.Height / 2f - 0, 3, 3);
            e.Graphics.FillEllipse(new SolidBrush(BackColor), splitQueryDetails.SplitterDistance + 3, splitQueryDetails.Height / 2f + 14, 3, 3);
            e.Graphics.FillEllipse(new SolidBrush(BackColor), splitQueryDetails.SplitterDistance + 3, splitQueryDetails.Height / 2f + 28, 3, 3);

        }


        /// <summary>
        /// Public so code outside this class can collapse the panel; the caption is changed so the
        /// button offers the opposite action.
        /// </summary>
        public void fltr_FilterPanelHide()
        {
            // Collapsing panel 1 hides the filter grid and leaves the results the full width.
            splitQueryDetails.Panel1Collapsed = true;
            cmdFilterShowHide.Text = "Show Filter Panel";
        }

        /// <summary>
        /// Counterpart of fltr_FilterPanelHide; expands panel 1 and sets the caption to offer
        /// hiding.
        /// </summary>
        public void fltr_FilterPanelShow()
        {
            splitQueryDetails.Panel1Collapsed = false;
            cmdFilterShowHide.Text = "Hide Filter Panel";
        }

        /// <summary>
        /// Double-click resets the splitter just wide enough for the toggle button plus 25 pixels;
        /// for example, a button 120 wide gives a distance of 145.
        /// </summary>
        private void splitQueryDetails_DoubleClick(object sender, EventArgs e)
        {
            splitQueryDetails.SplitterDistance = cmdFilterShowHide.Width + 25;
        }

        #endregion

        #region DEBUG TAB

        /// <summary>
        /// Fills the person form from fixed sample entries chosen by the combo's text; text that
        /// matches no case does nothing.
        /// </summary>
        private void dbg_PersonCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            string code = dbg_PersonCombo.Text;
            // Comparison is on the exact displayed text, so any change to the combo's items must
            // be matched here.
            switch (code)
            {
                case "Walter Ray Hobbs/NC":
                    dbg_FillPersonForm("Walter", "Ray", "Hobbs", "11/20/1912", "White", "Male", "NORTH CAROLINA");
                    break;
                case "John Badguy/DC":
                    dbg_FillPersonForm("John", "Badguy", "08/12/1941", "White", "Male", "DISTRICT OF COLUMBIA");
                    break;
                case "Leroy Stringbean/VA":
                    dbg_FillPersonForm("Leroy", "Stringbean", "09/16/1948", "White", "Male", "VIRGINIA");
                    break;
                case "OLN: D000429000361/MD":
                    dbg_FillPersonLicense("D000429000361", "MARYLAND");
                    break;
                case "OLN: 123456789/VA":
                    dbg_FillPersonLicense("123456789", "VIRGINIA");
                    break;
            }
        }

        /// <summary>
        /// Overload for entries without a middle name; it passes an empty string for it.
        /// </summary>
        private void dbg_FillPersonForm(string sFName, string sLName, string sDob, string sRace, string sSex, string sState)
        {
            dbg_FillPersonForm(sFName, "", sLName, sDob, sRace, sSex, sState);
        }

        /// <summary>
        /// Clears the person tab through its clear button handler first, so no values are left over
        /// from an earlier fill.
        /// </summary>
        private void dbg_FillPersonForm(string sFName, string sMName, string sLName, string sDob, string sRace, string sSex, string sState)
        {
            cmdPersonClear_Click(null, null);
            txtFirstName.Text = sFName;
            txtMiddleName.Text = sMName;
            txtLastName.Text = sLName;
            // The date is assigned as text, in MM/dd/yyyy order.
            c1dteDob.Text = sDob;
            // Race and sex are selected by FindString on the given text, not by value.
            c1cboPersonRace.SelectedIndex = c1cboPersonRace.FindString(sRace);
            c1cboPersonSex.SelectedIndex = c1cboPersonSex.FindString(sSex);
            // The state is applied through SelectedText, while the license fill uses Text.
            c1cboPersonState.SelectedText = sState;
        }

        /// <summary>
        /// Clears the person tab, then fills only the license number and its state.
        /// </summary>
        private void dbg_FillPersonLicense(string sOLN, string sState)
        {
            cmdPersonClear_Click(null, null);
            txtOln.Text = sOLN;
            c1cboOlnState.Text = sState;
        }

        /// <summary>
        /// Validation error handler for masked C1TextBox inputs: the bad entry is wiped, and the
        /// control is told to resolve the error by setting a value, with no message shown.
        /// </summary>
        private void MaskBox_ValidationError(object sender, C1.Win.C1Input.ValidationErrorEventArgs e)
        {
            ((C1TextBox)sender).Text = "";
            ((C1TextBox)sender).Value = null;
            // SetValue tells the control to settle the error by setting a value, not by keeping
            // the rejected text.
            e.ErrorInfo.ErrorAction = C1.Win.C1Input.ErrorActionEnum.SetValue;
            e.ErrorInfo.ShowErrorMessage = false;
            
        }

        #endregion DEBUG TAB

        #region VPO Tab

        #region VPO Tab UI events

        /// <summary>
        /// Submits only when every VPO field passes validation; exceptions are logged and not shown
        /// to the user.
        /// </summary>
        private void cmdVPOSubmit_Click(object sender, EventArgs e)
        {
            // Both steps run inside the try block, so an exception thrown by either one only
            // reaches the log.
            try
            {
                // VPOTabValidate marks each failing field, so the user sees all errors at once.
                if (VPOTabValidate())
                {
                    // VPOTabSubmit has its own error handling and reports failures on
                    // lblVPOMessage.
                    VPOTabSubmit();
                }
            }
            catch (Exception ex)
            {
                myLog.Error("[cmdVPOSubmit_Click]", ex);
            }
        }

        /// <summary>
        /// Resets all eight VPO inputs, their error markers and the status message.
        /// </summary>
        private void cmdVPOClear_Click(object sender, EventArgs e)
        {
            // Failures are logged and never shown on the form.
            try
            {
                txtVPO_PNO.Text = "";
                txtVPO_ORI.Text = "";
                txtVPO_NAM.Text = "";
                txtVPO_ONAM.Text = "";
                txtVPO_OID.Text = "";
                // Masked and date inputs are cleared through Value = null, the text boxes through
                // Text.
                txtVPO_OPN.Value = null;
                txtVPO_SRI.Text = "";
                dtVPO_SVD.Value = null;

                ClearVPOErrorProviders();



                // Hides the message after emptying it, so no old status is left visible.
                lblVPOMessage.Text = "";
                lblVPOMessage.Visible = false;
            }
            catch (Exception ex)
            {
                myLog.Error("[cmdVPOClear_Click]", ex);
            }

        }

        /// <summary>
        /// Each VPO field has its own ErrorProvider; setting an empty message removes that field's
        /// error icon.
        /// </summary>
        private void ClearVPOErrorProviders()
        {
            // The same eight providers are set by VPOTabValidate.
            vpoPNOFieldErrorProvider.SetError(txtVPO_PNO, "");
            vpoORIFieldErrorProvider.SetError(txtVPO_ORI, "");
            vpoNAMFieldErrorProvider.SetError(txtVPO_NAM, "");
            vpoONAMFieldErrorProvider.SetError(txtVPO_ONAM, "");
            vpoOIDFieldErrorProvider.SetError(txtVPO_OID, "");
            vpoOPNFieldErrorProvider.SetError(txtVPO_OPN, "");
            vpoSRIFieldErrorProvider.SetError(txtVPO_SRI, "");
            vpoSVDFieldErrorProvider.SetError(dtVPO_SVD, "");
        }

        #region wiGetUser

        /// <summary>
        /// Completion of the user lookup; the result is passed on with an as-cast, so anything that
        /// is not a user object arrives as null.
        /// </summary>
        private void wiGetUser_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                // PopulateVPOTab accepts null and then fills only the fields that do not depend on
                // the user.
                PopulateVPOTab(e.Result as UserServices.user);
            }
            catch (Exception ex)
            {
                myLog.Error("[wiGetUser_OnWorkItemComplete] ", ex);
            }
        }

        /// <summary>
        /// Only logs; the VPO fields stay as they were.
        /// </summary>
        private void wiGetUser_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            myLog.Error("[wiGetUser_OnWorkItemFailed] ", e.Exception);
        }

        /// <summary>
        /// Pre-fills VPO fields only where they are still empty, so values the user already typed
        /// are kept.
        /// </summary>
        private void PopulateVPOTab(UserServices.user loggedUser)
        {

            // Set only when a user is present and the phone box is empty.
            UserServices.mobilePhoneNumber primaryPhone;

            // The phone is filled only if one of the user's numbers is flagged primary.
            if (txtVPO_OPN.Text == "" && loggedUser != null)
            {
                primaryPhone = GetPrimaryPhoneNumber(loggedUser);
                // Utils.C1TextBox_Set receives the number along with the characters "(", ")", "-"
                // and a space.
                if (primaryPhone != null)
                    Utils.C1TextBox_Set(txtVPO_OPN, primaryPhone.number, "(", ")", "-", " ");
            }

            // Officer name is built as "last, first" from the user record.
            if (txtVPO_ONAM.Text == "" && loggedUser != null)
                txtVPO_ONAM.Text = loggedUser.lastName + ", " + loggedUser.firstName;

            // Serving ORI defaults to the stored lastORI setting, which needs no user.
            if (txtVPO_SRI.Text == "")
            {
                // Read raw, without the ParseToString step used elsewhere for this setting.
                string myOri = Config.ReadConfigInfo("lastORI", "METERS", SettingType.Application);
                txtVPO_SRI.Text = myOri;
            }

            // Date of service defaults to today's date in MM/dd/yyyy form.
            if (dtVPO_SVD.Text == "")
            {
                // Utils.C1TextBox_Set receives the date string along with "/" and a space.
                Utils.C1TextBox_Set(dtVPO_SVD, DateTime.Now.ToString("MM/dd/yyyy"), "/", " ");
            }        
        
        }

        /// <summary>
        /// Returns the first number flagged primary, checking work, mobile, operation center and
        /// other phones in that order; returns null if the user is null or no number is primary.
        /// </summary>
        private UserServices.mobilePhoneNumber GetPrimaryPhoneNumber(UserServices.user loggedUser)
        {
            // Stays null unless one of the four checks below matches.
            UserServices.mobilePhoneNumber result = null;

            // A null user skips all four checks.
            if (loggedUser != null)
            {
                //Once the primary is found we stop looking. Order of doiing so matters.
                // 1st thing to be checked is Work Phone
                if ((loggedUser.workPhoneNumber != null) && (loggedUser.workPhoneNumber.isPrimary))
                    result = loggedUser.workPhoneNumber;

                // If work is not found check mobile
                if ((result == null) && (loggedUser.mobilePhoneNumber != null) && (loggedUser.mobilePhoneNumber.isPrimary))
                    result = loggedUser.mobilePhoneNumber;

                // If mobile is not found check operation center phone                
                if ((result == null) && (loggedUser.operationCenterPhoneNumber != null) && (loggedUser.operationCenterPhoneNumber.isPrimary))
                    result = loggedUser.operationCenterPhoneNumber;

                // if operation center phone is not found check other number
                if ((result == null) && (loggedUser.otherPhoneNumber != null) && (loggedUser.otherPhoneNumber.isPrimary))
                    result = loggedUser.otherPhoneNumber;
            }

            // Example: if the mobile and other numbers are both primary and the work number is
            // not, the mobile number is returned.
            return result;
        }

        #endregion wiGetUser


        #region Support Functions

        /// <summary>
        /// Registers the VPO query with QueryManager, then sends it on a background work item.
        /// Completion is reported through the two handlers below.
        /// </summary>
        private void VPOTabSubmit()
        {
            // An exception anywhere here is logged and shown as an error on lblVPOMessage.
            try
            {
                // The message is made visible first, so the error text in the catch block can be
                // seen.
                lblVPOMessage.Visible = true;

                // The cast throws if the date control's Value is null; the catch block then
                // reports the error.
                QueryCriteria theCriteria = new QueryCriteria(txtVPO_PNO.Text, txtVPO_ORI.Text, txtVPO_NAM.Text, txtVPO_ONAM.Text, txtVPO_OID.Text, txtVPO_OPN.Text, txtVPO_SRI.Text, (DateTime)dtVPO_SVD.Value);
                // Wraps the criteria in a Query object, which is what QueryManager stores.
                Query theQuery = new Query(theCriteria);
                // The query is registered with QueryManager before the work item is built and
                // queued.
                QueryManager.GetInstance().AddQuery(theQuery);

                // Kept in a field so the completion handlers can unsubscribe from it and release
                // it.
                myWIStartVictimNotifcationQuery = new org.fentetix.client.query.workItems.WIStartVictimNotifcationQuery(theCriteria, CMCFManager.GetInstance().CMM, 5, 2, 1);
                // Both handlers are attached before the item is queued, so its result cannot
                // arrive before a handler is in place.
                myWIStartVictimNotifcationQuery.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiStartVictimNotifcationQuery_OnWorkItemComplete);
                // The failure handler re-enables submit and logs whichever details it receives.
                myWIStartVictimNotifcationQuery.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiStartVictimNotifcationQuery_OnWorkItemFailed);
                // From here the work item runs on the shared queue.
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(myWIStartVictimNotifcationQuery);

                // Submit stays disabled until one of the two handlers re-enables it, which
                // prevents a second submission from overwriting the shared field while one is
                // pending.
                cmdVPOSubmit.Enabled = false;

                // Blue marks the pending state; both completion handlers switch the color to red.
                lblVPOMessage.ForeColor = Color.Blue;
                lblVPOMessage.Text = "Submitting...";

            }
            catch (Exception ex)
            {
                // Logged with the exception, then shown in red on the form.
                myLog.Error("[VPOTabSubmit]", ex);
                lblVPOMessage.ForeColor = Color.Red;
                lblVPOMessage.Text = "Error. See log for details.";
            }
        }

        /// <summary>
        /// Failure path: re-enables submit, logs whatever detail the event carries, and releases
        /// the work item.
        /// </summary>
        private void wiStartVictimNotifcationQuery_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // An exception in this handler is reported on the message label in red.
            try
            {
                // Re-enabled first, so the user can retry even if a later step here throws.
                cmdVPOSubmit.Enabled = true;
                lblVPOMessage.ForeColor = Color.Red;
                lblVPOMessage.Text = "Failed. See log for details.";

                // Null arguments and a null exception each get their own log line.
                if (e != null)
                {
                    if (e.Exception != null)
                    {
                        myLog.Error("[wiStartVictimNotifcationQuery_OnWorkItemFailed]", e.Exception);
                    }
                    else
                    {
                        myLog.Error("[wiStartVictimNotifcationQuery_OnWorkItemFailed] Exception object was null");
                    }
                }
                else
                {
                    myLog.Error("[wiStartVictimNotifcationQuery_OnWorkItemFailed] WorkItemEventArgs object was null");
                }

                // Removing a new delegate for the same method and target detaches the handler
                // added in VPOTabSubmit.
                myWIStartVictimNotifcationQuery.OnWorkItemComplete -= new WorkItem.WorkItemCompleteEventHandler(wiStartVictimNotifcationQuery_OnWorkItemComplete);
                myWIStartVictimNotifcationQuery.OnWorkItemFailed -= new WorkItem.WorkItemFailedEventHandler(wiStartVictimNotifcationQuery_OnWorkItemFailed);
                // Clearing the field marks that no VPO submission is pending.
                myWIStartVictimNotifcationQuery = null;
            }
            catch (Exception ex)
            {
                myLog.Error("[wiStartVictimNotifcationQuery_OnWorkItemFailed]", ex);
                lblVPOMessage.ForeColor = Color.Red;
                lblVPOMessage.Text = "Exception thrown. See log for details.";
            }

        }

        /// <summary>
        /// Success path: re-enables submit, shows "Query queued" in red and releases the work item.
        /// </summary>
        private void wiStartVictimNotifcationQuery_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            // An exception here is logged and shown as an error on the label.
            try
            {
                // Re-enabled so another VPO query can be submitted.
                cmdVPOSubmit.Enabled = true;
                lblVPOMessage.ForeColor = Color.Red;
                lblVPOMessage.Text = "Query queued";


                // Same detach-and-release steps as the failure handler.
                myWIStartVictimNotifcationQuery.OnWorkItemComplete -= new WorkItem.WorkItemCompleteEventHandler(wiStartVictimNotifcationQuery_OnWorkItemComplete);
                myWIStartVictimNotifcationQuery.OnWorkItemFailed -= new WorkItem.WorkItemFailedEventHandler(wiStartVictimNotifcationQuery_OnWorkItemFailed);
                // Clearing the field marks that no VPO submission is pending.
                myWIStartVictimNotifcationQuery = null;
            }
            catch (Exception ex)
            {
                myLog.Error("[wiStartVictimNotifcationQuery_OnWorkItemComplete]", ex);
                lblVPOMessage.ForeColor = Color.Red;
                lblVPOMessage.Text = "Exception thrown. See log for details.";
            }
        }

        /// <summary>
        /// Every check runs even after one fails, so each invalid field gets its own marker; the
        /// result is false if any one fails.
        /// </summary>
        private bool VPOTabValidate()
        {
            // Starts true; any failed check sets it to false.
            bool result = true;
            // Clearing first drops markers left over from the previous attempt.
            ClearVPOErrorProviders();

            // Only minimum lengths are tested here; the maximums named in the messages are not
            // checked in this method.
            if (txtVPO_PNO.Text.Length < 3)
            {
                vpoPNOFieldErrorProvider.SetError(txtVPO_PNO, "Protective Order Number must be between 3 and 15 characters long.");
                result = false;
            }

            // ORIs shorter than 9 characters fail.
            if (txtVPO_ORI.Text.Length < 9)
            {
                vpoORIFieldErrorProvider.SetError(txtVPO_ORI, "Originating Agency ORI must be 9 characters long.");
                result = false;
            }
            // Respondent's name needs at least 3 characters.
            if (txtVPO_NAM.Text.Length < 3)
            {
                vpoNAMFieldErrorProvider.SetError(txtVPO_NAM, "Respondent's Name must be between 3 and 30 characters long.");
                result = false;
            }

            // Serving officer's name needs at least 3 characters.
            if (txtVPO_ONAM.Text.Length < 3)
            {
                vpoONAMFieldErrorProvider.SetError(txtVPO_ONAM, "Serving officer's Name must be between 3 and 30 characters long.");
                result = false;
            }

            // Officer ID only needs to be non-empty.
            if (txtVPO_OID.Text.Length < 1)
            {
                vpoOIDFieldErrorProvider.SetError(txtVPO_OID, "Serving officer's ID must be between 1 and 20 characters long.");
                result = false;
            }

            // The phone is measured after mask characters are removed, so empty mask positions do
            // not count toward the 12.
            if (GetTextBoxUnmaskedValue(txtVPO_OPN).Length < 12)
            {
                vpoOPNFieldErrorProvider.SetError(txtVPO_OPN, "Serving Officer's Phone Number must be 12 characters long.");
                result = false;
            }

            // Serving agency ORI has the same 9-character minimum as the originating ORI.
            if (txtVPO_SRI.Text.Length < 9)
            {
                vpoSRIFieldErrorProvider.SetError(txtVPO_SRI, "Serving Agency ORI must be 9 characters long.");
                result = false;
            }

            // The date is checked by parsing its displayed text.
            if (!CommonTasksManager.IsDateTime(dtVPO_SVD.Text))
            {
                vpoSVDFieldErrorProvider.SetError(dtVPO_SVD, "Date Of Service must be a valid date.");
                result = false;
            }

            // Callers submit only when this returns true.
            return result;
        }

        /// <summary>
        /// Returns a control's text with mask characters removed; an unsupported type or null
        /// returns an empty string.
        /// </summary>
        private string GetTextBoxUnmaskedValue(object oSourceTextBox)
        {
            // Returned as-is when no branch below matches.
            string sResult = "";

            // C1DateEdit is tested before C1TextBox, so date inputs get the date branch.
            if (oSourceTextBox is C1.Win.C1Input.C1DateEdit)
            {
                C1DateEdit theInput = (oSourceTextBox as C1DateEdit);
                // For dates, "/", "_" and spaces are passed to TrimALL.
                sResult = CommonTasksManager.TrimALL(theInput.Text, "/", "_", " ");
            }
            else if (oSourceTextBox is C1.Win.C1Input.C1TextBox)
            {
                C1.Win.C1Input.C1TextBox theTextInput = (oSourceTextBox as C1.Win.C1Input.C1TextBox);
                // For C1 text boxes, "_" and spaces are passed to TrimALL.
                sResult = CommonTasksManager.TrimALL(theTextInput.Text, "_", " ");
            }
            else if (oSourceTextBox is System.Windows.Forms.TextBox)
            {
                // A plain TextBox has no mask, so its text is returned unchanged.
                sResult = (oSourceTextBox as System.Windows.Forms.TextBox).Text;
            }
            

            // An empty string can mean the control was empty or its type was not handled.
            return sResult;
        }

        
        #endregion


        #endregion VPO Tab UI events


        #endregion VPO Tab

        /// <summary>
        /// Each time the VPO tab becomes visible, a fresh user lookup is queued to pre-fill it;
        /// hiding the tab queues nothing.
        /// </summary>
        private void c1DtpVPO_TabVisibleChanged(object sender, EventArgs e)
        {
            // Only a change to visible starts a lookup.
            if (c1DtpVPO.TabVisible)
            {
                // Looks up the logged-in CMM user. The local variable is the only reference kept,
                // and the handlers below do not unsubscribe.
                WIGetUser wiGetUser = new WIGetUser(CMCFManager.GetInstance().CMM.Username, 5, 2, 1);
                wiGetUser.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetUser_OnWorkItemComplete);
                wiGetUser.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetUser_OnWorkItemFailed);
                // Once the item completes, wiGetUser_OnWorkItemComplete fills only the fields that
                // are still empty.
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiGetUser);
            }
        }

        #region Results Query Details Tab events

        /// <summary>
        /// When a row in the filtering grid is selected, we trigger the ExecuteQueryView's filtering functionality
        /// </summary>
        /// <param name="sender">c1grdFilterItems object</param>
        /// <param name="e">Event arguements</param>
        private void c1grdFilterItems_SelChange(object sender, EventArgs e)
        {
            
            // RowSel is negative when no row is selected, for example after the details handler
            // clears the grid with Rows.Count = 0.
            if(c1grdFilterItems.RowSel >= 0)
            {
                // Passes the selected grid row and the results control to the filter controller,
                // which filters the listed responses.
                myFilterController.FilterResultList(c1grdFilterItems.Rows[c1grdFilterItems.RowSel], customQueryResultDetails);
            }
            
        }

        #endregion
    }
}

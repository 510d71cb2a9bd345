/*
 * Runs the query pane: its startup, tab switching, logins to several query sources, the list of
 * query result controls and hit notifications sent over Jabber. Logins and group lookups queue
 * work items on the shared CMCFManager work item queue, and their results come back through
 * completion and failure handlers. Query responses, live ones from the query manager and stored
 * ones replayed on load, all pass through ProcessQueryResponse, which updates or adds a
 * QueryResult control at the top of customQueryResults. Hit responses become text in
 * hitNotificationMessageQueue. sendHitNotificationMessageToGroup sends that text to users gathered
 * into hitNotificationGroupUsers by the chain GetAgencyGroups, GetUsersInHitNotifGroup, then one
 * user search per group member.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.common;
using org.fentetix.client.admin;
using org.fentetix.client.ws;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.gui;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.query.workItems;

namespace org.fentetix.client.query {
    public partial class frmQuery : frmWorkPane {

        #region Events

        /// <summary>
        /// The order of steps matters. The agency profile and combos are loaded before any defaults
        /// are set. Required fields are tagged after the vehicle type default is set. Stored
        /// results are replayed before the starting tab is chosen, because replaying is what makes
        /// the results tab visible.
        /// </summary>
        private void frmQuery_Load(object sender, System.EventArgs e) {
            c1DockTabLogin.SendToBack();
            
            this.GetCurrentAgencyProfile();

            HideTabs();
            
            myLog.Debug("#####################################Before PopulateCombos");
            PopulateCombos();
            myLog.Debug("####################################After PopulateCombos");
            
            // Keeps the width of the grid's unchecked checkbox glyph in a field, so the first
            // column of the query systems grid can be padded by that amount.
            myFirstColumnPaddingForCheckbox = this.grdQuerySystems.Glyphs[C1.Win.C1FlexGrid.GlyphEnum.Unchecked].Width;

            //Move this up here so that the VEH check gets partially overwritten by TagRequiredFields
            c1cboVehType.SelectedValue = "PC";

            PopulateQuerySystems();
            // The current query source is read from the session under
            // "org.fentetix.client.query.currentQuerySystem" and cast to QuerySource. QueryManager
            // turns it into the user state that decides which fields are required.
            SetAllRequiredFields(QueryManager.ParseQuerySystemToUserState((QuerySource)org.fentetix.client.common.Session.GetInstance().Get("org.fentetix.client.query.currentQuerySystem")));

            //Set DOB
            c1dteDob.PostValidation.Intervals.Add(new C1.Win.C1Input.ValueInterval(new DateTime(1500, 1, 1), DateTime.Today, true, true));
            
            // The date box takes its font and height from the race combo, so the person tab's
            // inputs line up.
            c1dteDob.Font = this.c1cboPersonRace.Font;
            c1dteDob.Height = c1cboPersonRace.Height;
            
            // The expiration year must fall between the start of 1900 and 1 January of the year
            // ten years from now, both ends inclusive. If the current year is Y, the upper bound
            // is 1 January of Y+10.
            c1txtExpYear.PostValidation.Intervals.Add(new C1.Win.C1Input.ValueInterval(new DateTime(1900, 1, 1), new DateTime(DateTime.Today.Year+10 , 1, 1), true, true));
            c1txtExpYear.Font = c1dteDob.Font;
            
            dtVPO_SVD.Calendar.Font = c1dteDob.Font;
            
            // Each stored query gets a result control, and all of its responses are replayed. When
            // at least one query exists, this sets c1DtpResults.TabVisible, which the check below
            // reads.
            PopulateExistingQueryResults();

            //select the Results Tab if there are results.
            if(c1DtpResults.TabVisible == true) {
               c1DockTabQuery.SelectedTab = c1DtpResults;
            } else { //Select the first tab otherwise
               c1DockTabQuery.SelectedTab = c1DtpLogin;
            }
            
            // Puts the splitter 25 pixels past the width of the filter show/hide button, then
            // collapses the filter panel.
            splitQueryDetails.SplitterDistance = this.cmdFilterShowHide.Width + 25;
            this.fltr_FilterPanelHide();
            
            dbg_PersonCombo.Visible = false;

            txtVPO_OPN.Font = txtVPO_OID.Font;
            dtVPO_SVD.Font = txtVPO_OID.Font;
            // Captures the VPO text box background after the fonts are set, as the default color
            // for those boxes.
            myDefaultVPOTextBoxBGColor = txtVPO_OPN.BackColor;

            WorkPaneManager.GetInstance().BringActiveWorkPaneToTop();
        }

        /// <summary>
        /// Stored queries come in sorted order. Because AddNewQuery and the response path insert at
        /// the top of the list, the last query in that order ends up first on screen. Responses go
        /// through ProcessQueryResponse, the same path live responses use, so hits found here can
        /// also queue notifications.
        /// </summary>
        private void PopulateExistingQueryResults() {
            ArrayList allQueries = QueryManager.GetInstance().GetAllQuerysSorted();
            foreach (Query query in allQueries) {
                AddNewQuery(query.QueryCriteria.ClientQueryId);
                foreach (QueryResponse response in query.QueryResponses) {
                    ProcessQueryResponse(response);
                }
            }
        }

        /// <summary>
        /// Leaves only the login tab visible. The results tabs reappear when AddNewQuery or
        /// ProcessQueryResponse makes them visible again. The MVA browse tab is touched only when
        /// isGreaterThanWinXP is true.
        /// </summary>
        private void HideTabs() {
            c1DtpLogin.TabVisible = true;
            c1DtpPerson.TabVisible = false;
            c1DtpVehicle.TabVisible = false;
            c1DtpArticle.TabVisible = false;
            c1DtpBoat.TabVisible = false;
            c1DtpResults.TabVisible = false;
            c1DtpVPO.TabVisible = false;
            if (isGreaterThanWinXP) { //this is used for WinXP Browse MVA Button
                c1DtpMVABrowse.TabVisible = false;
            }
            c1DtpResultsResults.TabVisible = false;
            c1DtpResultsDetails.TabVisible = false;
        }

        /// <summary>
        /// Clears the query alert in two cases: when the results tab is selected while an alert is
        /// active, or when the user leaves the results tab. Then it moves focus to the visible
        /// results sub-tab and picks the Enter-key button for the newly selected tab.
        /// </summary>
        private void c1DockTabQuery_SelectedIndexChanged(object sender, System.EventArgs e) {
            //If the alert is still going, and there is an unread query message, switch off the alert.
            if (QueryManager.GetInstance().AlertLevel == QueryUrgency.Unknown) { } 
            else if (c1DockTabQuery.SelectedTab == c1DtpResults) {
                QueryManager.GetInstance().AlertLevel = QueryUrgency.Unknown;
                // Only when an alert was active and the results tab has just been selected is the
                // results tab reinitialised through frmFenteTix.InitSingleControl.
                org.fentetix.client.gui.frmFenteTix.InitSingleControl(c1DtpResults, true);
                WorkPaneManager.GetInstance().TurnOffAlert(ButtonTypes.Query);
            }

            //If the alert is still going, and we just switched off of the results tab, switch off the alert.
            if (c1DockTabQuery.SelectedTab != c1DtpResults && myLastTabQueryTab == c1DtpResults) {
                QueryManager.GetInstance().AlertLevel = QueryUrgency.Unknown;
                WorkPaneManager.GetInstance().TurnOffAlert(ButtonTypes.Query);
            }

            if (c1DockTabQuery.SelectedTab == c1DtpResults) {
                if (c1DockTabResults.Visible) {
                    if (c1DockTabResults.SelectedTab == c1DtpResultsResults) {
                        customQueryResults.Focus();
                    } else if (c1DockTabResults.SelectedTab == c1DtpResultsDetails) {
                        customQueryResultDetails.Focus();
                    }
                }
            }

            // This assignment must come after the leave-results check above, which compares
            // against the previously selected tab stored here.
            myLastTabQueryTab = c1DockTabQuery.SelectedTab;
            
            //Need to set the accept button
            if (c1DockTabQuery.SelectedTab == c1DtpPerson) {
                this.AcceptButton = this.cmdPersonSubmitClear;
            } else if (c1DockTabQuery.SelectedTab == c1DtpVehicle) {
                this.AcceptButton = this.cmdVihSubmitClear;
            } else if (c1DockTabQuery.SelectedTab == c1DtpArticle) {
                // On the article tab, the accept button changes only when the Articles sub-tab is
                // selected. Otherwise it keeps whatever was assigned on an earlier tab change.
                if (c1DtpSubArticle.SelectedTab == c1DtpArticles) {
                    this.AcceptButton = this.cmdArtSubmitClear;
                }
            } else if (c1DockTabQuery.SelectedTab == c1DtpBoat) {
                this.AcceptButton = this.cmdBoatSubmitClear;
            } else {
                this.AcceptButton = null;
            }
        }

        #endregion

        #region Query Source
        /// <summary>
        /// Every login method follows the same pattern: it builds a work item on the shared CMM,
        /// attaches handlers and queues the item. It returns the item's id so the result can be
        /// matched later. If building or queuing throws, the error is logged and Guid.Empty is
        /// returned, and no handler will ever fire. Only the VCIN login also listens for progress.
        /// </summary>
        private Guid LoginVcin(string queryUserId, string uniqueId) {
            try {
                WILoginVcin loginVcin = new WILoginVcin(queryUserId, uniqueId, CMCFManager.GetInstance().CMM);
                loginVcin.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiLoginVcin_OnWorkItemComplete);
                loginVcin.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiLoginVcin_OnWorkItemFailed);
                loginVcin.OnWorkItemProgressChanged += new WorkItem.WorkItemProgressEventHandler(wiLoginVcin_OnWorkItemProgressChanged);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(loginVcin);
                return loginVcin.WorkItemId;
            } catch (Exception e) {
                myLog.Error(e.Message, e);
                return System.Guid.Empty; 
            }
        }

        /// <summary>
        /// Progress is only logged; the event args are added to the message through their string
        /// form.
        /// </summary>
        private void wiLoginVcin_OnWorkItemProgressChanged(object sender, WorkItemEventArgs e) {
            myLog.Info("VCIN WorkItem Progress Changed" + e);
        }

        /// <summary>
        /// Same queue-and-return-id pattern as LoginVcin, passing the ORI and unique id plus the
        /// numeric arguments 8, 0, 0 to the work item.
        /// </summary>
        private Guid LoginMiles(string queryUserId, string queryPassword, string queryAgencyOri, string uniqueId) {
            try {
                WILoginMiles cmmWorkItem = new WILoginMiles(queryUserId, queryPassword, queryAgencyOri, uniqueId, CMCFManager.GetInstance().CMM, 8, 0, 0);
                cmmWorkItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiLoginMiles_OnWorkItemComplete);
                cmmWorkItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiLoginMiles_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(cmmWorkItem);
                return cmmWorkItem.WorkItemId;
            } catch (Exception e) {
                myLog.Error(e.Message, e);
                return System.Guid.Empty;
            }
        }

        /// <summary>
        /// Same pattern with only a user id and password, and the same 8, 0, 0 arguments.
        /// </summary>
        private Guid LoginWales(string queryUserId, string queryPassword) {
            try {
                WILoginWales cmmWorkItem = new WILoginWales(queryUserId, queryPassword, CMCFManager.GetInstance().CMM, 8, 0, 0);
                cmmWorkItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiLoginWales_OnWorkItemComplete);
                cmmWorkItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiLoginWales_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(cmmWorkItem);
                return cmmWorkItem.WorkItemId;
            } catch (Exception e) {
                myLog.Error(e.Message, e);
                return System.Guid.Empty;
            }
        }

        /// <summary>
        /// Same pattern as the other logins; its results arrive at the two LINXNCR handlers below.
        /// </summary>
        private Guid LoginLINXNCR(string queryUserId, string queryPassword) {
            try {
                WILoginLINXNCR cmmWorkItem = new WILoginLINXNCR(queryUserId, queryPassword, CMCFManager.GetInstance().CMM);
                cmmWorkItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiLoginLINXNCR_OnWorkItemComplete);
                cmmWorkItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiLoginLINXNCR_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(cmmWorkItem);
                return cmmWorkItem.WorkItemId;
            } catch (Exception e) {
                myLog.Error(e.Message, e);
                return System.Guid.Empty;
            }
        }

        /// <summary>
        /// Reached when the work item itself failed, so the message comes from the exception text
        /// rather than from a server reply.
        /// </summary>
        private void wiLoginLINXNCR_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            //there was a transport or system failure
            RegisterFailedLogin(QuerySource.LINXNCR, getExceptionText(e));
        }

        /// <summary>
        /// The work item finished, but the login can still be refused. QueryResult on the cast
        /// result tells success from refusal, and a refusal passes the server's message to
        /// RegisterFailedLogin.
        /// </summary>
        private void wiLoginLINXNCR_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            //there was no transport or system failure
            QueryLoginResult loginResult = (QueryLoginResult)e.Result;
            if (loginResult.QueryResult) {
                RegisterSuccessfulLogin(QuerySource.LINXNCR, loginResult);
                // The password box is cleared only after a successful login, so a refused attempt
                // keeps the typed password for a retry.
                linxNCRPasswordTextBox.Text = "";
            } else {
                RegisterFailedLogin(QuerySource.LINXNCR, loginResult.QueryResultMessage);
            }
        }

        /// <summary>
        /// Same pattern as LoginLINXNCR, wired to the LINXVA handlers.
        /// </summary>
        private Guid LoginLINXVA(string queryUserId, string queryPassword) {
            try {
                WILoginLINXVA cmmWorkItem = new WILoginLINXVA(queryUserId, queryPassword, CMCFManager.GetInstance().CMM);
                cmmWorkItem.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiLoginLINXVA_OnWorkItemComplete);
                cmmWorkItem.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiLoginLINXVA_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(cmmWorkItem);
                return cmmWorkItem.WorkItemId;
            } catch (Exception e) {
                myLog.Error(e.Message, e);
                return System.Guid.Empty;
            }
        }

        private void wiLoginLINXVA_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            //there was a transport or system failure
            RegisterFailedLogin(QuerySource.LINXVA, getExceptionText(e));
        }

        /// <summary>
        /// Same as the LINXNCR handler: on success the LINXVA login is registered and its password
        /// box cleared; on refusal the server message is registered as a failure.
        /// </summary>
        private void wiLoginLINXVA_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            //there was no transport or system failure
            QueryLoginResult loginResult = (QueryLoginResult)e.Result;
            if (loginResult.QueryResult) {
                RegisterSuccessfulLogin(QuerySource.LINXVA, loginResult);
                linxVAPasswordTextBox.Text = "";
            } else {
                RegisterFailedLogin(QuerySource.LINXVA, loginResult.QueryResultMessage);
            }
        }

        #endregion

        #region MyQueryManager Events

        private void myQueryManager_OnQueryCreated(object sender, QueryEventArgs e) {
            // A newly created query gets its result control at once, before any response arrives.
            AddNewQuery(e.QueryDetails.QueryCriteria.ClientQueryId);
        }

        /// <summary>
        /// Shows the results tabs, then looks up the summary by client query id. If a control for
        /// that id already exists, it is updated and no duplicate is added. Otherwise a new control
        /// with its four button handlers is inserted at the top. With no summary, an empty
        /// QueryResult with no handlers is inserted instead.
        /// </summary>
        private void AddNewQuery(string clientQueryId) {
            c1DtpResults.TabVisible = true;
            c1DtpResultsResults.TabVisible = true;
            
            QuerySummary summary = QueryManager.GetInstance().GetQuerySummaryByQueryKey(clientQueryId);

            if (summary != null) {
                foreach (QueryResult qr in customQueryResults.ControlList) {
                    if (qr.ClientQueryID == summary.ClientQueryID) {
                        qr.updateWithNewSummary(summary);
                        return;
                    }
                }
                QueryResult queryResultControl = new QueryResult(summary);
                queryResultControl.Font = c1DockTabQuery.Font;

                queryResultControl.DetailsButtonClicked += new QueryResult.DetailsButtonClickedEventHandler(queryResultControl_DetailsButtonClicked);
                queryResultControl.ResubmitButtonClicked+=new QueryResult.ResubmitButtonClickedEventHandler(queryResultControl_ResubmitButtonClicked);
                queryResultControl.DeleteButtonClicked += new QueryResult.DeleteButtonClickedEventHandler(queryResultControl_DeleteButtonClicked);
                queryResultControl.KeepButtonClicked   += new QueryResult.KeepButtonClickedEventHandler(queryResultControl_KeepButtonClicked);

                customQueryResults.AddToTop(queryResultControl);
                if ( (c1DockTabQuery.SelectedTab != c1DtpResults) || 
                     (c1DockTabResults.SelectedTab != c1DtpResultsResults) ) {

                    // The list scrolls back to the top only when the user is not looking at the
                    // results list. Someone reading the list keeps their scroll position.
                    customQueryResults.ScrollValue = 0;
                }
            } else {
                customQueryResults.AddToTop(new QueryResult());
                if ( (c1DockTabQuery.SelectedTab != c1DtpResults) || 
                     (c1DockTabResults.SelectedTab != c1DtpResultsResults) ) {

                    customQueryResults.ScrollValue = 0;
                }
            }
        }

        private void queryResultControl_KeepButtonClicked(QueryResult sourceControl) {
            // Copies the control's Keep flag onto the stored query. If the manager no longer holds
            // that query, the click has no effect.
            Query query = QueryManager.GetInstance().GetQuery(sourceControl.ClientQueryID);
            if (query != null) {
                query.Keep = sourceControl.Keep;
            }
        }

        private void queryResultControl_DeleteButtonClicked(QueryResult sourceControl) {
            string clientQueryId = sourceControl.ClientQueryID;
            // Removal is asked of the query manager only for a non-empty id. An empty placeholder
            // control has nothing to remove.
            if (clientQueryId != null && clientQueryId != String.Empty) {
                QueryManager.GetInstance().RemoveQuery(clientQueryId);
            }
        }

        // Hit notification message string format:
        // User who initiated search . query string
        //
        //                           <Warrant # if any>   <Charges> 
        private void enqueuetHitNotification(string responseText, QueryCriteria searchCriteria) {
            // Builds one hit notification text from the response and criteria and queues it for
            // sendHitNotificationMessageToGroup. Triggers are chosen in order: text after MKE
            // lines, otherwise an NLETS marker, otherwise warrant charges or a plain warrant
            // notice. The message names the current AVL user, the query type and the criteria.
            string userName = CMCFManager.GetInstance().AVLFullName;
            
            ArrayList hitDescriptions = new ArrayList();
            

            string msg;

            // Add hit or warrant details.
            msg = "MKE[/|-](.+)";
            // "MKE" followed by "/" or "-" captures the rest of that line, since "." does not
            // match a newline. For example, lines "MKE/A" and "MKE-B" give the triggers "A" and
            // "B".
            MatchCollection collection = Regex.Matches(responseText, msg);
            string hitNotificationStr = "";
            foreach (Match val in collection) {
                hitDescriptions.Add(val.Groups[1].Value);
            }

            if (collection.Count == 0) {
                //it's an NLET_HIT - see if a status code was not found
                msg = "RNR. | DR.";
                collection = Regex.Matches(responseText, msg);
                if (collection.Count > 0) {
                    hitDescriptions.Add("NLETS HIT");
                } else {
                    // check for a warrant
                    msg = "Charge:(.+)";
                    collection = Regex.Matches(responseText, msg);
                    // With no "Charge:" lines there is still one generic warrant trigger.
                    // Otherwise there is one trigger per charge line, carrying the text after
                    // "Charge:".
                    if (collection.Count == 0) {
                        hitDescriptions.Add("WARRANT FOUND");
                    } else {
                        foreach (Match val in collection) {
                            hitDescriptions.Add("WARRANT FOUND - " + val.Groups[1].Value);
                        }
                    }
                }

            }
            
            
            
            msg = hitNotificationStr + "HIT NOTIFICATION\nUser who initiated search: " + userName + "\n" + searchCriteria.TypeOfQuery.ToString() + " Query: " + searchCriteria.ToString() + "\nHit triggers: ";



            int count = 0;
            foreach (string str in hitDescriptions) {
                // count++ == 0 holds only for the first trigger, which stays on the "Hit
                // triggers:" line. Each later trigger is indented by 20 spaces. With triggers A
                // and B the text ends "Hit triggers: A\n", then 20 spaces and "B\n".
                if (count++ == 0) {
                    msg = msg + str + "\n";
                } else {
                    msg = msg + "                    " + str + "\n";
                }
            }

            hitNotificationMessageQueue.Enqueue(msg);
        }

        /// <summary>
        /// First step of the hit notification setup. A failure is only logged here, and the failure
        /// handler below does nothing, so no group users get loaded.
        /// </summary>
        private void GetAgencyGroups(string agencyId, bool includeInactive) {
            try {
                WIGetAgencyGroups getAgencyGroups = new WIGetAgencyGroups(agencyId, includeInactive, 5, 1, 1);
                getAgencyGroups.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetAgencyGroups_OnWorkItemComplete);
                getAgencyGroups.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetAgencyGroups_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(getAgencyGroups);
            } catch (Exception e) {
                myLog.Error("GetAgencyGroups failed.", e);
            }
        }

        private void wiGetAgencyGroups_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
        }

        private void wiGetAgencyGroups_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            // Takes the first group named exactly "Hit Notifications Group". If no group has that
            // name, groupId stays empty and is still passed on. If the result is null, the chain
            // stops here.
            org.fentetix.client.ws.AgencyAdminAPI.Group[] groups = (org.fentetix.client.ws.AgencyAdminAPI.Group[])e.Result;
            string groupId = "";
            // Check whether there are hit notification groups available.
            if (groups == null) {
            } else {
                // Get the "Hit Notification Group".
                foreach (org.fentetix.client.ws.AgencyAdminAPI.Group group in groups) {
                    if (group.groupName == "Hit Notifications Group") {
                        groupId = group.groupId;
                        break;
                    }
                }

                // The group is requested for this.userAgency, not for the agencyId that
                // GetAgencyGroups was called with.
                GetUsersInHitNotifGroup(groupId, this.userAgency);
            }
        }

        private void GetUsersInHitNotifGroup(string groupId, string agencyId) {
            try {
                // Second step: fetches the full profile of the chosen group. Its completion
                // handler collects the members.
                WIGetAgencyGroup getAgencyGroup = new WIGetAgencyGroup(groupId, agencyId, 5, 1, 1);
                getAgencyGroup.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiGetHitNotifGroup_OnWorkItemComplete);
                getAgencyGroup.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiGetHitNotifGroup_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(getAgencyGroup);
            } catch (Exception e) {
                myLog.Error("GetAgencyGroup failed.", e);
            }
        }

        /// <summary>
        /// Copies the group profile into a GroupLocalProfile and stores it in allGroupProfiles.
        /// While copying it notes whether the signed-in user is a member. A non-member stops here,
        /// so no user searches start and no recipients are ever loaded. A null profile also stops
        /// the chain.
        /// </summary>
        private void wiGetHitNotifGroup_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            GroupLocalProfile localGroup = new GroupLocalProfile();
            org.fentetix.client.ws.AgencyAdminAPI.GroupProfile groupprof = (org.fentetix.client.ws.AgencyAdminAPI.GroupProfile)e.Result;
            
            if(groupprof == null)
                return;

            // Populate group's local data structure.
            if (groupprof.group.groupAgencyId != null) {
                localGroup.AgencyId = groupprof.group.groupAgencyId;
            }

            if (groupprof.group.groupId != null) {
                localGroup.GroupId = groupprof.group.groupId;
            }

            localGroup.GroupName = groupprof.group.groupName;
            localGroup.Status = groupprof.group.status;
            localGroup.GroupDescr = groupprof.description;
            // NOTE: the IsPublic property of the OCX group struct is not supported here!
            localGroup.GroupType = GroupType.PrivateGroup;

            // POPULATE MEMBERS LIST.
            if (groupprof.members != null) {
                localGroup.Memebers = new ListItem[groupprof.members.Length];
                {
                    int i = 0;
                    foreach (org.fentetix.client.ws.AgencyAdminAPI.User user in groupprof.members) {
                        // Membership is an exact, case-sensitive match of the CMM username against
                        // each member's user id.
                        if (CMCFManager.GetInstance().CMM.Username == user.userId) {
                             currentUserInHitNotifGroup = true;
                        }

                        // Each member becomes a list item whose text comes from GetUserEntry and
                        // whose value is the user id. That value later drives the per-member user
                        // search.
                        localGroup.Memebers[i++] = new ListItem(GetUserEntry(user.userId, user.firstName, user.lastName), user.userId);                        
                    }
                }

                // Add to the global list.
                allGroupProfiles = localGroup;

                // Currrent user is not in the hit notification group. 
                if (!currentUserInHitNotifGroup) {
                    myLog.Info("User '" + CMCFManager.GetInstance().CMM.Username + "' not in Hit Notifications Group. Will not send hit notifications to any other user.");
                    return;
                }
            } else {
                // No members in the "Hit Notification Group".
                // Add to the global list.
                allGroupProfiles = null;
            }

            // Move to the next index in the group profile list.
            allGroupProfilesIndex++;


            // Obtain the number of remaining loops to be executed.
            int numOfLoops;
            // numOfLoops gets the value from before the decrement. If numOfLoopsLeft is 0 on
            // entry, the searches start and the field becomes -1. If it is 1, nothing starts on
            // this call.
            if ((numOfLoops = numOfLoopsLeft--) == 0 && allGroupProfiles != null) {
                // This is the last loop; need to do something after the completion of this loop.
                // It's possible to reuse the index from the previous loop here.

                int num = allGroupProfiles.Memebers.Length;
                int index = 0;
                UserSearchCriteria[] criteria = new UserSearchCriteria[num];
                foreach (ListItem item in allGroupProfiles.Memebers) {
                    criteria[index] = new UserSearchCriteria();
                    criteria[index].userIdPattern = item.Value;

                    // One user search work item is queued per member, with that member's id as the
                    // pattern and empty extra arrays. Each search completes on its own, so
                    // recipients are added one at a time.
                    org.fentetix.client.directory.workItems.WIStartUserSearch[] g = new org.fentetix.client.directory.workItems.WIStartUserSearch[1];
                    g[0] = new org.fentetix.client.directory.workItems.WIStartUserSearch(criteria[index], new String[]{}, new String[] { }, CMCFManager.GetInstance().CMM, 5, 0, 0);
                    g[0].OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUsersToMessage_OnWorkItemComplete);
                    g[0].OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUsersToMessage_OnWorkItemFailed);
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(g[0]);
                    index++;
                }
            }
        }

        private void wiGetHitNotifGroup_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
        }

        private void wiUsersToMessage_OnWorkItemComplete(object sender, WorkItemEventArgs e) {
            // Only the first profile of each search result is queued, so each member adds at most
            // one entry. Null or empty results add nothing.
            UserSearchProfile[] users = e.Result as UserSearchProfile[];
            if (users != null && users.Length > 0 && users[0] != null) {
                hitNotificationGroupUsers.Enqueue(users[0]);
                
                Console.WriteLine("Total number of users in this location: ------> " + this.hitNotificationGroupUsers.Count);
            }
        }

        private void wiUsersToMessage_OnWorkItemFailed(object sender, WorkItemEventArgs e) {
            // Every failed search shows its own message box, so several failures show several
            // boxes.
            System.Windows.Forms.MessageBox.Show("Failed to aquire list of users. Please try again later.");
        }

        /// <summary>
        /// Runs in a loop until the pane is disposed, taking queued messages and sending each one
        /// to every suitable user in hitNotificationGroupUsers. A user is skipped if the JID is
        /// empty, if the user is the one signed in here, or if the user was offline at lookup time.
        /// After each pass the thread waits 20 seconds, so a new hit can wait up to that long
        /// before it is sent.
        /// </summary>
        private void sendHitNotificationMessageToGroup() {            
            // ends with its pane: a closed pane's thread would take the shared queue's messages to its stale list of online members
            while (!IsDisposed) {
                string errMsg = "";
                int counter = 0;
                bool msgQueued = false;

                try {
                    while (this.hitNotificationMessageQueue.Count != 0) {
                        msgQueued = true;
                        string msgToSend = (string)hitNotificationMessageQueue.Dequeue();
                        int i = 0;
                        // Send hit notification to only the online users in the group.
                        foreach (UserSearchProfile user in hitNotificationGroupUsers) {
                            // Do not send to a user with bad jabber account/jid.
                            if (user.jid == null || user.jid == string.Empty || 
                                // also do not send to the user that initiated the search.
                                user.userId == CMCFManager.GetInstance().CMM.Username ||
                                // also do not send to offline users.
                                user.online == false) {
                                continue;
                            } else {
                                CMCFManager.GetInstance().CMM.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID(user.jid, false), msgToSend);
                                // i counts only users actually sent to, so the 100 ms pause with
                                // message pumping comes after the 1st, 6th, 11th and later such
                                // sends. With 12 recipients there are three pauses.
                                if ((i % 5) == 0) {
                                    System.Threading.Thread.Sleep(100);
                                    Application.DoEvents();
                                }

                                counter = i + 1;
                                i++;
                            }
                        }
                    }

                } catch (Exception) {
                    errMsg = "There was an error sending your message.";
                }
                finally {
                    // Being in finally, the 20-second wait also follows a pass that threw, so the
                    // loop never spins without pause.
                    System.Threading.Thread.Sleep(20000);
                }
            
            }//for
            
        }

        /// <summary>
        /// Formats a member as "id [last, first]". For example, id U, last name L and first name F
        /// give "U [L, F]". A last name alone gives "U [L]". A first name alone gives "U, F" with
        /// no brackets, because the closing bracket is added only when an opening one is present.
        /// </summary>
        private string GetUserEntry(string userId, string firstName, string lastName) {
            string result = userId;
            if (lastName != null && lastName.Trim() != string.Empty) {
                result += " [" + lastName.Trim();
            }
            if (firstName != null && firstName != string.Empty) {
                result += ", " + firstName.Trim();
            }
            if (result.Contains("[")) {
                result += "]";
            }
            return result;
        }

        #endregion

        #region MyQueryManager Events

        private void myQueryManager_OnQueryResponse(object sender, QueryResponseEventArgs e) {
            ProcessQueryResponse(e.QueryResponse);
        }

        /// <summary>
        /// Processing takes place under lock(this), so only one response at a time updates the
        /// summary lookup, the notification queue and the result controls. A hit queues a
        /// notification only while workerThread is alive and the query summary exists. The response
        /// then goes down the summary path or the missing-query path.
        /// </summary>
        private void ProcessQueryResponse(QueryResponse response) {
            QuerySummary summ;
            bool selected;
            string cQID;

            lock (this) {
                summ = QueryManager.GetInstance().GetQuerySummaryByQueryKey(response.ClientQueryId);

                //This handles pinging for hits
                if (response.ResponseFlag == QueryResponseFlag.Hit) {
                    // Only show hit notification if the thread is up for this work pane
                    if (workerThread.IsAlive && summ != null) {
                        enqueuetHitNotification(response.ResponseText, summ.QueryCriteria);
                    }
                }

                // When the details sub-tab is showing, the details view reports which client query
                // id it shows. ProcessResponseSummary uses that id to decide how to update the
                // matching control.
                if (c1DockTabResults.SelectedTab == c1DtpResultsDetails) { //see if the result details window is up
                    selected = true;
                } else {
                    selected = false;
                }

                cQID = string.Empty;
                if (selected)
                {
                    cQID = ProcessQueryResponseWithDetailsTabSelected(response, summ);
                }

                
                c1DtpResults.TabVisible = true;
                c1DtpResultsResults.TabVisible = true;
                if (summ != null) {
                    ProcessResponseSummary(response, summ, selected, cQID);
                } else {
                    ProcessResponseWithMissingQuery(response);
                }
            }
        }

        //when a query summary is available...
        private void ProcessResponseSummary(QueryResponse response, QuerySummary summary, bool resultsDetailsSelected, string detailsControlClientQueryId) {
            // Updates the first control whose client query id matches the summary and returns. If
            // the details view shows this same query, the update uses the two-argument form with
            // false. Only if no control matches is a new one built from the summary and added.
            foreach (QueryResult qr in customQueryResults.ControlList) {
                if (qr.ClientQueryID == summary.ClientQueryID) {
                    // All three must hold: the details tab is selected, it reported an id, and
                    // that id is this response's query.
                    if (resultsDetailsSelected && (detailsControlClientQueryId != string.Empty) && (detailsControlClientQueryId == response.ClientQueryId))
                    {
                        qr.updateWithNewSummary(summary, false);
                    }
                    else
                    {
                        qr.updateWithNewSummary(summary);
                    }
                    if (!response.UserViewed) {
                        // Only responses the user has not seen raise the tab highlighting, at the
                        // response's urgency.
                        UpdateTabHighlighting(response.Urgency);
                    }
                    if (response.ResponseFlag == QueryResponseFlag.Hit) {
                        qr.AddHitsToList(response);
                    }
                    if (response.HasImage) {
                        // The default picture and icon are added only the first time a response
                        // with images arrives for this control. The images themselves are stored
                        // with every such response.
                        if (!qr.isImageShowing) {
                            qr.SetDefaultPictureImage();
                            qr.AddPictureIcon();
                        }
                        qr.storeImages(response.Images);
                    }
                    return; //all done, processed the response.
                }
            }

            //Didn't find the query result control, so ... create one.
            QueryResult queryResultControl = new QueryResult(summary);

            ProcessQueryResult(queryResultControl, response);
        }

        /// <summary>
        /// Loads the generic photo once from mmedia/images/Photo.png under the application's
        /// startup folder and caches it in myGenericPictureAvailImage. If loading fails, the field
        /// stays null, so the next call tries again.
        /// </summary>
        private void SetDefaultPictureImage() {
            //Get default image for use on image button if no image available
            if (myGenericPictureAvailImage == null)
            {
                // Load default image for use when user requests image
                try
                {
                    string clientImagesDirectory = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "mmedia", "images") + System.IO.Path.DirectorySeparatorChar;

                    myGenericPictureAvailImage = System.Drawing.Image.FromFile(clientImagesDirectory + "Photo.png");
                }
                catch (Exception)
                {
                    myLog.Error("Unable to open default graphic for image button.");
                    myGenericPictureAvailImage = null;
                }
            }
        }

        //when a query summary is not available...     
        private void ProcessResponseWithMissingQuery(QueryResponse response) {
            // With no stored query, the control is built from the response alone.
            QueryResult queryResultControl = new QueryResult(response);

            ProcessQueryResult(queryResultControl, response);
        }

        /// <summary>
        /// Shared end step for new controls: insert at the top, attach the details, delete and keep
        /// handlers, reset the scroll when the list is not in view, and highlight for unseen
        /// responses. No resubmit handler is attached here, unlike in AddNewQuery.
        /// </summary>
        private void ProcessQueryResult(QueryResult queryResultControl, QueryResponse response) {
            customQueryResults.AddToTop(queryResultControl);

            queryResultControl.DetailsButtonClicked += new QueryResult.DetailsButtonClickedEventHandler(queryResultControl_DetailsButtonClicked);
            queryResultControl.DeleteButtonClicked += new QueryResult.DeleteButtonClickedEventHandler(queryResultControl_DeleteButtonClicked);
            queryResultControl.KeepButtonClicked += new QueryResult.KeepButtonClickedEventHandler(queryResultControl_KeepButtonClicked);

            if ((c1DockTabQuery.SelectedTab != c1DtpResults) ||
                 (c1DockTabResults.SelectedTab != c1DtpResultsResults))
            {

                customQueryResults.ScrollValue = 0; 
            }

            if (!response.UserViewed) {
                UpdateTabHighlighting(response.Urgency);
            }
        }

        #endregion
    }
}

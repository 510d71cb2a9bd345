/*
 * Fills three directory panes (online users, online members of the session agency's units, and
 * online help staff) by queueing background work items and rendering their results, and wires the
 * search, contacts and tab-selection controls around them. Each refresh sets a busy flag and
 * disables its refresh button, enqueues a work item on the shared queue, and relies on that item's
 * complete or failed handler to reset both. The unit pane fans out into one member query per unit,
 * counted under the unit-name cache's lock, and leaves its busy state only when that counter
 * drains. Status labels change through Invoke wrappers that run UpdateInfo on the UI thread, and
 * each tab title caches its original text once so a fresh count can be appended on every refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using C1.Win.C1List;
using C1.Win.C1Command;

using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.client.common;
using org.fentetix.client.common.workItems;
using org.fentetix.client.directory.workItems;

namespace org.fentetix.client.directory
{
	public partial class frmDirectory : org.fentetix.client.gui.frmWorkPane
	{
		#region --- Properties ---
		#endregion

		#region --- ctrOnlineIndividualsList Functions ---
		// start a data retrieval process to refresh the user list on display
		private void UpdateOnlineUsers()
		{
			// The busy flag blocks a second search while one is outstanding; only
			// wiOnlineUsers_OnWorkItemComplete and wiOnlineUsers_OnWorkItemFailed clear it, so
			// both must stay subscribed.
			if (!myUpdatingUsersOnline)
			{
				// First, build a user search criteria
				UserSearchCriteria xCriteria = new UserSearchCriteria();
				// Only online is set; every other criterion keeps its default value.
				xCriteria.online = true;

				// Now that we have a search criteria, let's create a new work item.
				// The user search is an internal cmcf action that returns a well defined type.  THerefore we cannot use the CreateWorkItem method, instead we will explicitly create the work item.
				InvokeUpdateOnlineUsersInfo("Retrieving data...");
				// Label, flag and button are all set before the item is queued, so a handler that
				// runs quickly cannot have its reset overwritten afterwards.
				myUpdatingUsersOnline = true;
				cmdOnlineRefresh.Enabled = false;
				WIStartUserSearch wi = new WIStartUserSearch(xCriteria, new string[0], new string[0], CMCFManager.GetInstance().CMM, 5, 0, 0);
				// Handlers are attached before the item is queued so no result can be reported
				// before anyone listens.
				wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiOnlineUsers_OnWorkItemComplete);
				wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiOnlineUsers_OnWorkItemFailed);

				// Enqueuing returns control here at once; the pane is updated later by the
				// handlers attached above.
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wi );
			}
		}

		private void wiOnlineUsers_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			
			// Clears the "Retrieving data..." text before the list is rebuilt.
			InvokeUpdateOnlineUsersInfo(string.Empty);
			// A null or wrongly typed result becomes an empty array, so the list is cleared and
			// the tab shows "(0)" instead of throwing.
			UserSearchProfile[] profiles = e.Result as UserSearchProfile[] ?? new UserSearchProfile[0];

			// keep a local copy of the data
			myOnlineUsers = new UserSearchProfile[profiles.Length];
			// The copy is taken before PopulateOnlineUsers sorts the array in place, so
			// myOnlineUsers keeps the order the search returned. Only references are copied, so
			// the profile objects are shared with the list control.
			profiles.CopyTo(myOnlineUsers, 0);

			// Clearing first makes each refresh replace the list rather than append to it.
			ctrOnlineUsersList.Clear();
			PopulateOnlineUsers(profiles);
			// Flag and button are reset last, after the list is rebuilt, so a new refresh cannot
			// start mid-population.
			myUpdatingUsersOnline = false;
			cmdOnlineRefresh.Enabled = true;
		}

		/// <summary>
		/// Sorts the given array in place with SearchProfileComparer, adds one row per profile,
		/// then appends the row count to the tab title; a null array leaves both the list and the
		/// title untouched.
		/// </summary>
		private void PopulateOnlineUsers(UserSearchProfile[] users)
		{
			if (users != null)
			{
				Array.Sort(users, new SearchProfileComparer());

				foreach ( UserSearchProfile profile in users )
				{
					// Generate the message
					try
					{
                        ContactOnlineStatus xStatus;

						// these are static for the time being.  It may be impossible to determine the text
						// based on the information in the profile
						if (profile.online)
							xStatus = ContactOnlineStatus.ONLINE;
						else
							xStatus = ContactOnlineStatus.OFFLINE;

						// For lastName "Smith" and firstName "Ann" this gives "Smith, Ann"; a null
						// part concatenates as empty text, giving for example ", Ann".
						string xUserName = profile.lastName + ", " + profile.firstName;
						string xLocation = "";
						if ( profile.currentLocation != null )
							xLocation = profile.currentLocation.locationName;

						// agencyIdLocation is an index into associationIds that picks the one id
						// shown; an index outside the array throws, and the catch below logs it
						// and skips just that row.
						if ( profile.associationIds != null )
							ctrOnlineUsersList.AddUser(xStatus, xUserName, profile.associationIds[ profile.agencyIdLocation ], xLocation, profile);
						else
							ctrOnlineUsersList.AddUser(xStatus, xUserName, "", xLocation, profile);
					}
					catch (Exception exc)
					{
						// One bad profile is logged and skipped so the remaining profiles still
						// load.
						myLog.Error("Failed to parse user profile during directory search", exc);
					}
				}
				
				// The original title is captured only on the first run, so later runs replace the
				// count instead of stacking it: a tab titled "Online" becomes "Online (12)", then
				// "Online (9)", never "Online (12) (9)".
				if (myOnlineUsersTabOrigText == null)
					myOnlineUsersTabOrigText = c1dtpUsersOnline.Text;
				c1dtpUsersOnline.Text = myOnlineUsersTabOrigText + " (" + ctrOnlineUsersList.Count + ")";
			}
		}

		private void wiOnlineUsers_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// The three-argument form shows the short text in red with the server's error
			// description as its tooltip.
			InvokeUpdateOnlineUsersInfo("Failed to retrieve list of online users.", e.ErrorDescr, true);
			myLog.Error("Failed to retrieve list of online users.");
            myLog.Error(e.ErrorDescr);

			// Resetting here lets the user retry with the refresh button.
			myUpdatingUsersOnline = false;
			cmdOnlineRefresh.Enabled = true;
		}
		#endregion

		#region --- ctrUnitList Functions ---
		/// <summary>
		/// Exceptions are logged here so none escapes the click handler.
		/// </summary>
		private void mybtnUnitsRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				UpdateUnit();
			}
			catch (Exception exc)
			{
				myLog.Error(exc.ToString());
			}
		}

		// start a data retrieval process to refresh the unit member list on display
		private void UpdateUnit()
		{
			try
			{
				if (!myUpdatingUnit)
				{
					// With no agency id in the session nothing is queued and no message is shown;
					// the pane keeps its previous content.
					string xAgencyId = Session.GetInstance().Get("org.fentetix.client.agencyId") as string;
					if (xAgencyId != null)
					{
						InvokeUpdateUnitInfo("Retrieving data...");
						// The busy state set here lasts until every per-unit member query has
						// reported, not just until this units query returns.
						myUpdatingUnit = true;
						mybtnUnitsRefresh.Enabled = false;
						WIGetAgencyUnits wi = new WIGetAgencyUnits(xAgencyId, false, 5, 0, 0 );
						wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUpdateUnits_OnWorkItemComplete);
						wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUpdateUnits_OnWorkItemFailed);
						CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wi );
					}
				}
			}
			catch (Exception exc)
			{
				myLog.Error("Error on updating units pane.", exc);
			}
		}

		/// <summary>
		/// Clears the unit list once per refresh; the per-unit handlers only append, so the list
		/// accumulates members of all units.
		/// </summary>
		private void wiUpdateUnits_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			ctrUnitList.Clear();
			InvokeUpdateUnitInfo("");
			// The counter is reset before the fan-out so each refresh counts only its own member
			// queries.
			myUnitMemberQueryCounter = 0;
			Unit[] units = e.Result as Unit[];
			if (units != null && units.Length > 0)
			{
                // The lock is held across the whole loop, and the per-unit handlers take the same
                // lock before decrementing, so one running on another thread waits until every
                // unit is counted and the counter cannot reach zero early. With 3 units the
                // counter becomes 3, and the third reply brings it to 0 and ends the busy state.
                lock (myUnitNameCache.SyncRoot)
                {
                    foreach (Unit x in units)
                    {
                        // Names are cached by unit id because the member handlers receive only the
                        // search criteria back and need them to label rows.
                        myUnitNameCache[x.unitId] = x.unitName;
                 
                        GetUnitMembersOnline(x.unitId);
                        myUnitMemberQueryCounter++;
                    }
                }
			}
			else
			{
					// With a null, wrongly typed or empty result no member query is issued, so
					// this branch must end the busy state itself.
					InvokeUpdateUnitInfo("Units not found for your agency");
					myUpdatingUnit = false;
					mybtnUnitsRefresh.Enabled = true;
			}
		}

		private void wiUpdateUnits_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			// No member queries were started, so the busy state is released directly here rather
			// than through the counter.
			InvokeUpdateUnitInfo("Failed to retrieve list of units." , e.ErrorDescr, true);
			myUpdatingUnit = false;
			mybtnUnitsRefresh.Enabled = true;
		}

		/// <summary>
		/// Queues a search for online users restricted to the session agency and the given unit.
		/// The caller, not this method, raises the pending-query counter.
		/// </summary>
		private void GetUnitMembersOnline(string unitID)
		{
			UserSearchCriteria xCriteria = new UserSearchCriteria();
			xCriteria.online = true;
			string xAgencyId = Session.GetInstance().Get("org.fentetix.client.agencyId") as string;
			if (xAgencyId != null)
			{
				try
				{
					xCriteria.agencyId = xAgencyId;
					xCriteria.unitId = unitID;
					// WIUserSearchReturnCriteria is used because its result carries the criteria
					// alongside the users, which lets wiUnit_OnWorkItemComplete tell which unit
					// replied.
					WIUserSearchReturnCriteria wi = new WIUserSearchReturnCriteria(xCriteria, new string[0], new string[0], CMCFManager.GetInstance().CMM, 5, 0, 0);
					wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUnit_OnWorkItemComplete);
					wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUnit_OnWorkItemFailed);
					CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wi );
					// Reads the cache while wiUpdateUnits_OnWorkItemComplete still holds its lock,
					// after the name for this unit was stored.
					myLog.Debug("Querying unit " + myUnitNameCache[unitID]);
				}
				catch (Exception exc)
				{
					myLog.Error("Could not initiate unit member query workitem.", exc);
				}
			}
		}

		/// <summary>
		/// Handles one unit's reply: appends its members to the shared unit list, refreshes the tab
		/// count, then decrements the pending-query counter.
		/// </summary>
		private void wiUnit_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			WIUserSearchReturnCriteria.UserSearchReturn xResult = e.Result as WIUserSearchReturnCriteria.UserSearchReturn;
			if (xResult != null)
			{
				try
				{
                    // The unit id echoed back in SearchCriteria maps the reply to the name cached
                    // when the units arrived.
                    string xUnitName = myUnitNameCache[xResult.SearchCriteria.unitId] as string;
					myLog.Debug("Got return for unit " + xUnitName);
					string xUserAgencyId = Session.GetInstance().Get("org.fentetix.client.agencyId") as string;
					// A null user list adds no rows and leaves the title as is, but the counter
					// below is still decremented.
					if (xResult.UsersReturned != null)
					{
						Array.Sort(xResult.UsersReturned, new SearchProfileComparer());
						foreach( UserSearchProfile profile in xResult.UsersReturned )
						{
							try
							{
								// Members without a current location are listed with "Offline" as
								// their location text.
								if ( profile.currentLocation != null )
									ctrUnitList.AddUser(profile , xUnitName, profile.currentLocation.locationName , xUserAgencyId);
								else
									ctrUnitList.AddUser(profile , xUnitName, "Offline", xUserAgencyId);
							}
							catch (Exception exc)
							{
								myLog.Error("Failed to parse user search profile for unit control population", exc);
							}
						}
						
						// The count covers the whole unit list so far, so it grows as units reply:
						// 4 after the first unit, then 7 after a second unit with 3 members.
						if (myUnitTabOrigText == null)
							myUnitTabOrigText = c1dtpUnitMembers.Text;
						c1dtpUnitMembers.Text = myUnitTabOrigText + " (" + ctrUnitList.Count + ")";
					}                    
				}
				catch (Exception exc)
				{
					myLog.Error("Error parsing user search profiles for unit control population.", exc);
				}
			}
			// The decrement sits outside the try so it runs even when the result was null or
			// parsing threw; otherwise the busy state would never end.
			lock( myUnitNameCache.SyncRoot )
			{
				myUnitMemberQueryCounter--;
				if ( myUnitMemberQueryCounter <= 0 )
				{
					// The label is cleared only while it still reads "Retrieving data...", so a
					// failure message written for another unit stays visible.
					if ( lblUnitInfo.Text == "Retrieving data..." )
					{
						InvokeUpdateUnitInfo( string.Empty );
					}
					myUpdatingUnit = false;
					mybtnUnitsRefresh.Enabled = true;
				}
			}
		}

		/// <summary>
		/// A failed unit query still counts as a reply, so the busy state ends once the last
		/// outstanding query reports either way.
		/// </summary>
		private void wiUnit_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			InvokeUpdateUnitInfo("Failed to retrieve list of unit members." , e.ErrorDescr, true);
			myLog.Error("Failed to retrieve list of online users.");
            myLog.Error(e.ErrorDescr);
			lock( myUnitNameCache.SyncRoot )
			{
				myUnitMemberQueryCounter--;
				if ( myUnitMemberQueryCounter <= 0 )
				{
					myUpdatingUnit = false;
					mybtnUnitsRefresh.Enabled = true;
				}
			}
		}
		#endregion

		#region --- ctrOnlineHelpList Functions ---
		// start a data retrieval process to refresh the user list on display
		private void UpdateOnlineHelp()
		{
			// The flag, label and button are set only after queueing succeeds, so an exception
			// while building or queueing leaves the flag false and a later refresh can try again.
			if (!myUpdatingHelpOnline)
			{
			    try
				{
					// we dont need to construct a User List Criteria explicitly, as we do no t have to pass any search parameters to the work item.
					// Just create a new workitem, and add it to the queue.
					WIGetOnlineHelp wi = new WIGetOnlineHelp( CMCFManager.GetInstance().CMM ,5, 0, 0 );
					wi.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiOnlineHelp_OnWorkItemComplete);
					wi.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiOnlineHelp_OnWorkItemFailed);

					CMCFManager.GetInstance().WorkItemQueue.AddWorkItem( wi );
					InvokeUpdateOnlineHelpInfo("Retrieving data...");
					myUpdatingHelpOnline = true;
					mybtnHelpRefresh.Enabled = false;
				}
				catch (Exception exc)
				{
					myLog.Error(exc.Message, exc);
				}
			}
		}

		/// <summary>
		/// Rebuilds the help list and sets the tab title and guidance message for three cases:
		/// staff found, an empty result, or a null or wrongly typed result.
		/// </summary>
		private void wiOnlineHelp_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			InvokeUpdateOnlineHelpInfo(string.Empty);
			ctrOnlineHelpList.Clear();
			UserSearchProfile[] profiles = e.Result as UserSearchProfile[];
			if (profiles != null)
			{
				if (profiles.Length > 0)
				{
					Array.Sort(profiles, new SearchProfileComparer());

					foreach ( UserSearchProfile x in profiles )
					{
						// Add the message
						try
						{
                            ContactOnlineStatus xStatus;

							// A profile not marked online is shown as UNKNOWN here, while the
							// online users pane uses OFFLINE.
							if (x.online)
								xStatus = ContactOnlineStatus.ONLINE;
							else
								xStatus = ContactOnlineStatus.UNKNOWN;

							string xDisplayName = x.lastName + ", " + x.firstName;
							if ( x.associationIds != null )
							{
								// One row is added per association id, so staff in two agencies
								// appear twice and the tab count counts rows, not people.
								foreach ( string agencyID in x.associationIds )
									ctrOnlineHelpList.AddUser( xStatus, xDisplayName, agencyID, x );
							}
							else
								ctrOnlineHelpList.AddUser( xStatus, xDisplayName, "", x );

						}
						catch (Exception exc)
						{
							myLog.Error("Failed to parse user profile during directory search");
							myLog.Error(exc);
						}
					}
				
					if (myOnlineHelpTabOrigText==null)
						myOnlineHelpTabOrigText = c1dtpAvailableHelp.Text;
					c1dtpAvailableHelp.Text = myOnlineHelpTabOrigText + " (" + ctrOnlineHelpList.Count.ToString() + ")";
					InvokeUpdateOnlineHelpInfo("To speak with Help Desk Operators please call (555) 010-0100 or (555) 010-0101");
				}
				else
				{
					// An empty array and a null result produce the same "(0)" title and
					// no-operators message.
					if (myOnlineHelpTabOrigText==null)
						myOnlineHelpTabOrigText = c1dtpAvailableHelp.Text;
					c1dtpAvailableHelp.Text = myOnlineHelpTabOrigText + " (0)";
					InvokeUpdateOnlineHelpInfo("There are no Help Desk Operators on at this time. Please call (555) 010-0100 or (555) 010-0101");
				}
			}
			else
			{
				if (myOnlineHelpTabOrigText==null)
					myOnlineHelpTabOrigText = c1dtpAvailableHelp.Text;
				c1dtpAvailableHelp.Text = myOnlineHelpTabOrigText + " (0)";
				InvokeUpdateOnlineHelpInfo("There are no Help Desk Operators on at this time. Please call (555) 010-0100 or (555) 010-0101");
			}

			// Reset after every outcome so the refresh button works again.
			myUpdatingHelpOnline = false;
			mybtnHelpRefresh.Enabled = true;
		}

		private void wiOnlineHelp_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			InvokeUpdateOnlineHelpInfo("Failed to retrieve list of online help staff.", e.ErrorDescr, true);
			myLog.Error("Failed to retrieve list of online help staff.");
            myLog.Error(e.ErrorDescr);

			myUpdatingHelpOnline = false;
			mybtnHelpRefresh.Enabled = true;
		}
        #endregion
        #region --- Invoke UI Updates ---
        // allows thread safe updates to the 'online users' message pane
		private void InvokeUpdateMyProfile(string message)
		{
			// The shorter overloads reuse the message as the tooltip and default to non-error
			// styling.
			InvokeUpdateMyProfile(message, message, false);
		}

		private void InvokeUpdateMyProfile(string message, bool error)
		{
			InvokeUpdateMyProfile(message, message, error);
		}

		/// <summary>
		/// Invoke runs UpdateInfo on the UI thread and waits for it, so these wrappers can be
		/// called from work-item handlers; if Invoke throws, for instance once the form is
		/// disposed, the error is logged and not rethrown.
		/// </summary>
		private void InvokeUpdateMyProfile(string message, string toolTipText, bool error)
		{
			try
			{
				UpdateInfoDelegate d = new UpdateInfoDelegate(UpdateInfo);
				// The array order must match UpdateInfo's parameters: label, message, tooltip
				// text, error flag.
				Invoke(d, new object[] {mylblOnlineUsersInfo, message, toolTipText, error});
			}
			catch (Exception ex)
			{
				myLog.Error("Could not invoke update online users message.", ex);
			}
		}

		private void InvokeUpdateOnlineUsersInfo(string message)
		{
			InvokeUpdateOnlineUsersInfo(message, message, false);
		}

		private void InvokeUpdateOnlineUsersInfo(string message, bool error)
		{
			InvokeUpdateOnlineUsersInfo(message, message, error);
		}

		private void InvokeUpdateOnlineUsersInfo(string message, string toolTipText, bool error)
		{
			try
			{
				UpdateInfoDelegate d = new UpdateInfoDelegate(UpdateInfo);
				Invoke(d, new object[] {mylblOnlineUsersInfo, message, toolTipText, error});
			}
			catch (Exception ex)
			{
				myLog.Error("Could not invoke update online users message.", ex);
			}
		}

		// allows thread safe updates to the 'unit members' message pane

		private void InvokeUpdateUnitInfo(string message)
		{
			InvokeUpdateUnitInfo(message, message, false);
		}

		private void InvokeUpdateUnitInfo(string message, bool error)
		{
			InvokeUpdateUnitInfo(message, message, error);
		}

		/// <summary>
		/// Targets lblUnitInfo, the label whose text wiUnit_OnWorkItemComplete compares with
		/// "Retrieving data..." before clearing it.
		/// </summary>
		private void InvokeUpdateUnitInfo(string message, string toolTipText, bool error)
		{
			try
			{
				UpdateInfoDelegate d = new UpdateInfoDelegate(UpdateInfo);
				Invoke(d, new object[] {lblUnitInfo, message, toolTipText, error});
			}
			catch (Exception ex)
			{
				myLog.Error("Could not invoke update online users message.", ex);
			}
		}

		// allows thread safe updates to the 'online help staff' message pane
		private void InvokeUpdateOnlineHelpInfo(string message)
		{
			InvokeUpdateOnlineHelpInfo(message, message, false);
		}

		private void InvokeUpdateOnlineHelpInfo(string message, bool error)
		{
			InvokeUpdateOnlineHelpInfo(message, message, error);
		}

		private void InvokeUpdateOnlineHelpInfo(string message, string toolTipText, bool error)
		{
			try
			{
				UpdateInfoDelegate d = new UpdateInfoDelegate(UpdateInfo);
				Invoke(d, new object[] {mylblOnlineHelpInfo, message, toolTipText, error});
			}
			catch (Exception ex)
			{
				myLog.Error("Could not invoke update online help message.", ex);
			}
		}

		/// <summary>
		/// Must run on the UI thread. Color.Empty undoes an earlier red error colour; the tooltip
		/// is set after the text, so if label_TextChanged is wired to the target, toolTipText
		/// replaces the tooltip it sets.
		/// </summary>
		private void UpdateInfo(Label target, string message, string toolTipText, bool error)
		{
			if (error)
				target.ForeColor = Color.Red;
			else
				target.ForeColor = Color.Empty;
			target.Text = message;
			myToolTip.SetToolTip(target, toolTipText);
		}

	    #endregion

        #region --- buttons/menus/pane management ---
        private void cmdOnlineRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				UpdateOnlineUsers();
			}
			catch (Exception exc)
			{
				myLog.Error(exc.ToString());
			}
		}
    
		private void cmdIm_Click(object sender, EventArgs e)
		{
			try
			{
				//starts an instant messaging session between the logged on user and the selected user
				if (ctrUserSearchListing.SelectedUserIDs.Length==1)
				{
                    org.fentetix.client.messaginghelper.MessageActivationRequester.RequestActivation(ctrUserSearchListing.SelectedUserIDs[0]);
				}
			}
			catch (Exception exc)
			{
				myLog.Error(exc.ToString());
			}
		}

		private void cmdProfile_Click(object sender, EventArgs e)
		{
			try
			{
				// We know the selected user ids and selected agency ids are both valid arrays as we disable the profile button when multiple users are selected.
				// There may be no selected agency ids, as the multi user control does not require users to belong to an agency.
				if ( ctrUserSearchListing.SelectedUserIDs.Length == 1 && ctrUserSearchListing.SelectedAgencyIDs.Length == 1 )
					OpenProfileOnDockingTab( c1DockingTabSearch, ctrUserSearchListing.SelectedUserIDs[0], ctrUserSearchListing.SelectedAgencyIDs[0] );
			}
			catch (Exception exc)
			{
				myLog.Error(exc.ToString());
			}
		}

        private void cmdAddToContacts_Click(object sender, EventArgs e)
        {
            try
            {
                //Use the contacts singleton to store a new contact set
                ContactList.getInstance().AddContactSet(ctrUserSearchListing.SelectedUserData);
                //Open the contact tab
                this.c1DockingTabMain.SelectedTab = c1dtpMyContacts;
                // The outer tab is selected before the inner one so the contacts list ends up
                // visible.
                this.c1DockingTabContacts.SelectedTab = c1dtpContacts;
            }
            catch (Exception exc)
            {
                myLog.Error(exc.ToString());
            }
        }

		
		private void ctrMyContactsList_SelectionChanged(object sender, EventArgs e)
		{
			HandleMultiSelectMyContacts();
		}

		// Contacts Controls
		private void HandleMultiSelectMyContacts()
		{
			// Instant messaging and profile need exactly one selected contact, while remove works
			// for any positive count; with 3 selected only remove is enabled.
			if (ctrMyContactsList.SelectedUserIDs.Length>=1)
			{
				if (this.ctrMyContactsList.SelectedUserIDs.Length>1)
				{
					cmdContactsIM.Enabled = false;
					cmdContactsProfile.Enabled = false;
				}
				else
				{
					cmdContactsIM.Enabled = true;
					cmdContactsProfile.Enabled = true;
				}
				cmdContactsRemove.Enabled = true;
			}
			else
			{
				cmdContactsIM.Enabled = false;
				cmdContactsProfile.Enabled = false;
				cmdContactsRemove.Enabled = false;
			}
		}

		private void ctrOnlineUsersList_SelectionChanged(object sender, EventArgs e)
		{
			HandleSelectOnlineUsers();
		}

		private void HandleSelectOnlineUsers()
		{
			// Instant messaging and profile are enabled only for exactly one selected user; none
			// or several disable both.
			if (this.ctrOnlineUsersList.SelectedUserIDs.Length==1)
			{
				mybtnOnlineIM.Enabled = true;
				mybtnOnlineProfile.Enabled = true;
			}
			else
			{
				mybtnOnlineIM.Enabled = false;
				mybtnOnlineProfile.Enabled = false;
			}
		}

		private void ctrOnlineHelpList_SelectionChanged(object sender, EventArgs e)
		{
			HandleSelectOnlineHelp();
		}

		private void HandleSelectOnlineHelp()
		{
			if (this.ctrOnlineHelpList.SelectedUserIDs.Length==1)
			{
				mybtnHelpIM.Enabled = true;
				mybtnHelpProfile.Enabled = true;
			}
			else
			{
				mybtnHelpIM.Enabled = false;
				mybtnHelpProfile.Enabled = false;
			}
		}

		private void ctrUnitList_SelectionChanged(object sender, EventArgs e)
		{
			HandleSelectUnit();
		}

		private void HandleSelectUnit()
		{
			if (this.ctrUnitList.SelectedUserIDs.Length==1)
			{
				mybtnUnitsIM.Enabled = true;
				mybtnUnitsProfile.Enabled = true;
			}
			else
			{
				mybtnUnitsIM.Enabled = false;
				mybtnUnitsProfile.Enabled = false;
			}
		}

		private void myDockingTabOnline_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Acts only when both the outer and inner tabs show the online users list; the profile
			// tab is then hidden and focus moves to the list.
			if (c1DockingTabMain.SelectedTab==c1dtpOnlineUsers && c1DockingTabOnlineUsers.SelectedTab==c1dtpUsersOnline)
			{
				c1dtpProfile.TabVisible = false;
				OnlineUsersListFocus();
			}
		}

		private void myDockingTabHelp_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (c1DockingTabMain.SelectedTab == c1dtpOnlineHelp && c1DockingTabHelp.SelectedTab==c1dtpAvailableHelp)
			{
				c1dtpProfile.TabVisible = false;
				OnlineHelpListFocus();
			}
		}

		private void myDockingTabUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (c1DockingTabMain.SelectedTab == c1dtpUnits && c1DockingTabUnits.SelectedTab==c1dtpUnitMembers)
			{
				c1dtpProfile.TabVisible = false;
				UnitListFocus();
			}
		}

		private void frmDirectory_ResizeEnd(object sender, EventArgs e)
		{
		}
		#endregion

		#region --- events ---
		#endregion

		#region --- utility ---
		#region --- form clearing functions ---
		private void ClearSearchForm()
		{
			try
			{
				this.mytxtFirstName.Text="";
				this.mytxtLastName.Text="";
				this.mytxtUserID.Text="";
				this.mychkOnlineOnly.Checked=false;
				// Combos are reset only when past index 0, leaving -1 (no selection) as it is and
				// skipping a redundant change at 0.
				if(this.cboAgency.SelectedIndex>0)
					this.cboAgency.SelectedIndex=0;
				if(this.cboLocation.SelectedIndex>0)
					this.cboLocation.SelectedIndex=0;
				if(this.cboState.SelectedIndex>0)
					this.cboState.SelectedIndex=0;
				if(this.cboUnit.SelectedIndex>0)
					this.cboUnit.SelectedIndex=0;
				this.c1LstDisciplines.SelectedIndices.Clear();
				// The count labels are refreshed directly so the "n selected" text empties as soon
				// as the selections are cleared.
				HandleDisciplineSelectionChanged();
				this.c1LstSkills.SelectedIndices.Clear();
				HandleSkillSelectionChanged();
			}
			catch (Exception exc)
			{
				myLog.Error("Error on clearing search form.", exc);
			}
		}

		private void mybtnClear_Click(object sender, EventArgs e)
		{
			try
			{
				ClearSearchForm();
			}
			catch (Exception exc)
			{
				myLog.Error(exc.ToString());
			}
		}
		#endregion

		#region --- general pane handling ---
		private void label_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps a label's tooltip equal to its text; sender must be a Label or the cast
			// throws.
			myToolTip.SetToolTip((Label)sender, ((Label)sender).Text);
		}
		#endregion

		#region --- list/combo population functions ---
		/// <summary>
		/// Static, so it can be used without a form instance. Binding is dropped before ClearItems
		/// so the items can be cleared and the member names changed before the new array is bound;
		/// "Text" and "Value" must name properties of DirListItem.
		/// </summary>
		public static void DirPopulateC1Cbo(C1.Win.C1List.C1Combo cbo, DirListItem[] items)
		{
			try
			{
				cbo.DataSource = null;
				cbo.ClearItems();

				cbo.DisplayMember = "Text";
				cbo.ValueMember = "Value";
		
				cbo.DataSource = items;
			}
			catch (Exception exc)
			{
				myLog.Error("Failed to populate c1 combo.", exc);
			}
		}

		/// <summary>
		/// Same rebinding sequence as DirPopulateC1Cbo, applied to a list control.
		/// </summary>
		public static void DirPopulateC1List(C1.Win.C1List.C1List list, DirListItem[] items)
		{
			try
			{
				list.DataSource = null;
				list.ClearItems();

				list.DisplayMember = "Text";
				list.ValueMember = "Value";
		
				list.DataSource = items;
			}
			catch (Exception exc)
			{
				myLog.Error("Failed to populate c1 list.", exc);
			}
		}
		#endregion

		#region --- handle selected item count ---
		private void HandleSkillSelectionChanged()
		{
			// Three selected skills give "3 selected"; none gives empty text.
			if (this.c1LstSkills.SelectedIndices.Count > 0)
				this.mylblSkillsSelected.Text= this.c1LstSkills.SelectedIndices.Count.ToString() + " selected";
			else
				this.mylblSkillsSelected.Text=string.Empty;
		}

		private void HandleDisciplineSelectionChanged()
		{
			if (this.c1LstDisciplines.SelectedIndices.Count > 0)
				this.mylblDisciplinesSelected.Text= this.c1LstDisciplines.SelectedIndices.Count.ToString() + " selected";
			else
				this.mylblDisciplinesSelected.Text= string.Empty;
		}

		private void c1LstSkills_SelChange(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// The event carries CancelEventArgs, so it is raised while the change can still be
				// cancelled; BeginInvoke defers the count until the selection has been applied.
				this.BeginInvoke(new MethodInvoker(HandleSkillSelectionChanged));
			}
			catch (Exception exc)
			{
				myLog.Error("Exception on updating number skills selected for search.", exc);
			}
		}

		private void c1LstDisciplines_SelChange(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Deferred for the same reason as the skills handler.
				this.BeginInvoke(new MethodInvoker(HandleDisciplineSelectionChanged));
			}
			catch (Exception exc)
			{
				myLog.Error("Exception on updating number disciplines selected for search.", exc);
			}
		}
		#endregion
		#endregion
	}
}

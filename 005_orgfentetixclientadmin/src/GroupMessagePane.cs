/*
 * Lets an operator choose counties, agencies or groups, turn that choice into a list of user
 * profiles through queued work items, and send one typed text to each profile's jid over Jabber.
 * On load it fills three "available" lists: counties from a state-grouped location list, agencies
 * from the session, and groups from an asynchronous fetch. Each tab's send-message button records
 * messageType, shows the message tab and calls UpdateUsersToMessage, which clears myList and
 * queues searches whose completion handlers append to it. cmdSend_Click later sends to a snapshot
 * of myList, so results that arrive after Send is pressed are not included. The county lists keep
 * stateIndexMap in step with every move, so a county taken back is reinserted under its own state
 * header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.common;
using org.fentetix.client.directory.workItems;
using org.fentetix.client.gui;
using org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;
using C1.Win.C1Command;

namespace org.fentetix.client.admin
{
	/// <summary>
	/// Summary description for GroupMessagePane.
	/// </summary>
	public class GroupMessagePane : AdminPane
	{
		/// <summary>
		/// When the session agency id equals this marker, SearchGroups fetches global groups
		/// instead of the groups of one agency.
		/// </summary>
		private const string GLOBAL_GRPS = "<GLOBAL>";
		private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		public enum CompletionStatus
		{
			NotFinished=0,
			Completed=1,
			Failed=2
		}

		// User's agency
		private string userAgency = (string)Session.GetInstance().Get("org.fentetix.client.agencyId");

		/// <summary>
		/// Next slot in allGroupProfiles that a group-profile completion fills; reset to 0 before
		/// each group send.
		/// </summary>
		private int allGroupProfilesIndex;
		/// <summary>
		/// Number of group-profile fetches still outstanding; the completion that brings it to zero
		/// starts the member searches.
		/// </summary>
		private int numOfLoopsLeft;
		/// <summary>
		/// Replaced with a new object by every group-profile completion.
		/// </summary>
		private GroupLocalProfile myGroupProfile = null;
		/// <summary>
		/// One slot per selected group, filled in completion order rather than list order; a slot
		/// is null when the group has no profile or no member array.
		/// </summary>
		private GroupLocalProfile[] allGroupProfiles = null;

		/// <summary>
		/// Chooses which selected list UpdateUsersToMessage reads and which warning cmdSend_Click
		/// shows.
		/// </summary>
		private AdminTasks messageType;
		private ListItem[] myAllAgencies;

		/// <summary>
		/// Maps each state header's text to its current index in lstCountiesList; every county move
		/// in either direction shifts the affected entries so inserts land under the right header.
		/// </summary>
		private System.Collections.Hashtable stateIndexMap = new Hashtable();
		/// <summary>
		/// Maps each state header's text to the county texts listed under it, used to find the
		/// state of a county being returned.
		/// </summary>
		private System.Collections.Hashtable stateCountiesMap = new Hashtable();
		/// <summary>
		/// Taken only while county searches are queued.
		/// </summary>
		private readonly object myLock = new object();
		/// <summary>
		/// Users gathered by the search completion handlers; cleared at the start of each
		/// UpdateUsersToMessage.
		/// </summary>
		private List<UserSearchProfile> myList = new List<UserSearchProfile>();
		/// <summary>
		/// Copy of myList made when Send is clicked; this is the list actually messaged.
		/// </summary>
		private UserSearchProfile[] usersToMessage;

		internal C1.Win.C1Command.C1DockingTab c1DockTabGroupMessageAdmin;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabByCounty;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ListBox lstSelCountiesList;
		private System.Windows.Forms.Label label13;
		private org.fentetix.client.gui.GraphicalButton cmdCountiesRemove;
		private System.Windows.Forms.Label label12;
		private org.fentetix.client.gui.GraphicalButton cmdCountiesAdd;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ListBox lstCountiesList;
		private org.fentetix.client.gui.GraphicalButton cmdSendMessageToCounties;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabByAgency;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabMessage;
		private System.Windows.Forms.TextBox txtMessage;
		private org.fentetix.client.gui.GraphicalButton cmdClear;
		private org.fentetix.client.gui.GraphicalButton cmdSend;
		private org.fentetix.client.gui.GraphicalButton cmdSendMessageToAgencies;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.ListBox lstSelAgenciesList;
		private System.Windows.Forms.Label label1;
		private org.fentetix.client.gui.GraphicalButton cmdAgenciesRemove;
		private System.Windows.Forms.Label label2;
		private org.fentetix.client.gui.GraphicalButton cmdAgenciesAdd;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ListBox lstAgenciesList;
		private org.fentetix.client.gui.GraphicalButton cmdCancelGroupMessage;
		private ListBox lstGroupsList;
		private ListBox lstSelGroupsList;
		private Panel panel6;
		private Panel panel5;
		private GraphicalButton cmsGroupsRemove;
		private GraphicalButton cmdGroupsAdd;
		private GraphicalButton cmdSendMessageToGroups;
		private C1DockingTabPage c1DockingTabByGroup;
		private Label label3;
		private Label label4;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private GraphicalButton cmdClearCountyList;
		private GraphicalButton cmdClearAgencyList;
		private GraphicalButton cmdClearGroupList;

		public GroupMessagePane()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Anchors the tab control and the pane to all four edges so both stretch with their
		/// container.
		/// </summary>
		protected internal override void AnchorAdminPaneCtr ()			
		{
			this.c1DockTabGroupMessageAdmin.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
			this.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
		}

		/// <summary>
		/// The message tab stays hidden until a send-message button is pressed. Selecting index 0
		/// here overrides the index 2 set by the designer.
		/// </summary>
		private void GroupMessagePane_Load(object sender, System.EventArgs e)
		{
			c1DockingTabByCounty.TabVisible = true;
			c1DockingTabByAgency.TabVisible = true;
			c1DockingTabMessage.TabVisible = false;
			c1DockTabGroupMessageAdmin.SelectedIndex = 0;
			GetAllLocations();
			GetAllAgencies();
			GetGroups();
		}//end GroupMessagePane_Load

		private void GetGroups()
		{
			SearchGroups();
		}

		/// <summary>
		/// Does nothing when the session has no agency id. includeInactive is passed as true, but
		/// AddGroupSearchResults still keeps only groups whose status is "active". Any exception is
		/// logged and the list stays unfilled.
		/// </summary>
		private void SearchGroups()
		{
			try
			{
				if (userAgency != null && userAgency != string.Empty)
				{
					bool includeInactive = true;

					// Search for Global Groups
					if (userAgency == GLOBAL_GRPS)
					{
						GetGlobalGroups(includeInactive);
					}
					else
					{
						GetAgencyGroups(userAgency, includeInactive);
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Error("SearchGroups failed.", ex);
			}
		}

		private void GetGlobalGroups(bool includeInactive)
		{
			try
			{
				WIGetGlobalGroups workItem = new WIGetGlobalGroups (includeInactive, 5, 1, 1);
				// Both handlers are attached before the item is queued, so they are in place
				// whenever it completes.
				workItem.OnWorkItemComplete +=new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiGetGlobalGroups_OnWorkItemComplete);
				workItem.OnWorkItemFailed +=new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiGetGlobalGroups_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem (workItem);
			}
			catch (Exception ex)
			{
				myLog.Error("GetGlobalGroups failed.", ex);
			}
		}

		private void GetAgencyGroups(string agencyId, bool includeInactive)
		{
			try
			{
				WIGetAgencyGroups workItem = new WIGetAgencyGroups (agencyId, includeInactive, 5, 1, 1);
				workItem.OnWorkItemComplete +=new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiGetAgencyGroups_OnWorkItemComplete);
				workItem.OnWorkItemFailed +=new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiGetAgencyGroups_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem (workItem);
			}
			catch (Exception ex)
			{
				myLog.Error("GetAgencyGroups failed.", ex);
			}
		}

		/// <summary>
		/// A failed fetch is ignored; the groups list is simply left empty.
		/// </summary>
		private void wiGetGlobalGroups_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			return;
		}

		private void wiGetGlobalGroups_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			// A null result leaves the list unchanged.
			GlobalGroup[] groups = (GlobalGroup[])e.Result;
			if (groups == null)
			{
				return;
			}

			AddGlobalGroupSearchResults (groups);
		}

		private void wiGetAgencyGroups_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			return;
		}

		private void wiGetAgencyGroups_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			try
			{
				org.fentetix.client.ws.AgencyAdminAPI.Group[] groups = (org.fentetix.client.ws.AgencyAdminAPI.Group[])e.Result;
				if (groups == null)
				{
					return;
				}

				AddGroupSearchResults (groups);
			}
			catch (Exception ex)
			{
				myLog.Error ("wiGetAgencyGroups_OnWorkItemComplete failed", ex);
			}
		}

		/// <summary>
		/// Adds only groups whose status compares equal to "active" (case-sensitive), passing both
		/// the available and the selected list so the helper can place the entry.
		/// </summary>
		private void AddGroupSearchResults (org.fentetix.client.ws.AgencyAdminAPI.Group[] groups)
		{
			try
			{
				lock (groups)
				{
					foreach (org.fentetix.client.ws.AgencyAdminAPI.Group group in groups)
					{
						if (group.status.CompareTo ("active") == 0)
						{
							AddAvailableListBoxEntry (lstGroupsList, lstSelGroupsList, group.groupName, group.groupId);
						}
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Error("AddAgencyGroupSearchResults failed", ex);
			}
		}

		/// <summary>
		/// Unlike agency groups, global groups are added whatever their status.
		/// </summary>
		private void AddGlobalGroupSearchResults (org.fentetix.client.ws.AgencyAdminAPI.GlobalGroup[] groups)
		{
			try
			{
				lock (groups)
				{
					foreach (GlobalGroup group in groups)
					{
						AddAvailableListBoxEntry (lstGroupsList, lstSelGroupsList, group.globalGroupName, group.globalGroupId);
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Error ("AddGlobalGroupSearchResults failed", ex);
			}
		}

		private void GetAllLocations()
		{	
			try 
			{
				PopulateAllLocationsList();
			}
			catch (Exception ex)
			{
				myLog.Error("Get all Locations failed.", ex);
			}
		}//end GetAllLocations

		/// <summary>
		/// Expects the incoming list as a state header (text of five dots, anything, five dots)
		/// followed by that state's counties. Each header records its position i in stateIndexMap
		/// and starts a new county list; each county is appended to the list of the last header
		/// seen. Every item, headers included, goes into lstCountiesList, which is not sorted, so i
		/// matches the displayed position. The list must start with a header and header texts must
		/// be unique, since a null or repeated Hashtable key throws here and ends population.
		/// </summary>
		private void PopulateAllLocationsList()
		{
			try
			{
				ListItem[] list = CommonTasksManager.GetGroupedByStateLocationsListItemArray ();
				string stateRegex = @"^\.{5}.*\.{5}$";
				string currState = null;

				if (list != null && list.Length > 0)
				{
					int i = 0;

					foreach (ListItem listItem in list)
					{
						if (System.Text.RegularExpressions.Regex.IsMatch(listItem.Text, stateRegex))
						{
							stateIndexMap.Add (listItem.Text, i);
							stateCountiesMap[listItem.Text] = new ArrayList();
							currState = listItem.Text;
						}
						else
						{
							ArrayList counties = (ArrayList)stateCountiesMap[currState];
							counties.Add (listItem.Text);
						}
						
						AddAvailableListBoxEntry(lstCountiesList, lstSelCountiesList, listItem.Text, listItem.Value);
						i++;
					}
				}
				else
				{
					// An empty or null list leaves a single placeholder entry with an empty value.
					AddAvailableListBoxEntry(lstCountiesList, lstSelCountiesList, "No Locations", string.Empty);
				}
			}
			catch (Exception ex)
			{
				myLog.Error("PopulateAllLocationsList failed.", ex);
			}
		}

		/// <summary>
		/// Converts the session's agency array into name/id ListItems. If the session holds none,
		/// myAllAgencies stays null and PopulateAllAgenciesList shows "No Agencies".
		/// </summary>
		private void GetAllAgencies()
		{
			try
			{

				org.fentetix.client.ws.SearchAPI.Agency[] agencys = (org.fentetix.client.ws.SearchAPI.Agency[])Session.GetInstance().Get("org.fentetix.client.allAgenciesList");
				if(agencys != null)
				{
					myAllAgencies = new ListItem[agencys.Length];
					for(int z = 0; z < myAllAgencies.Length; z++)
					{
						myAllAgencies[z] = new ListItem(agencys[z].agencyName, agencys[z].agencyId);
					}
				}
				PopulateAllAgenciesList();				
			}

			
			catch (Exception ex)
			{
				myLog.Error("Get all Agencies failed.", ex);
			}
		}//end GetAllAgencies


		private void PopulateAllAgenciesList()
		{
			try
			{

				if (myAllAgencies != null && myAllAgencies.Length > 0)
				{
					foreach (ListItem listItem in myAllAgencies)
					{
						AddAvailableListBoxEntry (lstAgenciesList, lstSelAgenciesList, 						
							listItem.Text, listItem.Value);
					}
				}
				else
				{
					AddAvailableListBoxEntry(lstAgenciesList, lstSelAgenciesList, "No Agencies", string.Empty);
				}
			}
			catch (Exception ex)
			{
				myLog.Error("PopulateAllLocationsList failed.", ex);
			}
		}

		private void c1DockTabUserAdmin_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Sends the message to the snapshot in usersToMessage after a Yes/No warning. If
		/// messageType matches none of the three tasks, result stays None and nothing is sent.
		/// </summary>
		private void cmdSend_Click(object sender, System.EventArgs e)
		{
			usersToMessage = new UserSearchProfile[myList.ToArray().Length];
			myList.ToArray().CopyTo(usersToMessage, 0);
			DialogResult result = DialogResult.None;
			Console.WriteLine("Total number of users to message: ------> " + usersToMessage.Length);
			if(messageType == AdminTasks.MessageByCounty)
			{
				result = MessageBox.Show("Warning: This action will affect all users in the selected counties. Do you wish to continue?", "Warning!", MessageBoxButtons.YesNo);
			}
			else if(messageType == AdminTasks.MessageByAgency)
			{
				result = MessageBox.Show("Warning: This action will affect all users in the selected agencies. Do you wish to continue?", "Warning!", MessageBoxButtons.YesNo);
			}
			else if(messageType == AdminTasks.MessageByGroup)
			{
				result = MessageBox.Show("Warning: This action will affect all users in the selected groups. Do you wish to continue?", "Warning!", MessageBoxButtons.YesNo);
			}
			if (result == DialogResult.Yes)
			{
				string messageStatus = "";
				int i = 0;
				try
				{
					for (int index = 0; index < usersToMessage.Length; index++)
					{
						UserSearchProfile user = usersToMessage[index];
						// Users without a jid are skipped without counting as an error.
						if(string.IsNullOrEmpty(user.jid))
							continue;
						CMCFManager.GetInstance().CMM.JabberSendMessage(JabberEntity.CreateJabberEntityFromBareJID(user.jid, false), txtMessage.Text);
						// At indexes 0, 5, 10 and so on, it pauses 100 ms and pumps the UI message
						// queue so the window keeps responding during a long send.
						if(index % 5 == 0)
						{
							System.Threading.Thread.Sleep(100);
							Application.DoEvents();
						}
						// i is the position after the last user sent, so skipped users within that
						// range are counted: with three users where only the second lacks a jid,
						// the report reads 3 out of 3.
						i = index+1;
					}

				}
				catch(Exception)
				{
					messageStatus = "There was an error sending your message.";
					
				}
				finally
				{
					// Runs on success and failure alike; after an exception i shows how far the
					// loop got.
					messageStatus = messageStatus + " " + i + " out of " + usersToMessage.Length + " users were successfully messaged";
					MessageBox.Show (messageStatus);
				}
			}
		}

		/// <summary>
		/// Handles a result that is a single profile rather than an array; any other result is
		/// ignored.
		/// </summary>
		private void wiUsersToMessage_OnWorkItemCompleteForGroups (object sender, WorkItemEventArgs e)
		{
			UserSearchProfile myUser = e.Result as UserSearchProfile;
			if (myUser != null)
			{
				myList.Add (myUser);
			}
		}


		/// <summary>
		/// Appends each array result; searches complete independently, so myList grows in whatever
		/// order they finish.
		/// </summary>
		private void wiUsersToMessage_OnWorkItemComplete (object sender, WorkItemEventArgs e)
		{
			UserSearchProfile[] myUsers = e.Result as UserSearchProfile[];
			if (myUsers != null)
			{
				Console.WriteLine("Total number of users in this location: ------> " + myUsers.Length);
				myList.AddRange(myUsers);
			}
		}

		/// <summary>
		/// Any single failed search shows this box; users already added by other searches stay in
		/// myList.
		/// </summary>
		private void wiUsersToMessage_OnWorkItemFailed (object sender, WorkItemEventArgs e)
		{
			MessageBox.Show("Failed to aquire list of users. Please try again later.");
		}

		/// <summary>
		/// Clears myList and queues the searches for the current messageType. Counties and agencies
		/// each get one search per selected item, keyed by the item's Value as locationId or
		/// agencyId, with empty agency and user-type filters. Groups take two stages: first each
		/// group profile is fetched, then the last completion queues one search per member.
		/// </summary>
		private void UpdateUsersToMessage()
		{
			myList.Clear();

			if (messageType == AdminTasks.MessageByCounty)
			{
				UserSearchCriteria[] countySearchRequests = new UserSearchCriteria[lstSelCountiesList.Items.Count];
				String[] agencyIds = new String[0];
				String[] userTypes = new String[0];
				for(int i = 0; i < lstSelCountiesList.Items.Count; i++)
				{
					ListItem listItem = (ListItem)lstSelCountiesList.Items[i];
					countySearchRequests[i] = new UserSearchCriteria();
					countySearchRequests[i].locationId = listItem.Value;
				}
				WIStartUserSearch[] workItem = new WIStartUserSearch[lstSelCountiesList.Items.Count];
				for(int i = 0; i < lstSelCountiesList.Items.Count; i++)
				{
					workItem[i] = new WIStartUserSearch (countySearchRequests[i], userTypes, agencyIds, CMCFManager.GetInstance().CMM, 5, 0, 0);
					workItem[i].OnWorkItemComplete +=new WorkItem.WorkItemCompleteEventHandler(wiUsersToMessage_OnWorkItemComplete);
					workItem[i].OnWorkItemFailed +=new WorkItem.WorkItemFailedEventHandler(wiUsersToMessage_OnWorkItemFailed);
					lock (myLock)
					{
						CMCFManager.GetInstance().WorkItemQueue.AddWorkItem  (workItem [i]);
					}
				}
			}
			else if (messageType == AdminTasks.MessageByAgency)
			{
				for(int i = 0; i < lstSelAgenciesList.Items.Count; i++)
				{
					// Both arrays are sized to the whole selection but only slot i is used, so
					// each iteration queues exactly one search.
					UserSearchCriteria[] countySearchRequests = new UserSearchCriteria[lstSelAgenciesList.Items.Count];
					ListItem listItem = (ListItem)lstSelAgenciesList.Items[i];
					countySearchRequests[i] = new UserSearchCriteria();
					countySearchRequests[i].agencyId = listItem.Value;
					WIStartUserSearch[] workItem = new WIStartUserSearch[lstSelAgenciesList.Items.Count];
					workItem[i] = new WIStartUserSearch (countySearchRequests[i], new String[0], new String[0], CMCFManager.GetInstance().CMM, 5, 0, 0);
					workItem[i].OnWorkItemComplete +=new WorkItem.WorkItemCompleteEventHandler(wiUsersToMessage_OnWorkItemComplete);
					workItem[i].OnWorkItemFailed +=new WorkItem.WorkItemFailedEventHandler(wiUsersToMessage_OnWorkItemFailed);
					CMCFManager.GetInstance().WorkItemQueue.AddWorkItem (workItem [i]);
				}
			}
			else if (messageType == AdminTasks.MessageByGroup)
			{
				try
				{
					// With no groups selected nothing is queued and no member search ever starts.
					// The selection must not change until the last profile arrives, because the
					// completion handler loops over the list's current count.
					allGroupProfiles = new GroupLocalProfile[lstSelGroupsList.Items.Count];
					numOfLoopsLeft = lstSelGroupsList.Items.Count;
					allGroupProfilesIndex = 0;
					for (int i=0; i < lstSelGroupsList.Items.Count; i++)
					{
						ListItem listItem = (ListItem)lstSelGroupsList.Items[i];
						GetAgencyGroup (listItem.Value, userAgency);
					}
				}
				catch (Exception ex)
				{
					myLog.Error ("cmdSendMessageToGroups_Click failed.", ex);
				}
			}
		}

		/// <summary>
		/// Success and failure both end in wiGetAgencyGroup_OnWorkItemComplete, so each fetch
		/// lowers numOfLoopsLeft exactly once.
		/// </summary>
		private void GetAgencyGroup (string groupId, string agencyId)
		{
			try
			{
				WIGetAgencyGroup workItem = new WIGetAgencyGroup (groupId, agencyId, 5, 1, 1);
				workItem.OnWorkItemComplete +=new org.fentetix.cmcf.dwm.WorkItem.WorkItemCompleteEventHandler(wiGetAgencyGroup_OnWorkItemComplete);
				workItem.OnWorkItemFailed +=new org.fentetix.cmcf.dwm.WorkItem.WorkItemFailedEventHandler(wiGetAgencyGroup_OnWorkItemFailed);
				CMCFManager.GetInstance().WorkItemQueue.AddWorkItem (workItem);
			}
			catch (Exception ex)
			{
				myLog.Error("GetAgencyGroup failed.", ex);
			}
		}


		/// <summary>
		/// Turns one fetched profile into a GroupLocalProfile, with members shown by GetUserEntry
		/// and keyed by userId. A result that is not a GroupProfile, including a forwarded failure,
		/// fills the slot with null and jumps straight to the countdown.
		/// </summary>
		private void wiGetAgencyGroup_OnWorkItemComplete(object sender, WorkItemEventArgs e)
		{
			myGroupProfile = new GroupLocalProfile();
			GroupProfile groupProfile = e.Result as GroupProfile;
			if (groupProfile == null)
			{
				allGroupProfiles[allGroupProfilesIndex++] = null;
				goto StartMemberSearches;
			}
			
			if (groupProfile.group.groupAgencyId != null)
			{
				myGroupProfile.AgencyId = groupProfile.group.groupAgencyId;
			}
			if (groupProfile.group.groupId != null)
			{
				myGroupProfile.GroupId = groupProfile.group.groupId;
			}
			myGroupProfile.GroupName = groupProfile.group.groupName;
			myGroupProfile.Status = groupProfile.group.status;
			myGroupProfile.GroupDescr = groupProfile.description;
			myGroupProfile.GroupType = GroupType.Agency;

			if (groupProfile.members != null)
			{
				lock (allGroupProfiles)
				{
					myGroupProfile.Memebers = new ListItem[groupProfile.members.Length];
					int myi = 0;
					foreach (org.fentetix.client.ws.AgencyAdminAPI.User member in groupProfile.members)
					{
						myGroupProfile.Memebers[myi++] = new ListItem (
							GetUserEntry (member.userId, member.firstName, member.lastName),
							member.userId);
					}

					allGroupProfiles[allGroupProfilesIndex] = myGroupProfile;
				}
			}
			else
			{
				allGroupProfiles[allGroupProfilesIndex] = null;
			}
			allGroupProfilesIndex++;

		// Only the completion that brings the count to zero goes on. It sums member counts over
		// the non-null slots, then queues one search per member with userIdPattern set to the
		// member id, sending results to the same handler as county and agency searches. Example:
		// two groups with 3 and 2 members give 5 criteria and 5 searches.
		StartMemberSearches:
			if ((--numOfLoopsLeft) == 0)
			{
				int numGroupMembers = 0;
				for (int i=0; i < lstSelGroupsList.Items.Count; i++)
				{
					if (allGroupProfiles[i] != null)
						numGroupMembers += allGroupProfiles[i].Memebers.Length;
				}

				int j = 0;
				UserSearchCriteria[] searchReqest = new UserSearchCriteria[numGroupMembers];

				for (int i=0; i < lstSelGroupsList.Items.Count; i++)
				{
					if (allGroupProfiles[i] == null)
						continue;

					foreach (ListItem memberItem in allGroupProfiles[i].Memebers)
					{
						searchReqest[j] = new UserSearchCriteria();
						searchReqest[j].userIdPattern = memberItem.Value;
						WIStartUserSearch[] workItem = new WIStartUserSearch[lstSelGroupsList.Items.Count];
						workItem[i] = new WIStartUserSearch (searchReqest[j], new String[0], new String[0], CMCFManager.GetInstance().CMM, 5, 0, 0);
						workItem[i].OnWorkItemComplete +=new WorkItem.WorkItemCompleteEventHandler(wiUsersToMessage_OnWorkItemComplete);
						workItem[i].OnWorkItemFailed +=new WorkItem.WorkItemFailedEventHandler(wiUsersToMessage_OnWorkItemFailed);
						CMCFManager.GetInstance().WorkItemQueue.AddWorkItem (workItem [i]);
						j++;
					}
				}
			}
		}

		/// <summary>
		/// Builds the member display text. Example: "jdoe", "John", "Doe " gives "jdoe [Doe,
		/// John]"; with no last name it gives "jdoe, John"; with no first name "jdoe [Doe]". The
		/// closing bracket is added whenever the text holds "[", including one inside userId.
		/// </summary>
		private string GetUserEntry (string userId, string firstName, string lastName)
		{
			string retStr = userId;
			if ((lastName != null) && (lastName.Trim() != string.Empty))
			{
				retStr = retStr + " [" + lastName.Trim ();
			}
			if ((firstName != null) && (firstName != string.Empty))
			{
				retStr = retStr + ", " + firstName.Trim();
			}
			if (retStr.Contains("["))
			{
				retStr += "]";
			}
			
			return retStr;
		}

		/// <summary>
		/// Forwards so a failed fetch still counts down numOfLoopsLeft.
		/// </summary>
		private void wiGetAgencyGroup_OnWorkItemFailed(object sender, WorkItemEventArgs e)
		{
			wiGetAgencyGroup_OnWorkItemComplete(sender, e);
		}

		/// <summary>
		/// Returns each selected county to lstCountiesList under its state. start begins just after
		/// the state's header and advances past counties that sort before the item, stopping at the
		/// next header or a larger county. Every header at or after the insert point moves down
		/// one. Example: [A, a2, B, b1] with A=0, B=2; returning a1 gives start 1, "a1" &lt; "a2",
		/// so B becomes 3 and the list is [A, a1, a2, B, b1]. The county's text must appear in
		/// stateCountiesMap, otherwise start stays -1.
		/// </summary>
		private void cmdCountiesRemove_Click(object sender, System.EventArgs e)
		{
			string pattern = @"^\.{5}.*\.{5}$";
			while (lstSelCountiesList.SelectedIndex >= 0)
			{
				ListItem item = (ListItem)lstSelCountiesList.Items[lstSelCountiesList.SelectedIndex];
				lstSelCountiesList.Items.Remove (item);
				int start = -1;
				foreach(DictionaryEntry de in stateCountiesMap)
				{
					ArrayList counties = (ArrayList)de.Value;
					if (counties.Contains (item.Text))
					{
						start = (int)stateIndexMap[(string)de.Key]+1;
						break;
					}
				}

				ListItem currItem = null;
				do
				{
					// Past the end of the list there is no later header, so the item is appended
					// without shifting any index.
					if (start >= lstCountiesList.Items.Count)
					{
						lstCountiesList.Items.Add (item);
						break;
					}
					else
					{
						currItem = (ListItem)lstCountiesList.Items[start];
					}

					if ((System.Text.RegularExpressions.Regex.IsMatch(currItem.Text, pattern))
						|| (String.Compare(item.Text, currItem.Text) < 0))
					{
						ArrayList updateList = new ArrayList ();
						foreach(DictionaryEntry de in stateIndexMap)
						{
							string key = (string)de.Key;
							if ((int)stateIndexMap[key] >= start)
								updateList.Add (key);
						}
						foreach (Object o in updateList)
						{
							string key= (string)o;
							stateIndexMap[key] = (int)stateIndexMap[key] + 1;
						}
						lstCountiesList.Items.Insert (start, item);
						break;
					}
					start += 1;
				}while(true);
			}
		}

		/// <summary>
		/// Moves the selected counties to the selected list, lowering the index of every header
		/// after the removed position. Selecting a header moves all of its counties and leaves the
		/// header itself in place.
		/// </summary>
		private void cmdCountiesAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				string pattern = @"^\.{5}.*\.{5}$";
				while (lstCountiesList.SelectedIndex >= 0)
				{
					ListItem item = (ListItem)lstCountiesList.Items[lstCountiesList.SelectedIndex];
					if (System.Text.RegularExpressions.Regex.IsMatch(item.Text, pattern))
					{
						int start = lstCountiesList.SelectedIndex+1;
						// Removing and reinserting the header at the same position clears its
						// selection, so the outer while loop can move on.
						lstCountiesList.Items.Remove (item);
						lstCountiesList.Items.Insert (start-1, item);
						if (start < lstCountiesList.Items.Count)
							item = (ListItem)lstCountiesList.Items[start];
						// Each moved county must leave lstCountiesList so the next one slides into
						// position start; the loop stops at the next header or the end of the
						// list.
						for(; (start < lstCountiesList.Items.Count) && !(System.Text.RegularExpressions.Regex.IsMatch(item.Text, pattern));
							item = (ListItem)lstCountiesList.Items[start])
						{
							ArrayList updateList = new ArrayList ();
							foreach(DictionaryEntry de in stateIndexMap)
							{
								string key = (string)de.Key;
								if ((int)stateIndexMap[key] > start)
									updateList.Add (key);
							}
							foreach (Object o in updateList)
							{
								string key= (string)o;
								stateIndexMap[key] = (int)stateIndexMap[key] - 1;
							}
							SelectListBoxEntry(lstCountiesList, lstSelCountiesList, item.Text, item.Value);
						}
					}
					else
					{
						ArrayList updateList = new ArrayList ();
						foreach(DictionaryEntry de in stateIndexMap)
						{
							string key = (string)de.Key;
							// Example: [A, a1, a2, B, b1] with B=3; moving a1 at index 1 lowers B
							// to 2, which is B's position once a1 is gone.
							if ((int)stateIndexMap[key] > lstCountiesList.SelectedIndex)
								updateList.Add (key);
						}
						foreach (Object o in updateList)
						{
							string key= (string)o;
							stateIndexMap[key] = (int)stateIndexMap[key] - 1;
						}
						SelectListBoxEntry(lstCountiesList, lstSelCountiesList, item.Text, item.Value);
					}
				}
			}
			catch (Exception ex)
			{
				myLog.Error("cmdLocationsAdd_Click failed.", ex);
			}
		}

		/// <summary>
		/// Searches start now, so they can run while the operator types the message.
		/// </summary>
		private void cmdSendMessageToCounties_Click(object sender, System.EventArgs e)
		{
			messageType = AdminTasks.MessageByCounty;
			this.c1DockingTabMessage.TabVisible = true;
			this.c1DockTabGroupMessageAdmin.SelectedTab = c1DockingTabMessage;
			UpdateUsersToMessage();
		}

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			txtMessage.Clear();
		}

		/// <summary>
		/// Repeats until lstAgenciesList has no selection, so each SelectListBoxEntry call must
		/// take the current item out of that selection.
		/// </summary>
		private void cmdAgenciesAdd_Click(object sender, System.EventArgs e)
		{
			while (lstAgenciesList.SelectedIndex >= 0)
			{
				ListItem item = (ListItem)lstAgenciesList.Items[lstAgenciesList.SelectedIndex];
				SelectListBoxEntry(lstAgenciesList, lstSelAgenciesList, item.Text, item.Value);
			}
		}

		private void cmdAgenciesRemove_Click(object sender, System.EventArgs e)
		{
			while (lstSelAgenciesList.SelectedIndex >= 0)
			{
				ListItem item = (ListItem)lstSelAgenciesList.Items[lstSelAgenciesList.SelectedIndex];
				RemoveListBoxEntry(lstAgenciesList, lstSelAgenciesList, item.Text, item.Value);
			}
		}

		private void cmdSendMessageToAgencies_Click(object sender, System.EventArgs e)
		{
			messageType = AdminTasks.MessageByAgency;
			this.c1DockingTabMessage.TabVisible = true;
			this.c1DockTabGroupMessageAdmin.SelectedTab = c1DockingTabMessage;
			UpdateUsersToMessage();
		}

		/// <summary>
		/// Hides the message tab and closes the docking page that hosts this pane.
		/// </summary>
		private void cmdCancelGroupMessage_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.c1DockingTabMessage.TabVisible = false;
				CloseParentDockingTabPage();
			}
			catch (Exception ex)
			{
				myLog.Error("cmdCancelResetPassword_Click failed.", ex);
			}
		}

		#region Counties menu

		/// <summary>
		/// Uses the same reinsertion as cmdCountiesRemove_Click, taking every entry from the front
		/// until the selected list is empty.
		/// </summary>
		private void cmdClearCountyList_Click(object sender, EventArgs e)
		{
			string pattern = @"^\.{5}.*\.{5}$";
			while (lstSelCountiesList.Items.Count > 0)
			{
				ListItem item = (ListItem)lstSelCountiesList.Items[0];
				lstSelCountiesList.Items.Remove (item);

				int start = -1;
				foreach(DictionaryEntry de in stateCountiesMap)
				{
					ArrayList counties = (ArrayList)de.Value;
					if (counties.Contains (item.Text))
					{
						start = (int)stateIndexMap[(string)de.Key]+1;
						break;
					}
				}

				ListItem currItem = null;
				do
				{
					if (start >= lstCountiesList.Items.Count)
					{
						lstCountiesList.Items.Add (item);
						break;
					}
					else
					{
						currItem = (ListItem)lstCountiesList.Items[start];
					}

					if ((System.Text.RegularExpressions.Regex.IsMatch(currItem.Text, pattern))
						|| (String.Compare(item.Text, currItem.Text) < 0))
					{
						ArrayList updateList = new ArrayList ();
						foreach(DictionaryEntry de in stateIndexMap)
						{
							string key = (string)de.Key;
							if ((int)stateIndexMap[key] >= start)
								updateList.Add (key);
						}
						foreach (Object o in updateList)
						{
							string key= (string)o;
							stateIndexMap[key] = (int)stateIndexMap[key] + 1;
						}
						lstCountiesList.Items.Insert (start, item);
						break;
					}
					start += 1;
				}while(true);
			}
		}

		#endregion counties menu


		#region Agency menu

		/// <summary>
		/// Works from the last entry backwards; total tracks the last index, so each
		/// RemoveListBoxEntry call must remove exactly one item from the selected list.
		/// </summary>
		private void cmdClearAgencyList_Click(object sender, EventArgs e)
		{
			int total = lstSelAgenciesList.Items.Count;
			while (lstSelAgenciesList.Items.Count > 0)
			{
				ListItem item = (ListItem)lstSelAgenciesList.Items[total-1];
				RemoveListBoxEntry (lstAgenciesList, lstSelAgenciesList, item.Text, item.Value);
				total -= 1;
			}
		}

		#endregion

		#region Group menu handling

		/// <summary>
		/// Repeats until lstGroupsList has no selection; errors are logged and end the move.
		/// </summary>
		private void cmdGroupsAdd_Click(object sender, EventArgs e)
		{
			try
			{
				while (lstGroupsList.SelectedIndex >= 0)
				{
					ListItem item = (ListItem)lstGroupsList.Items[lstGroupsList.SelectedIndex];
					SelectListBoxEntry(lstGroupsList, lstSelGroupsList, item.Text, item.Value);
				}
			}
			catch (Exception ex)
			{
				myLog.Error("cmdLocationsAdd_Click failed.", ex);
			}
		}

		private void cmsGroupsRemove_Click(object sender, EventArgs e)
		{
			while (lstSelGroupsList.SelectedIndex >= 0)
			{
				ListItem item = (ListItem)lstSelGroupsList.Items[lstSelGroupsList.SelectedIndex];
				RemoveListBoxEntry(lstGroupsList, lstSelGroupsList, item.Text, item.Value);
			}
		}

		/// <summary>
		/// For groups, the message tab opens before any user search exists; those start only once
		/// every group profile has arrived.
		/// </summary>
		private void cmdSendMessageToGroups_Click(object sender, EventArgs e)
		{
			messageType = AdminTasks.MessageByGroup;
			this.c1DockingTabMessage.TabVisible = true;
			this.c1DockTabGroupMessageAdmin.SelectedTab = c1DockingTabMessage;
			UpdateUsersToMessage();
		}

		/// <summary>
		/// Same backward removal as cmdClearAgencyList_Click, applied to the selected groups.
		/// </summary>
		private void cmdClearGroupList_Click(object sender, EventArgs e)
		{
			int total = lstSelGroupsList.Items.Count;
			while (lstSelGroupsList.Items.Count > 0)
			{
				ListItem item = (ListItem)lstSelGroupsList.Items[total-1];
				RemoveListBoxEntry (lstGroupsList, lstSelGroupsList, item.Text, item.Value);
				total -= 1;
			}
		}

		#endregion Group menu handling

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on an explicit dispose, before the base
			// class cleans up.
			if( disposing && components != null )
			{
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
			this.c1DockTabGroupMessageAdmin = new C1.Win.C1Command.C1DockingTab();
			this.c1DockingTabByGroup = new C1.Win.C1Command.C1DockingTabPage();
			this.cmdClearGroupList = new org.fentetix.client.gui.GraphicalButton();
			this.cmdSendMessageToGroups = new org.fentetix.client.gui.GraphicalButton();
			this.panel5 = new System.Windows.Forms.Panel();
			this.lstSelGroupsList = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmsGroupsRemove = new org.fentetix.client.gui.GraphicalButton();
			this.label4 = new System.Windows.Forms.Label();
			this.cmdGroupsAdd = new org.fentetix.client.gui.GraphicalButton();
			this.panel6 = new System.Windows.Forms.Panel();
			this.lstGroupsList = new System.Windows.Forms.ListBox();
			this.c1DockingTabByCounty = new C1.Win.C1Command.C1DockingTabPage();
			this.cmdClearCountyList = new org.fentetix.client.gui.GraphicalButton();
			this.cmdSendMessageToCounties = new org.fentetix.client.gui.GraphicalButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lstSelCountiesList = new System.Windows.Forms.ListBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cmdCountiesRemove = new org.fentetix.client.gui.GraphicalButton();
			this.label12 = new System.Windows.Forms.Label();
			this.cmdCountiesAdd = new org.fentetix.client.gui.GraphicalButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lstCountiesList = new System.Windows.Forms.ListBox();
			this.c1DockingTabByAgency = new C1.Win.C1Command.C1DockingTabPage();
			this.cmdClearAgencyList = new org.fentetix.client.gui.GraphicalButton();
			this.cmdSendMessageToAgencies = new org.fentetix.client.gui.GraphicalButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lstSelAgenciesList = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdAgenciesRemove = new org.fentetix.client.gui.GraphicalButton();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdAgenciesAdd = new org.fentetix.client.gui.GraphicalButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.lstAgenciesList = new System.Windows.Forms.ListBox();
			this.c1DockingTabMessage = new C1.Win.C1Command.C1DockingTabPage();
			this.cmdCancelGroupMessage = new org.fentetix.client.gui.GraphicalButton();
			this.cmdSend = new org.fentetix.client.gui.GraphicalButton();
			this.cmdClear = new org.fentetix.client.gui.GraphicalButton();
			this.txtMessage = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.c1DockTabGroupMessageAdmin)).BeginInit();
			this.c1DockTabGroupMessageAdmin.SuspendLayout();
			this.c1DockingTabByGroup.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel6.SuspendLayout();
			this.c1DockingTabByCounty.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.c1DockingTabByAgency.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.c1DockingTabMessage.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1DockTabGroupMessageAdmin
			// 
			this.c1DockTabGroupMessageAdmin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.c1DockTabGroupMessageAdmin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.c1DockTabGroupMessageAdmin.Controls.Add(this.c1DockingTabByGroup);
			this.c1DockTabGroupMessageAdmin.Controls.Add(this.c1DockingTabByCounty);
			this.c1DockTabGroupMessageAdmin.Controls.Add(this.c1DockingTabByAgency);
			this.c1DockTabGroupMessageAdmin.Controls.Add(this.c1DockingTabMessage);
			this.c1DockTabGroupMessageAdmin.Location = new System.Drawing.Point(4, 8);
			this.c1DockTabGroupMessageAdmin.Name = "c1DockTabGroupMessageAdmin";
			this.c1DockTabGroupMessageAdmin.SelectedIndex = 2;
			this.c1DockTabGroupMessageAdmin.Size = new System.Drawing.Size(505, 622);
			this.c1DockTabGroupMessageAdmin.TabIndex = 1;
			this.c1DockTabGroupMessageAdmin.SelectedIndexChanged += new System.EventHandler(this.c1DockTabUserAdmin_SelectedIndexChanged);
			// 
			// c1DockingTabByGroup
			// 
			this.c1DockingTabByGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.c1DockingTabByGroup.Controls.Add(this.cmdClearGroupList);
			this.c1DockingTabByGroup.Controls.Add(this.cmdSendMessageToGroups);
			this.c1DockingTabByGroup.Controls.Add(this.panel5);
			this.c1DockingTabByGroup.Controls.Add(this.label3);
			this.c1DockingTabByGroup.Controls.Add(this.cmsGroupsRemove);
			this.c1DockingTabByGroup.Controls.Add(this.label4);
			this.c1DockingTabByGroup.Controls.Add(this.cmdGroupsAdd);
			this.c1DockingTabByGroup.Controls.Add(this.panel6);
			this.c1DockingTabByGroup.Location = new System.Drawing.Point(1, 34);
			this.c1DockingTabByGroup.Name = "c1DockingTabByGroup";
			this.c1DockingTabByGroup.Size = new System.Drawing.Size(503, 587);
			this.c1DockingTabByGroup.TabIndex = 3;
			this.c1DockingTabByGroup.Text = "By Group";
			// 
			// cmdClearGroupList
			// 
			this.cmdClearGroupList.AlertColor = System.Drawing.Color.Red;
			this.cmdClearGroupList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClearGroupList.AutoClearError = false;
			this.cmdClearGroupList.BackColor = System.Drawing.SystemColors.Control;
			this.cmdClearGroupList.ButtonDownSource = null;
			this.cmdClearGroupList.ButtonHotSource = null;
			this.cmdClearGroupList.ButtonUpSource = null;
			this.cmdClearGroupList.FlashAlert = false;
			this.cmdClearGroupList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdClearGroupList.FullImageButton = false;
			this.cmdClearGroupList.HotTracking = true;
			this.cmdClearGroupList.Location = new System.Drawing.Point(261, 528);
			this.cmdClearGroupList.Name = "cmdClearGroupList";
			this.cmdClearGroupList.ShowFocusRect = false;
			this.cmdClearGroupList.Size = new System.Drawing.Size(112, 56);
			this.cmdClearGroupList.TabIndex = 158;
			this.cmdClearGroupList.Text = "Clear";
			this.cmdClearGroupList.Click += new System.EventHandler(this.cmdClearGroupList_Click);
			// 
			// cmdSendMessageToGroups
			// 
			this.cmdSendMessageToGroups.AlertColor = System.Drawing.Color.Red;
			this.cmdSendMessageToGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSendMessageToGroups.AutoClearError = false;
			this.cmdSendMessageToGroups.BackColor = System.Drawing.SystemColors.Control;
			this.cmdSendMessageToGroups.ButtonDownSource = null;
			this.cmdSendMessageToGroups.ButtonHotSource = null;
			this.cmdSendMessageToGroups.ButtonUpSource = null;
			this.cmdSendMessageToGroups.FlashAlert = false;
			this.cmdSendMessageToGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdSendMessageToGroups.FullImageButton = false;
			this.cmdSendMessageToGroups.HotTracking = true;
			this.cmdSendMessageToGroups.Location = new System.Drawing.Point(379, 528);
			this.cmdSendMessageToGroups.Name = "cmdSendMessageToGroups";
			this.cmdSendMessageToGroups.ShowFocusRect = false;
			this.cmdSendMessageToGroups.Size = new System.Drawing.Size(112, 56);
			this.cmdSendMessageToGroups.TabIndex = 157;
			this.cmdSendMessageToGroups.Text = "Send Message";
			this.cmdSendMessageToGroups.Click += new System.EventHandler(this.cmdSendMessageToGroups_Click);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.lstSelGroupsList);
			this.panel5.Location = new System.Drawing.Point(286, 46);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(205, 332);
			this.panel5.TabIndex = 156;
			// 
			// lstSelGroupsList
			// 
			this.lstSelGroupsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstSelGroupsList.HorizontalScrollbar = true;
			this.lstSelGroupsList.ItemHeight = 24;
			this.lstSelGroupsList.Location = new System.Drawing.Point(0, 0);
			this.lstSelGroupsList.Name = "lstSelGroupsList";
			this.lstSelGroupsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelGroupsList.Size = new System.Drawing.Size(205, 316);
			this.lstSelGroupsList.Sorted = true;
			this.lstSelGroupsList.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoEllipsis = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(4, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(190, 24);
			this.label3.TabIndex = 155;
			this.label3.Text = "Available Groups:";
			// 
			// cmsGroupsRemove
			// 
			this.cmsGroupsRemove.AlertColor = System.Drawing.Color.Red;
			this.cmsGroupsRemove.AutoClearError = false;
			this.cmsGroupsRemove.BackColor = System.Drawing.SystemColors.Control;
			this.cmsGroupsRemove.ButtonDownSource = null;
			this.cmsGroupsRemove.ButtonHotSource = null;
			this.cmsGroupsRemove.ButtonUpSource = null;
			this.cmsGroupsRemove.FlashAlert = false;
			this.cmsGroupsRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmsGroupsRemove.FullImageButton = false;
			this.cmsGroupsRemove.HotTracking = true;
			this.cmsGroupsRemove.Location = new System.Drawing.Point(218, 206);
			this.cmsGroupsRemove.Name = "cmsGroupsRemove";
			this.cmsGroupsRemove.ShowFocusRect = false;
			this.cmsGroupsRemove.Size = new System.Drawing.Size(56, 56);
			this.cmsGroupsRemove.TabIndex = 152;
			this.cmsGroupsRemove.Text = "<<";
			this.cmsGroupsRemove.Click += new System.EventHandler(this.cmsGroupsRemove_Click);
			// 
			// label4
			// 
			this.label4.AutoEllipsis = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(282, 19);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(185, 24);
			this.label4.TabIndex = 153;
			this.label4.Text = "Selected Groups:";
			// 
			// cmdGroupsAdd
			// 
			this.cmdGroupsAdd.AlertColor = System.Drawing.Color.Red;
			this.cmdGroupsAdd.AutoClearError = false;
			this.cmdGroupsAdd.BackColor = System.Drawing.SystemColors.Control;
			this.cmdGroupsAdd.ButtonDownSource = null;
			this.cmdGroupsAdd.ButtonHotSource = null;
			this.cmdGroupsAdd.ButtonUpSource = null;
			this.cmdGroupsAdd.FlashAlert = false;
			this.cmdGroupsAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdGroupsAdd.FullImageButton = false;
			this.cmdGroupsAdd.HotTracking = true;
			this.cmdGroupsAdd.Location = new System.Drawing.Point(218, 134);
			this.cmdGroupsAdd.Name = "cmdGroupsAdd";
			this.cmdGroupsAdd.ShowFocusRect = false;
			this.cmdGroupsAdd.Size = new System.Drawing.Size(56, 56);
			this.cmdGroupsAdd.TabIndex = 151;
			this.cmdGroupsAdd.Text = ">>";
			this.cmdGroupsAdd.Click += new System.EventHandler(this.cmdGroupsAdd_Click);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.lstGroupsList);
			this.panel6.Location = new System.Drawing.Point(5, 46);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(205, 332);
			this.panel6.TabIndex = 154;
			// 
			// lstGroupsList
			// 
			this.lstGroupsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstGroupsList.HorizontalScrollbar = true;
			this.lstGroupsList.ItemHeight = 24;
			this.lstGroupsList.Location = new System.Drawing.Point(0, 0);
			this.lstGroupsList.Name = "lstGroupsList";
			this.lstGroupsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstGroupsList.Size = new System.Drawing.Size(205, 316);
			this.lstGroupsList.Sorted = true;
			this.lstGroupsList.TabIndex = 1;
			// 
			// c1DockingTabByCounty
			// 
			this.c1DockingTabByCounty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.c1DockingTabByCounty.Controls.Add(this.cmdClearCountyList);
			this.c1DockingTabByCounty.Controls.Add(this.cmdSendMessageToCounties);
			this.c1DockingTabByCounty.Controls.Add(this.panel2);
			this.c1DockingTabByCounty.Controls.Add(this.label13);
			this.c1DockingTabByCounty.Controls.Add(this.cmdCountiesRemove);
			this.c1DockingTabByCounty.Controls.Add(this.label12);
			this.c1DockingTabByCounty.Controls.Add(this.cmdCountiesAdd);
			this.c1DockingTabByCounty.Controls.Add(this.panel1);
			this.c1DockingTabByCounty.Location = new System.Drawing.Point(1, 34);
			this.c1DockingTabByCounty.Name = "c1DockingTabByCounty";
			this.c1DockingTabByCounty.Size = new System.Drawing.Size(503, 587);
			this.c1DockingTabByCounty.TabIndex = 0;
			this.c1DockingTabByCounty.Text = "By County";
			// 
			// cmdClearCountyList
			// 
			this.cmdClearCountyList.AlertColor = System.Drawing.Color.Red;
			this.cmdClearCountyList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClearCountyList.AutoClearError = false;
			this.cmdClearCountyList.BackColor = System.Drawing.SystemColors.Control;
			this.cmdClearCountyList.ButtonDownSource = null;
			this.cmdClearCountyList.ButtonHotSource = null;
			this.cmdClearCountyList.ButtonUpSource = null;
			this.cmdClearCountyList.FlashAlert = false;
			this.cmdClearCountyList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdClearCountyList.FullImageButton = false;
			this.cmdClearCountyList.HotTracking = true;
			this.cmdClearCountyList.Location = new System.Drawing.Point(261, 517);
			this.cmdClearCountyList.Name = "cmdClearCountyList";
			this.cmdClearCountyList.ShowFocusRect = false;
			this.cmdClearCountyList.Size = new System.Drawing.Size(112, 56);
			this.cmdClearCountyList.TabIndex = 158;
			this.cmdClearCountyList.Text = "Clear";
			this.cmdClearCountyList.Click += new System.EventHandler(this.cmdClearCountyList_Click);
			// 
			// cmdSendMessageToCounties
			// 
			this.cmdSendMessageToCounties.AlertColor = System.Drawing.Color.Red;
			this.cmdSendMessageToCounties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSendMessageToCounties.AutoClearError = false;
			this.cmdSendMessageToCounties.BackColor = System.Drawing.SystemColors.Control;
			this.cmdSendMessageToCounties.ButtonDownSource = null;
			this.cmdSendMessageToCounties.ButtonHotSource = null;
			this.cmdSendMessageToCounties.ButtonUpSource = null;
			this.cmdSendMessageToCounties.FlashAlert = false;
			this.cmdSendMessageToCounties.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdSendMessageToCounties.FullImageButton = false;
			this.cmdSendMessageToCounties.HotTracking = true;
			this.cmdSendMessageToCounties.Location = new System.Drawing.Point(379, 517);
			this.cmdSendMessageToCounties.Name = "cmdSendMessageToCounties";
			this.cmdSendMessageToCounties.ShowFocusRect = false;
			this.cmdSendMessageToCounties.Size = new System.Drawing.Size(112, 56);
			this.cmdSendMessageToCounties.TabIndex = 157;
			this.cmdSendMessageToCounties.Text = "Send Message";
			this.cmdSendMessageToCounties.Click += new System.EventHandler(this.cmdSendMessageToCounties_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lstSelCountiesList);
			this.panel2.Location = new System.Drawing.Point(286, 46);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(205, 332);
			this.panel2.TabIndex = 156;
			// 
			// lstSelCountiesList
			// 
			this.lstSelCountiesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstSelCountiesList.HorizontalScrollbar = true;
			this.lstSelCountiesList.ItemHeight = 24;
			this.lstSelCountiesList.Location = new System.Drawing.Point(0, 0);
			this.lstSelCountiesList.Name = "lstSelCountiesList";
			this.lstSelCountiesList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelCountiesList.Size = new System.Drawing.Size(205, 316);
			this.lstSelCountiesList.Sorted = true;
			this.lstSelCountiesList.TabIndex = 4;
			// 
			// label13
			// 
			this.label13.AutoEllipsis = true;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.Location = new System.Drawing.Point(4, 19);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(190, 24);
			this.label13.TabIndex = 155;
			this.label13.Text = "Available Counties:";
			// 
			// cmdCountiesRemove
			// 
			this.cmdCountiesRemove.AlertColor = System.Drawing.Color.Red;
			this.cmdCountiesRemove.AutoClearError = false;
			this.cmdCountiesRemove.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCountiesRemove.ButtonDownSource = null;
			this.cmdCountiesRemove.ButtonHotSource = null;
			this.cmdCountiesRemove.ButtonUpSource = null;
			this.cmdCountiesRemove.FlashAlert = false;
			this.cmdCountiesRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdCountiesRemove.FullImageButton = false;
			this.cmdCountiesRemove.HotTracking = true;
			this.cmdCountiesRemove.Location = new System.Drawing.Point(218, 206);
			this.cmdCountiesRemove.Name = "cmdCountiesRemove";
			this.cmdCountiesRemove.ShowFocusRect = false;
			this.cmdCountiesRemove.Size = new System.Drawing.Size(56, 56);
			this.cmdCountiesRemove.TabIndex = 152;
			this.cmdCountiesRemove.Text = "<<";
			this.cmdCountiesRemove.Click += new System.EventHandler(this.cmdCountiesRemove_Click);
			// 
			// label12
			// 
			this.label12.AutoEllipsis = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(282, 19);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(185, 24);
			this.label12.TabIndex = 153;
			this.label12.Text = "Selected Counties:";
			// 
			// cmdCountiesAdd
			// 
			this.cmdCountiesAdd.AlertColor = System.Drawing.Color.Red;
			this.cmdCountiesAdd.AutoClearError = false;
			this.cmdCountiesAdd.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCountiesAdd.ButtonDownSource = null;
			this.cmdCountiesAdd.ButtonHotSource = null;
			this.cmdCountiesAdd.ButtonUpSource = null;
			this.cmdCountiesAdd.FlashAlert = false;
			this.cmdCountiesAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdCountiesAdd.FullImageButton = false;
			this.cmdCountiesAdd.HotTracking = true;
			this.cmdCountiesAdd.Location = new System.Drawing.Point(218, 134);
			this.cmdCountiesAdd.Name = "cmdCountiesAdd";
			this.cmdCountiesAdd.ShowFocusRect = false;
			this.cmdCountiesAdd.Size = new System.Drawing.Size(56, 56);
			this.cmdCountiesAdd.TabIndex = 151;
			this.cmdCountiesAdd.Text = ">>";
			this.cmdCountiesAdd.Click += new System.EventHandler(this.cmdCountiesAdd_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lstCountiesList);
			this.panel1.Location = new System.Drawing.Point(5, 46);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(205, 332);
			this.panel1.TabIndex = 154;
			// 
			// lstCountiesList
			// 
			this.lstCountiesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstCountiesList.HorizontalScrollbar = true;
			this.lstCountiesList.ItemHeight = 24;
			this.lstCountiesList.Location = new System.Drawing.Point(0, 0);
			this.lstCountiesList.Name = "lstCountiesList";
			this.lstCountiesList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstCountiesList.Size = new System.Drawing.Size(205, 316);
			this.lstCountiesList.TabIndex = 1;
			// 
			// c1DockingTabByAgency
			// 
			this.c1DockingTabByAgency.Controls.Add(this.cmdClearAgencyList);
			this.c1DockingTabByAgency.Controls.Add(this.cmdSendMessageToAgencies);
			this.c1DockingTabByAgency.Controls.Add(this.panel3);
			this.c1DockingTabByAgency.Controls.Add(this.label1);
			this.c1DockingTabByAgency.Controls.Add(this.cmdAgenciesRemove);
			this.c1DockingTabByAgency.Controls.Add(this.label2);
			this.c1DockingTabByAgency.Controls.Add(this.cmdAgenciesAdd);
			this.c1DockingTabByAgency.Controls.Add(this.panel4);
			this.c1DockingTabByAgency.Location = new System.Drawing.Point(1, 34);
			this.c1DockingTabByAgency.Name = "c1DockingTabByAgency";
			this.c1DockingTabByAgency.Size = new System.Drawing.Size(503, 587);
			this.c1DockingTabByAgency.TabIndex = 1;
			this.c1DockingTabByAgency.Text = "By Agency";
			// 
			// cmdClearAgencyList
			// 
			this.cmdClearAgencyList.AlertColor = System.Drawing.Color.Red;
			this.cmdClearAgencyList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClearAgencyList.AutoClearError = false;
			this.cmdClearAgencyList.BackColor = System.Drawing.SystemColors.Control;
			this.cmdClearAgencyList.ButtonDownSource = null;
			this.cmdClearAgencyList.ButtonHotSource = null;
			this.cmdClearAgencyList.ButtonUpSource = null;
			this.cmdClearAgencyList.FlashAlert = false;
			this.cmdClearAgencyList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdClearAgencyList.FullImageButton = false;
			this.cmdClearAgencyList.HotTracking = true;
			this.cmdClearAgencyList.Location = new System.Drawing.Point(261, 508);
			this.cmdClearAgencyList.Name = "cmdClearAgencyList";
			this.cmdClearAgencyList.ShowFocusRect = false;
			this.cmdClearAgencyList.Size = new System.Drawing.Size(112, 56);
			this.cmdClearAgencyList.TabIndex = 165;
			this.cmdClearAgencyList.Text = "Clear";
			this.cmdClearAgencyList.Click += new System.EventHandler(this.cmdClearAgencyList_Click);
			// 
			// cmdSendMessageToAgencies
			// 
			this.cmdSendMessageToAgencies.AlertColor = System.Drawing.Color.Red;
			this.cmdSendMessageToAgencies.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSendMessageToAgencies.AutoClearError = false;
			this.cmdSendMessageToAgencies.BackColor = System.Drawing.SystemColors.Control;
			this.cmdSendMessageToAgencies.ButtonDownSource = null;
			this.cmdSendMessageToAgencies.ButtonHotSource = null;
			this.cmdSendMessageToAgencies.ButtonUpSource = null;
			this.cmdSendMessageToAgencies.FlashAlert = false;
			this.cmdSendMessageToAgencies.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdSendMessageToAgencies.FullImageButton = false;
			this.cmdSendMessageToAgencies.HotTracking = true;
			this.cmdSendMessageToAgencies.Location = new System.Drawing.Point(379, 508);
			this.cmdSendMessageToAgencies.Name = "cmdSendMessageToAgencies";
			this.cmdSendMessageToAgencies.ShowFocusRect = false;
			this.cmdSendMessageToAgencies.Size = new System.Drawing.Size(112, 56);
			this.cmdSendMessageToAgencies.TabIndex = 164;
			this.cmdSendMessageToAgencies.Text = "Send Message";
			this.cmdSendMessageToAgencies.Click += new System.EventHandler(this.cmdSendMessageToAgencies_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lstSelAgenciesList);
			this.panel3.Location = new System.Drawing.Point(286, 46);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(205, 332);
			this.panel3.TabIndex = 163;
			// 
			// lstSelAgenciesList
			// 
			this.lstSelAgenciesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstSelAgenciesList.HorizontalScrollbar = true;
			this.lstSelAgenciesList.ItemHeight = 24;
			this.lstSelAgenciesList.Location = new System.Drawing.Point(0, 0);
			this.lstSelAgenciesList.Name = "lstSelAgenciesList";
			this.lstSelAgenciesList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstSelAgenciesList.Size = new System.Drawing.Size(205, 316);
			this.lstSelAgenciesList.Sorted = true;
			this.lstSelAgenciesList.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoEllipsis = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(4, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(190, 24);
			this.label1.TabIndex = 162;
			this.label1.Text = "Available Agencies:";
			// 
			// cmdAgenciesRemove
			// 
			this.cmdAgenciesRemove.AlertColor = System.Drawing.Color.Red;
			this.cmdAgenciesRemove.AutoClearError = false;
			this.cmdAgenciesRemove.BackColor = System.Drawing.SystemColors.Control;
			this.cmdAgenciesRemove.ButtonDownSource = null;
			this.cmdAgenciesRemove.ButtonHotSource = null;
			this.cmdAgenciesRemove.ButtonUpSource = null;
			this.cmdAgenciesRemove.FlashAlert = false;
			this.cmdAgenciesRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdAgenciesRemove.FullImageButton = false;
			this.cmdAgenciesRemove.HotTracking = true;
			this.cmdAgenciesRemove.Location = new System.Drawing.Point(218, 206);
			this.cmdAgenciesRemove.Name = "cmdAgenciesRemove";
			this.cmdAgenciesRemove.ShowFocusRect = false;
			this.cmdAgenciesRemove.Size = new System.Drawing.Size(56, 56);
			this.cmdAgenciesRemove.TabIndex = 159;
			this.cmdAgenciesRemove.Text = "<<";
			this.cmdAgenciesRemove.Click += new System.EventHandler(this.cmdAgenciesRemove_Click);
			// 
			// label2
			// 
			this.label2.AutoEllipsis = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(282, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(185, 24);
			this.label2.TabIndex = 160;
			this.label2.Text = "Selected Agencies:";
			// 
			// cmdAgenciesAdd
			// 
			this.cmdAgenciesAdd.AlertColor = System.Drawing.Color.Red;
			this.cmdAgenciesAdd.AutoClearError = false;
			this.cmdAgenciesAdd.BackColor = System.Drawing.SystemColors.Control;
			this.cmdAgenciesAdd.ButtonDownSource = null;
			this.cmdAgenciesAdd.ButtonHotSource = null;
			this.cmdAgenciesAdd.ButtonUpSource = null;
			this.cmdAgenciesAdd.FlashAlert = false;
			this.cmdAgenciesAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdAgenciesAdd.FullImageButton = false;
			this.cmdAgenciesAdd.HotTracking = true;
			this.cmdAgenciesAdd.Location = new System.Drawing.Point(218, 134);
			this.cmdAgenciesAdd.Name = "cmdAgenciesAdd";
			this.cmdAgenciesAdd.ShowFocusRect = false;
			this.cmdAgenciesAdd.Size = new System.Drawing.Size(56, 56);
			this.cmdAgenciesAdd.TabIndex = 158;
			this.cmdAgenciesAdd.Text = ">>";
			this.cmdAgenciesAdd.Click += new System.EventHandler(this.cmdAgenciesAdd_Click);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.lstAgenciesList);
			this.panel4.Location = new System.Drawing.Point(5, 46);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(205, 332);
			this.panel4.TabIndex = 161;
			// 
			// lstAgenciesList
			// 
			this.lstAgenciesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstAgenciesList.HorizontalScrollbar = true;
			this.lstAgenciesList.ItemHeight = 24;
			this.lstAgenciesList.Location = new System.Drawing.Point(0, 0);
			this.lstAgenciesList.Name = "lstAgenciesList";
			this.lstAgenciesList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstAgenciesList.Size = new System.Drawing.Size(205, 316);
			this.lstAgenciesList.Sorted = true;
			this.lstAgenciesList.TabIndex = 1;
			// 
			// c1DockingTabMessage
			// 
			this.c1DockingTabMessage.Controls.Add(this.cmdCancelGroupMessage);
			this.c1DockingTabMessage.Controls.Add(this.cmdSend);
			this.c1DockingTabMessage.Controls.Add(this.cmdClear);
			this.c1DockingTabMessage.Controls.Add(this.txtMessage);
			this.c1DockingTabMessage.Location = new System.Drawing.Point(1, 34);
			this.c1DockingTabMessage.Name = "c1DockingTabMessage";
			this.c1DockingTabMessage.Size = new System.Drawing.Size(503, 587);
			this.c1DockingTabMessage.TabIndex = 2;
			this.c1DockingTabMessage.Text = "Blast Message";
			// 
			// cmdCancelGroupMessage
			// 
			this.cmdCancelGroupMessage.AlertColor = System.Drawing.Color.Red;
			this.cmdCancelGroupMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancelGroupMessage.AutoClearError = false;
			this.cmdCancelGroupMessage.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCancelGroupMessage.ButtonDownSource = null;
			this.cmdCancelGroupMessage.ButtonHotSource = null;
			this.cmdCancelGroupMessage.ButtonUpSource = null;
			this.cmdCancelGroupMessage.FlashAlert = false;
			this.cmdCancelGroupMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdCancelGroupMessage.FullImageButton = false;
			this.cmdCancelGroupMessage.HotTracking = true;
			this.cmdCancelGroupMessage.Location = new System.Drawing.Point(331, 405);
			this.cmdCancelGroupMessage.Name = "cmdCancelGroupMessage";
			this.cmdCancelGroupMessage.ShowFocusRect = false;
			this.cmdCancelGroupMessage.Size = new System.Drawing.Size(122, 56);
			this.cmdCancelGroupMessage.TabIndex = 9;
			this.cmdCancelGroupMessage.Text = "Cancel";
			this.cmdCancelGroupMessage.Click += new System.EventHandler(this.cmdCancelGroupMessage_Click);
			// 
			// cmdSend
			// 
			this.cmdSend.AlertColor = System.Drawing.Color.Red;
			this.cmdSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSend.AutoClearError = false;
			this.cmdSend.BackColor = System.Drawing.SystemColors.Control;
			this.cmdSend.ButtonDownSource = null;
			this.cmdSend.ButtonHotSource = null;
			this.cmdSend.ButtonUpSource = null;
			this.cmdSend.FlashAlert = false;
			this.cmdSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdSend.FullImageButton = false;
			this.cmdSend.HotTracking = true;
			this.cmdSend.Location = new System.Drawing.Point(177, 405);
			this.cmdSend.Name = "cmdSend";
			this.cmdSend.ShowFocusRect = false;
			this.cmdSend.Size = new System.Drawing.Size(122, 56);
			this.cmdSend.TabIndex = 8;
			this.cmdSend.Text = "Send";
			this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
			// 
			// cmdClear
			// 
			this.cmdClear.AlertColor = System.Drawing.Color.Red;
			this.cmdClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClear.AutoClearError = false;
			this.cmdClear.BackColor = System.Drawing.SystemColors.Control;
			this.cmdClear.ButtonDownSource = null;
			this.cmdClear.ButtonHotSource = null;
			this.cmdClear.ButtonUpSource = null;
			this.cmdClear.FlashAlert = false;
			this.cmdClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmdClear.FullImageButton = false;
			this.cmdClear.HotTracking = true;
			this.cmdClear.Location = new System.Drawing.Point(28, 405);
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.ShowFocusRect = false;
			this.cmdClear.Size = new System.Drawing.Size(119, 56);
			this.cmdClear.TabIndex = 7;
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new System.Drawing.Point(14, 47);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(469, 314);
			this.txtMessage.TabIndex = 3;
			// 
			// GroupMessagePane
			// 
			this.Controls.Add(this.c1DockTabGroupMessageAdmin);
			this.Name = "GroupMessagePane";
			this.Load += new System.EventHandler(this.GroupMessagePane_Load);
			((System.ComponentModel.ISupportInitialize)(this.c1DockTabGroupMessageAdmin)).EndInit();
			this.c1DockTabGroupMessageAdmin.ResumeLayout(false);
			this.c1DockingTabByGroup.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.c1DockingTabByCounty.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.c1DockingTabByAgency.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.c1DockingTabMessage.ResumeLayout(false);
			this.c1DockingTabMessage.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Runs a user search through the search web service as a network work item and returns the found
 * profiles together with the criteria that produced them. ExecNetworkWorkItem prepares the service
 * proxy, sends the stored criteria, ID arrays, inactive flag and current security token, then
 * wraps the reply in a UserSearchReturn.
 */
using System;
using org.fentetix.cmcf;
using org.fentetix.client.ws.SearchAPI;


namespace org.fentetix.client.directory.workItems
{
	public class WIUserSearchAdmin : NetworkWorkItem
	{
		private bool myIncludeInactive;
		private UserSearchCriteria mySearchCriteria;
		private string[] myDisciplineIDs;
		private string[] mySkillIDs;


		/// <summary>
		/// Only stores the arguments; no network call happens until the work item is executed.
		/// </summary>
		public WIUserSearchAdmin(UserSearchCriteria searchCriteria, string[] disciplineIDs, string[] skillIDs, bool includeInactive, uint priority, uint maxRetries, uint retryInterval) : base(priority,maxRetries,retryInterval)
		{
			this.mySearchCriteria = searchCriteria;
			this.myDisciplineIDs = disciplineIDs;
			this.mySkillIDs = skillIDs;
			this.myIncludeInactive = includeInactive;
		}

		override protected Object ExecNetworkWorkItem()
		{
			return this.StartUserSearch();
		}

		private UserSearchReturn StartUserSearch()
		{
			SearchAPIService svc = new SearchAPIService();

			Util.FixUpWebSvc(svc);

			// The security token is read at execution time, not when the item is constructed.
			UserSearchProfile[] searchResults = svc.searchForUsers2(this.mySearchCriteria, this.myDisciplineIDs, this.mySkillIDs, this.myIncludeInactive, CMCFManager.GetInstance().CMM.SecurityToken);
			UserSearchReturn rtnObj = new UserSearchReturn(this.mySearchCriteria, searchResults);

			return rtnObj;
		}

		/// <summary>
		/// Read-only holder that hands back the original criteria alongside the returned profiles.
		/// </summary>
		public class UserSearchReturn
		{
			private UserSearchCriteria mySearchCriteria;
			private UserSearchProfile[] myUsersReturned;

			public UserSearchReturn(UserSearchCriteria criteria, UserSearchProfile[] users)
			{
				this.mySearchCriteria = criteria;
				this.myUsersReturned = users;
			}

			public UserSearchCriteria SearchCriteria
			{
				get
				{
					return this.mySearchCriteria;
				}
			}

			public UserSearchProfile[] UsersReturned
			{
				get
				{
					return this.myUsersReturned;
				}
			}
		}
	}
}

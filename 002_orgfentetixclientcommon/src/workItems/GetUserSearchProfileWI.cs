/*
 * Fetches a user's full search profile from the SearchAPI web service as a network work item. The
 * constructor packs the user and agency IDs into a ProfileWrapper. When the base class runs
 * ExecNetworkWorkItem, GetUserProfile fills that wrapper's profile from the service and returns
 * the same wrapper, so the caller gets the IDs and the result together.
 */
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.cmcf;

namespace org.fentetix.client.common.workItems
{
	public class ProfileWrapper
	{
		private readonly string myUserID;
		private readonly string myAgencyID;
		private UserProfile2 myProfile;

		public ProfileWrapper( string userID, string agencyID )
		{
			myUserID = userID;
			myAgencyID = agencyID;
		}

		public string UserID
		{
			get
			{
				return myUserID;
			}
		}

		public string AgencyID
		{
			get
			{
				return myAgencyID;
			}
		}

		public UserProfile2 Profile
		{
			get
			{
				return myProfile;
			}
		}

		/// <summary>
		/// Profile stays null until this is called; GetUserProfile calls it once its web call
		/// returns.
		/// </summary>
		public void setProfile(UserProfile2 profile)
		{
			myProfile = profile;
		}
	}

	public class WIGetUserSearchProfile : NetworkWorkItem
	{
		private ProfileWrapper myProfileWrapper;

		public WIGetUserSearchProfile( string userID, string agencyID,
			uint priority, uint maxRetries, uint retryInterval)
			: base( priority, maxRetries, retryInterval)
		{
			myProfileWrapper = new ProfileWrapper( userID, agencyID );
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetUserProfile();
		}

		private ProfileWrapper GetUserProfile()
		{
			SearchAPIService searchAPI = new SearchAPIService();
			Util.FixUpWebSvc(searchAPI);	
			// Retrieve full profile
			UserProfile2 profile = searchAPI.getUserProfile2(myProfileWrapper.UserID, CMCFManager.GetInstance().CMM.SecurityToken );
			myProfileWrapper.setProfile(profile);
			return myProfileWrapper;		
		}
	}
}

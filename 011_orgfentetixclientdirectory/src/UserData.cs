using org.fentetix.client.common;


namespace org.fentetix.client.directory
{
	/// <summary>
	/// This class stores a user's id , name and their associated agency.
	/// </summary>
	public class UserData
	{
		#region Private Member Variables
		private readonly string myUserID;
		private readonly string myName;
		private readonly string myAgencyID;
		#endregion
		#region Constructors

		/// <summary>
		/// Constructs a UserData using info from UserSearchProfile and Agency objects.
		/// </summary>
		/// <param name="userProfile">userProfile</param>
		/// <param name="agencyID">agencyID</param>
		public UserData(ws.SearchAPI.UserSearchProfile userProfile, string agencyID)
		{
			myUserID = userProfile.userId;
			myName = userProfile.lastName + ", " + userProfile.firstName;
			myAgencyID = agencyID;
		}

        /// <summary>
        /// Constructs a UserData using info from UserSearchProfile and Agency objects.
        /// </summary>
        /// <param name="userProfile">userProfile</param>
        /// <param name="agencyID">agencyID</param>
        public UserData( ws.ProfileAPI.UserContactProfile userProfile, string agencyID)
        {
            myUserID = userProfile.user.userId;
            myName = userProfile.user.lastName + ", " + userProfile.user.firstName;
            myAgencyID = agencyID;
        }

        /// <summary>
        /// Constructs a UserData using info from UserActiveProfile and Agency objects.
        /// </summary>
        /// <param name="userProfile">userProfile</param>
        /// <param name="agencyID">agencyID</param>
        public UserData(ws.ProfileAPI.UserActiveProfile userProfile, string agencyID)
        {
            myUserID = userProfile.user.userId;
            myName = userProfile.user.lastName + ", " + userProfile.user.firstName;
            myAgencyID = agencyID;
        }

		/// <summary>
		/// Constructs a UserData using info from UserProfile2 and Agency objects.
		/// </summary>
		/// <param name="userProfile">userProfile</param>
		/// <param name="agencyID">agencyID</param>
		public UserData(ws.SearchAPI.UserProfile2 userProfile, string agencyID)
		{
			myUserID = userProfile.user.userId;
			myName = userProfile.user.lastName + ", " + userProfile.user.firstName;
			myAgencyID = agencyID;
		}
		#endregion

		#region Public Interface
		
		/// <summary>
		/// Get user name in "lastname, firstname" format.
		/// </summary>
		public string Name
		{
			get
			{
				return myName;
			}
		}

		/// <summary>
		/// Get user id
		/// </summary>
		public string UserID
		{
			get
			{
				return myUserID;
			}
		}

		/// <summary>
		/// Get user's agencyID
		/// </summary>
		public string AgencyID
		{
			get
			{
				return myAgencyID;
			}
		}

		/// <summary>
		/// Get user's agency represented by AgencyID
		/// </summary>
		public ws.SearchAPI.Agency Agency
		{
			get
			{
				return AgencyList.getInstance()[myAgencyID];
			}
		}
		#endregion
	}
}

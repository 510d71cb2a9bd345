using System;

using log4net;

using org.fentetix.client.common;
using org.fentetix.client.ws.ProfileAPI;

namespace org.fentetix.client.directory.exceptions
{
    #region WorkItem Exceptions
    /// <summary>
    /// This is thrown when an AddContact work item fails
    /// </summary>
    public class AddContactWIException : ApplicationException
    {
        #region Private Member Variables
        private readonly UserData myUserData;
        /// <summary>
        /// Construct with a UserData object from which user and agency info can be obtained
        /// </summary>
        public AddContactWIException(UserData userData, Exception innerEx)
            : base(innerEx.Message, innerEx)
        {
            myUserData = userData;
        }
        #endregion

        #region Public Interface
        /// <summary>
        /// Get the UserData object
        /// </summary>
        public UserData UsersData
        {
            get
            {
                return myUserData;
            }
        }
        #endregion
    }

    /// <summary>
    /// This is thrown when an AddMultipleContact work item fails
    /// </summary>
    public class AddMultipleContactWIException : ApplicationException
    {
        #region Private Member Variables
        private readonly UserData[] myUserDataElements;
        /// <summary>
        /// Construct with an array UserData object from which user and agency info
        /// can be obtained
        /// </summary>
        /// <param name="userDataElements"></param>
        /// <param name="innerEx"></param>
        public AddMultipleContactWIException(UserData[] userDataElements, Exception innerEx)
            : base(innerEx.Message, innerEx)
        {
            myUserDataElements = userDataElements;
        }
        #endregion

        #region Public Interface
        /// <summary>
        /// Get an array of UserData object
        /// </summary>
        public UserData[] UserDataElements
        {
            get
            {
                return myUserDataElements;
            }
        }
        #endregion
    }

    /// <summary>
    /// This is thrown when an RemoveContact work item fails
    /// </summary>
    public class RemoveContactWIException : ApplicationException
    {
        #region Private Member Variables
        private readonly string myUserID;

        /// <summary>
        /// Construct with the id of the userm to be removed.
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="innerEx"></param>
        public RemoveContactWIException(string userID, Exception innerEx)
            : base(innerEx.Message, innerEx)
        {
            myUserID = userID;
        }
        #endregion

        #region Public Interface
        /// <summary>
        /// Get the id of the removed user.
        /// </summary>
        public string UserID
        {
            get
            {
                return myUserID;
            }
        }
        #endregion
    }

    /// <summary>
    /// This is thrown when an RemoveMultipleContact work item fails
    /// </summary>
    public class RemoveMultipleContactWIException : ApplicationException
    {
        #region Private Member Variables
        private readonly string[] myUserIds;
        /// <summary>
        /// Construct with an array of userIDs to be removed
        /// </summary>
        /// <param name="userIds"></param>
        /// <param name="innerEx"></param>
        public RemoveMultipleContactWIException(string[] userIds, Exception innerEx)
            : base(innerEx.Message, innerEx)
        {
            myUserIds = userIds;
        }
        #endregion

        #region Public Interface
        /// <summary>
        /// Get an array of UserIDs
        /// </summary>
        public string[] UserIDs
        {
            get
            {
                return myUserIds;
            }
        }
        #endregion
    }
    #endregion
}

using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.common
{
    /// <summary>
    /// A contact of the signed-in user's contact list (Session "org.fentetix.client.myContactList",
    /// keyed by user id): the contact's profile and their presence.
    /// </summary>
    public class ContactProfile
    {
        #region Instance Variables
        private readonly ws.ProfileAPI.UserActiveProfile myProfile;
        private ContactOnlineStatus myContactStatus;
        #endregion

        #region Public Interface
        public ContactProfile(ws.ProfileAPI.UserActiveProfile profile, ContactOnlineStatus contactStatus)
        {
            myProfile = profile;
            myContactStatus = contactStatus;
        }

        /// <summary>The contact's user and current agency, as the server gave them.</summary>
        public ws.ProfileAPI.UserActiveProfile Profile
        {
            get { return myProfile; }
        }

        /// <summary>The contact's presence; the contact list updates it as presence changes.</summary>
        public ContactOnlineStatus ContactStatus
        {
            get { return myContactStatus; }
            set { myContactStatus = value; }
        }
        #endregion
    }

    /// <summary>The contacts CommonTasksManager.ContactsRefreshed hands out.</summary>
    public class ContactsEventArgs : System.EventArgs
    {
        private readonly ws.ProfileAPI.UserActiveProfile[] myContacts;

        public ContactsEventArgs(ws.ProfileAPI.UserActiveProfile[] contacts)
        {
            myContacts = contacts;
        }

        /// <summary>The contacts as the server gave them.</summary>
        public ws.ProfileAPI.UserActiveProfile[] Contacts
        {
            get { return myContacts; }
        }
    }
}

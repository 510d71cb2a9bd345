/*
 * Keeps a user list in step with the shared ContactList by turning each of its contact events into
 * a row that is added, updated or removed with a ContactOnlineStatus. The constructor turns off
 * duplicate user IDs and subscribes the handlers, and Dispose detaches them. Adding goes through
 * PendingAdd, then Offline on success, or the row is removed on failure. Removing goes through
 * PendingRemove, then the row is removed, or it goes back to Offline on failure. Every handler
 * first checks IsDisposed, and pressing 'o' in the list toggles offline users.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using org.fentetix.client.ws.ProfileAPI;
using org.fentetix.client.directory;
using org.fentetix.client.gui;
using org.fentetix.cmcf;
using org.fentetix.client.messaginghelper;
using org.fentetix.cmcf.cmm;
using System.Reflection;
using org.fentetix.cmcf.dwm;
using log4net;
using org.fentetix.client.ws;

namespace org.fentetix.client.directory
{
    public class ContactsListControl : UserListingControl, IDisposable
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ContactsListControl(): base()
        {
            // Any exception here is logged and swallowed, so the control is still built when setup
            // fails. Failures inside SubscribeEvents are already caught in InitMyContacts and
            // never reach this catch.
            try
            {
                
                // Set before InitMyContacts subscribes, so the flag is already false before any
                // contact handler can run.
                myAllowDuplicateUserIDs = false;
                InitMyContacts();
                // Keystrokes in the inner profileList drive the offline-users toggle in
                // ContactsListControl_KeyPress.
                profileList.KeyPress += new KeyPressEventHandler(ContactsListControl_KeyPress);
            }
            catch (Exception ex)
            {
                myLog.Error(ex.Message, ex);
            }

        }

        private void InitMyContacts()
        {
            try
            {
                // If one subscription throws, the ones after it in SubscribeEvents are skipped,
                // and the error is logged with its full stack trace.
                SubscribeEvents();
            }
            catch (Exception ex)
            {
                myLog.Error("Failed to init contacts list: " + Environment.NewLine + ex.ToString());
            }

        }

        /// <summary>
        /// The ContactList instance keeps references to these handlers, so it keeps this control
        /// reachable until UnsubscribeEvents removes them.
        /// </summary>
        private void SubscribeEvents()
        {
                ContactList.getInstance().ContactAddedStatusUnknown +=new ContactList.ContactAddedStatusUnknownEventHandler(ContactsListControl_ContactAddedStatusUnknown);
                ContactList.getInstance().ContactAddInitiated += new ContactList.ContactAddInitiatedEventHandler(ContactsListControl_ContactAddInitiated);
                ContactList.getInstance().ContactAdded += new ContactList.ContactAddedEventHandler(ContactsListControl_ContactAdded);
                ContactList.getInstance().ContactAddFailed += new ContactList.ContactAddFailedEventHandler(ContactsListControl_ContactAddFailed);
                ContactList.getInstance().ContactRemoveInitiated += new ContactList.ContactRemoveInitiatedEventHandler(ContactsListControl_ContactRemoveInitiated);
                ContactList.getInstance().ContactRemoved += new ContactList.ContactRemovedEventHandler(ContactsListControl_ContactRemoved);
                ContactList.getInstance().ContactRemoveFailed += new ContactList.ContactRemoveFailedEventHandler(ContactsListControl_ContactRemoveFailed);
                ContactList.getInstance().ContactUpdated += new ContactList.ContactUpdatedEventHandler(ContactsListControl_ContactUpdated);

        }

        /// <summary>
        /// Each -= builds a fresh delegate, and removal still works because delegates compare equal
        /// when their target and method match.
        /// </summary>
        private void UnsubscribeEvents()
        {

                ContactList.getInstance().ContactAddedStatusUnknown -= new ContactList.ContactAddedStatusUnknownEventHandler(ContactsListControl_ContactAddedStatusUnknown);
                ContactList.getInstance().ContactAddInitiated -= new ContactList.ContactAddInitiatedEventHandler(ContactsListControl_ContactAddInitiated);
                ContactList.getInstance().ContactAdded -= new ContactList.ContactAddedEventHandler(ContactsListControl_ContactAdded);
                ContactList.getInstance().ContactAddFailed -= new ContactList.ContactAddFailedEventHandler(ContactsListControl_ContactAddFailed);
                ContactList.getInstance().ContactRemoveInitiated -= new ContactList.ContactRemoveInitiatedEventHandler(ContactsListControl_ContactRemoveInitiated);
                ContactList.getInstance().ContactRemoved -= new ContactList.ContactRemovedEventHandler(ContactsListControl_ContactRemoved);
                ContactList.getInstance().ContactRemoveFailed -= new ContactList.ContactRemoveFailedEventHandler(ContactsListControl_ContactRemoveFailed);
                ContactList.getInstance().ContactUpdated -= new ContactList.ContactUpdatedEventHandler(ContactsListControl_ContactUpdated);
        }


        /// <summary>
        /// A confirmed add shows the contact as Offline, and real presence comes later through
        /// ContactUpdated. For lastName Smith and firstName Ann the row reads "Smith, Ann", with an
        /// empty agency when currentAgency is null.
        /// </summary>
        private void ContactsListControl_ContactAdded(UserActiveProfile contact)
        {
            if (!IsDisposed)
            {
                    string name = contact.user.lastName + ", " + contact.user.firstName;
                    string agency = string.Empty;
                    if (contact.currentAgency != null)
                    {
                        agency = contact.currentAgency.agencyId;
                    }

                    ContactOnlineStatus status = ContactOnlineStatus.Offline;
                    AddUser(status, name, agency, contact);
            }
        }
        /// <summary>
        /// The row stays visible with PendingRemove until ContactRemoved drops it or
        /// ContactRemoveFailed sets it back to Offline.
        /// </summary>
        private void ContactsListControl_ContactRemoveInitiated(UserActiveProfile contact)
        {
            if (!IsDisposed)
            {
                    string name = contact.user.lastName + ", " + contact.user.firstName;
                    string agency = string.Empty;
                    if (contact.currentAgency != null)
                    {
                        agency = contact.currentAgency.agencyId;
                    }

                    ContactOnlineStatus status = ContactOnlineStatus.PendingRemove;
                    UpdateExistingUser(status, name, agency, contact);
            }
        }


        private void ContactsListControl_ContactRemoved(UserActiveProfile contact)
        {
            if (!IsDisposed)
            {
                // Rows are keyed by user ID, so the name and agency are not needed here.
                RemoveUser(contact.user.userId);

            }
        }

        private void ContactsListControl_ContactUpdated(UserActiveProfile contact, ContactOnlineStatus onlineStatus)
        {
            if (!IsDisposed)
            {
                    string name = contact.user.lastName + ", " + contact.user.firstName;
                    string agency = string.Empty;

                    if (contact.currentAgency != null)
                    {
                        agency = contact.currentAgency.agencyId;
                    }

                    // If the user is pending removal, don't change the status
                    ContactOnlineStatus  cs = GetVisibleUserStatus(contact.user.userId);
                    // Example: an Online update arrives while a removal is in progress, cs reads
                    // PendingRemove from the shown row, and PendingRemove is passed on instead of
                    // Online.
                    if (cs == ContactOnlineStatus.PendingRemove)
                        onlineStatus = ContactOnlineStatus.PendingRemove;

                    UpdateExistingUser(onlineStatus, name, agency, contact);

            }
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached on every call, whatever the value of disposing, and before the
            // base class disposes the list.
            UnsubscribeEvents();  
            base.Dispose(disposing);

        }


        /// <summary>
        /// Only UserData is known at this point, so the row uses its Name as given and an empty
        /// agency. ContactAdded later passes the full profile with its agency.
        /// </summary>
        private void ContactsListControl_ContactAddInitiated(UserData userData)
        {
            if (!IsDisposed)
            {
                ContactOnlineStatus status = ContactOnlineStatus.PendingAdd;
                AddUser(status, userData.Name, string.Empty, userData);
            }
        }

        /// <summary>
        /// The signed-in user's own entry is found by comparing UserID with the CMM username and is
        /// shown Online. Any other contact is Unknown.
        /// </summary>
        private void ContactsListControl_ContactAddedStatusUnknown(UserData userData)
        {
            if (!IsDisposed)
            {
                ContactOnlineStatus status = ContactOnlineStatus.Unknown;
                if (userData.UserID == CMCFManager.GetInstance().CMM.Username)
                    status = ContactOnlineStatus.Online;
                AddUser(status, userData.Name, string.Empty, userData);
            }
        }


        /// <summary>
        /// Removing by UserID undoes the PendingAdd row shown by
        /// ContactsListControl_ContactAddInitiated.
        /// </summary>
        private void ContactsListControl_ContactAddFailed(UserData userData)
        {
            if (!IsDisposed)
            {
                myLog.Error("Failed to add contact for " + userData.Name + ".");
                RemoveUser(userData.UserID);
            }
        }

        /// <summary>
        /// The failed removal is logged, and the row leaves PendingRemove by going to Offline, not
        /// back to the status it had before.
        /// </summary>
        private void ContactsListControl_ContactRemoveFailed(UserActiveProfile contact)
        {
            if (!IsDisposed)
            {
                string name = contact.user.lastName + ", " + contact.user.firstName;
                myLog.Error("Failed to remove contact for " + name + ".");


                string agency = "";
                if (contact.currentAgency != null)
                {
                    agency = contact.currentAgency.agencyId;
                }

                UpdateExistingUser(ContactOnlineStatus.Offline, name, agency, contact);

            }
        }

        private void ContactsListControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only lowercase 'o' toggles the setting. 'O' and every other key are ignored.
            if (e.KeyChar == 'o')
            {
                ShowOfflineUsers = !ShowOfflineUsers;
            }
        }

        /// <summary>
        /// BeginInit and SuspendLayout hold back the list's updates while its styles, sizes, image
        /// and PropBag are set. The image and PropBag are read from this type's resources. EndInit
        /// and ResumeLayout then apply all the changes together.
        /// </summary>
        private void InitializeComponent()
        {
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactsListControl));
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            ((System.ComponentModel.ISupportInitialize)(this.profileList)).BeginInit();
            this.SuspendLayout();
            // 
            // profileList
            // 
            this.profileList.CaptionStyle = style1;
            this.profileList.ColumnCaptionHeight = 24;
            this.profileList.DefColWidth = 1200;
            this.profileList.EvenRowStyle = style2;
            this.profileList.FooterStyle = style3;
            this.profileList.HeadingStyle = style4;
            this.profileList.HighLightRowStyle = style5;
            this.profileList.Images.Add(((System.Drawing.Image)(resources.GetObject("profileList.Images"))));
            this.profileList.ItemHeight = 24;
            this.profileList.OddRowStyle = style6;
            this.profileList.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.profileList.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.profileList.ScrollTips = true;
            this.profileList.SelectedStyle = style7;
            this.profileList.Style = style8;
            this.profileList.Text = "";
            this.profileList.PropBag = resources.GetString("profileList.PropBag");
            // 
            // ContactsListControl
            // 
            this.Name = "ContactsListControl";
            ((System.ComponentModel.ISupportInitialize)(this.profileList)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

/*
 * Runs the My Profile pane of the directory form and several of its list interactions. Edits to
 * phone numbers, carriers, email, rank, and the current and default unit and location set dirty
 * flags such as myUpdatedContactNo, myUpdatedDefaults and myUpdatedCurrentStatus, and they enable
 * the submit button. On submit, the profile controls are disabled and work items are queued on the
 * CMCF work item queue: presence, rank, contact information and login defaults. All four flags are
 * then cleared, and each work item's completion and failure handlers re-enable their own controls.
 * The rest covers tooltips for truncated list cells, opening profiles from list double-clicks,
 * presence-click message activation, anchoring the docking tabs, and keeping the primary-phone
 * radio buttons in step with the phone fields.
 */
#region using
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.IO;

using log4net;
using C1.Win.C1Command;
using C1.Win.C1List;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.common;
using org.fentetix.client.common.workItems;
using org.fentetix.client.gui;
using org.fentetix.client.ws.SearchAPI;
using org.fentetix.client.directory.workItems;

using C1.Win.C1Input;

using org.fentetix.client.ws;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.ws.UserServices;
#endregion using

namespace org.fentetix.client.directory
{
    public partial class frmDirectory : frmWorkPane
    {
        /// <summary>
        /// Shows the full cell text as a tooltip only when the text would not fit. The measured
        /// width must exceed the column's display width or the list width less the vertical
        /// scrollbar. For example, text measuring 180 px in a 150 px column gets a tooltip, while
        /// text measuring 90 px in that column gets an empty tooltip.
        /// </summary>
        private void c1Lst_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                C1List lst = (C1List) sender;
                string sToolTip = String.Empty;
                
                int iRow;
                int iCol;
                // When the pointer is over no cell, sToolTip stays empty, so the comparison below
                // clears any tooltip left from an earlier cell.
                if (lst.CellContaining(e.X, e.Y, out iRow, out iCol))
                {
                    string sItemText = lst.GetItemText(iRow, iCol);
                    Font font = lst.Font;
                    Size sizeText = TextRenderer.MeasureText(sItemText, font);
                    int iListWidth = lst.Width - lst.VScrollBar.Width;
                    // Only the first split's display columns are consulted for the column width.
                    int iListItemWidth = lst.Splits[0].DisplayColumns[iCol].Width;
                    if ((sizeText.Width > iListItemWidth) || (sizeText.Width > iListWidth))
                    {
                        sToolTip = sItemText;
                    }
                }
                
                // The tooltip is reassigned only when its text changes, so moving within the same
                // cell does not re-apply it on every mouse move.
                if (sToolTip != myToolTip.GetToolTip(lst))
                {
                    myToolTip.SetToolTip(lst, sToolTip);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged as warnings and never rethrown, so a bad cell lookup cannot
                // break mouse handling.
                myLog.Warn("Exception on mouse move over C1List.", ex);
            }
        }

        #region profile edit - cancel

        private void mybtnMyProfCancel_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                myLog.Error("Exception on My Profile cancel button click.", ex);
            }
        }

        #endregion profile edit - cancel

        #region Profile Event Handlers
        private void cboMyProfDef_SelectedValueChanged(object sender, EventArgs e)
        {
            // Values starting with "XX_" are treated as not selectable. The combo is put back to
            // the last valid default location, and focus returns to it so the user picks again.
            // Because this handler has no try block, a null SelectedValue throws here.
            if (cboMyProfDefLoc.SelectedValue.ToString().StartsWith("XX_"))
            {
                cboMyProfDefLoc.SelectedValue = myLastValidDefLocation;
                cboMyProfDefLoc.Focus();
            }
            else
            {
                // Only accepted values are remembered, so myLastValidDefLocation always holds a
                // value that does not start with "XX_" once any valid pick has been made.
                myLastValidDefLocation = cboMyProfDefLoc.SelectedValue;
                myUpdatedDefaults = true;
            }
        }

        private void btnMyProfSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Every profile input is disabled before anything is queued, so the values cannot
                // change while the work items run. Each one is re-enabled by the completion or
                // failure handler of the work item that covers it, or by the else branches below
                // when no item is queued for it.
                mybtnMyProfCancel.Enabled = false;
                btnMyProfSubmit.Enabled = false;
                cboMyProfCurUnit.Enabled = false;
                cboMyProfCurLoc.Enabled = false;
                cboMyProfDefUnit.Enabled = false;
                cboMyProfDefLoc.Enabled = false;
                txtMyPhoneWork.Enabled = false;
                txtMyPhoneWorkExt.Enabled = false;
                txtMyPhoneOtherExt.Enabled = false;
                txtMyPhoneOther.Enabled = false;
                txtMyPhoneMobile.Enabled = false;
                txtMyPhoneIDEN.Enabled = false;
                txtMyPhone247Ext.Enabled = false;
                txtMyPhone247.Enabled = false;
                txtMyEmail.Enabled = false;
                cboMyPhoneCarrierWork.Enabled = false;
                cboMyPhoneCarrierOther.Enabled = false;
                cboMyPhoneCarrierMobile.Enabled = false;
                cboMyPhoneCarrier247.Enabled = false;
                lblMyProfAgency.Enabled = false;

                // Set the profile information
                if (myUpdatedCurrentStatus)
                {
                    // Errors while building or queuing the presence update are logged here, and
                    // the rest of the submit still runs.
                    try
                    {
                        // the team membership management plugin already reset the configured
                        // location at this point so I'm going to save the current values here
                        string sCurrentAgencyId = org.fentetix.client.common.Session.GetInstance().Get(
                                                      "org.fentetix.client.agencyId") as string;
                        string sCurrentUnitId = cboMyProfCurUnit.SelectedValue as string;
                        string sCurrentLocationId = cboMyProfCurLoc.SelectedValue as string;
                        double dGpsX = 0;
                        double dGpsY = 0;
                        string sLocationMethod = "CV2"; // meaning configured form.
                        string sAgencyVersion = "";
                        string sDefaultAgencyId = "";
                        // Update of client to return current version number.
                        sAgencyVersion = (String)org.fentetix.client.common.Session.GetInstance()["org.fentetix.client.version"];
                        // Zero GPS coordinates and the fixed address string are passed together
                        // with the session version. The trailing numeric arguments are passed
                        // through unexplained and follow the same pattern as the other work items.
                        WIUpdatePresence presence = new WIUpdatePresence(
                                                     sCurrentAgencyId, sCurrentUnitId, sCurrentLocationId,
                                                     "0.0.0.0",
                                                     dGpsX,
                                                     dGpsY,
                                                     sLocationMethod,
                                                     sAgencyVersion,
                                                     sDefaultAgencyId,
                                                     CMCFManager.GetInstance().CMM,
                                                     5, 1, 0);
                        // Both handlers are attached before the item is queued, so a fast
                        // completion cannot be missed.
                        presence.OnWorkItemComplete += wiUpdatePresence_OnWorkItemComplete;
                        presence.OnWorkItemFailed += wiUpdatePresence_OnWorkItemFailed;
                        CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(presence);
                    }
                    catch (Exception ex)
                    {
                        myLog.Error(ex.ToString());
                    }
                }
                else
                {
                    // With no presence change, no presence item is queued, so the unit and
                    // location combos are re-enabled here at once. SetUnitComboState decides
                    // whether each unit combo is enabled.
                    SetUnitComboState(cboMyProfCurUnit);
                    cboMyProfCurLoc.Enabled = true;
                    SetUnitComboState(cboMyProfDefUnit);
                    cboMyProfDefLoc.Enabled = true;
                }

                // Update the user rank
                if (cboMyProfRank.SelectedValue != null)
                {
                    WIUpdateUserRank wiUpdateUserRank =
                        new WIUpdateUserRank(int.Parse(cboMyProfRank.SelectedValue.ToString()), CMCFManager.GetInstance().CMM.SecurityToken, 5, 2, 0);
                    // Only the rank combo is disabled for this item, and only the rank handlers
                    // re-enable it.
                    cboMyProfRank.Enabled = false;
                    wiUpdateUserRank.OnWorkItemFailed += updateuserRankService_OnWorkItemFailed;
                    wiUpdateUserRank.OnWorkItemComplete += updateuserRankService_OnWorkItemComplete;
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiUpdateUserRank);
                }
                // Contact information is built and queued on every submit, whether or not
                // myUpdatedContactNo is set.
                userContactInformation contactInformation = new userContactInformation();
                contactInformation.workPhoneNumber = new phoneNumber();
                contactInformation.workPhoneNumber.number = txtMyPhoneWork.Text;
                contactInformation.workPhoneNumber.extension = txtMyPhoneWorkExt.Text;
                contactInformation.workPhoneNumber.isPrimary = optMyPrimWork.Checked;
                // Each ...Specified flag is set to true so that the paired boolean is sent even
                // when false, following the XmlSerializer convention used by generated service
                // types.
                contactInformation.workPhoneNumber.isPrimarySpecified = true;
                contactInformation.workPhoneNumber.isText = chkMyWorkText.Checked;
                contactInformation.workPhoneNumber.isTextSpecified = true;
                // Index 0 counts as no carrier, so the carrier object stays unassigned. At index
                // 2, for example, a carrier is built from the selected text and the parsed
                // selected value. A non-numeric value throws into the outer catch.
                if (cboMyPhoneCarrierWork.SelectedIndex > 0)
                {
                    contactInformation.workPhoneNumber.carrier = new carrier();
                    contactInformation.workPhoneNumber.carrier.name = cboMyPhoneCarrierWork.SelectedText;
                    contactInformation.workPhoneNumber.carrier.carrierId = int.Parse(cboMyPhoneCarrierWork.SelectedValue.ToString());
                }

                contactInformation.operationCenterPhoneNumber = new phoneNumber();
                contactInformation.operationCenterPhoneNumber.number = txtMyPhone247.Text;
                contactInformation.operationCenterPhoneNumber.extension = txtMyPhone247Ext.Text;
                contactInformation.operationCenterPhoneNumber.isPrimary = optMyPrim247.Checked;
                contactInformation.operationCenterPhoneNumber.isPrimarySpecified = true;
                contactInformation.operationCenterPhoneNumber.isText = chkMy247Text.Checked;
                contactInformation.operationCenterPhoneNumber.isTextSpecified = true;
                if (cboMyPhoneCarrier247.SelectedIndex > 0)
                {
                    contactInformation.operationCenterPhoneNumber.carrier = new carrier();
                    contactInformation.operationCenterPhoneNumber.carrier.name = cboMyPhoneCarrier247.SelectedText;
                    contactInformation.operationCenterPhoneNumber.carrier.carrierId = int.Parse(cboMyPhoneCarrier247.SelectedValue.ToString());
                }

                contactInformation.otherPhoneNumber = new phoneNumber();
                contactInformation.otherPhoneNumber.number = txtMyPhoneOther.Text;
                contactInformation.otherPhoneNumber.extension = txtMyPhoneOtherExt.Text;
                contactInformation.otherPhoneNumber.isPrimary = optMyPrimOther.Checked;
                contactInformation.otherPhoneNumber.isPrimarySpecified = true;
                contactInformation.otherPhoneNumber.isText = chkMyOtherText.Checked;
                contactInformation.otherPhoneNumber.isTextSpecified = true;
                if (cboMyPhoneCarrierOther.SelectedIndex > 0)
                {
                    contactInformation.otherPhoneNumber.carrier = new carrier();
                    contactInformation.otherPhoneNumber.carrier.name = cboMyPhoneCarrierOther.SelectedText;
                    contactInformation.otherPhoneNumber.carrier.carrierId = int.Parse(cboMyPhoneCarrierOther.SelectedValue.ToString());
                }

                // The mobile number has no extension field; everything else follows the same shape
                // as the work number.
                contactInformation.mobilePhoneNumber = new phoneNumber();
                contactInformation.mobilePhoneNumber.number = txtMyPhoneMobile.Text;
                contactInformation.mobilePhoneNumber.isPrimary = optMyPrimMob.Checked;
                contactInformation.mobilePhoneNumber.isPrimarySpecified = true;
                contactInformation.mobilePhoneNumber.isText = chkMyMobText.Checked;
                contactInformation.mobilePhoneNumber.isTextSpecified = true;
                if (cboMyPhoneCarrierMobile.SelectedIndex > 0)
                {
                    contactInformation.mobilePhoneNumber.carrier = new carrier();
                    contactInformation.mobilePhoneNumber.carrier.name = cboMyPhoneCarrierMobile.SelectedText;
                    contactInformation.mobilePhoneNumber.carrier.carrierId = int.Parse(cboMyPhoneCarrierMobile.SelectedValue.ToString());
                }

                // The direct-connect number is sent as a plain string with no primary, text or
                // carrier settings.
                contactInformation.directConnectNumber = txtMyPhoneIDEN.Text;

                // Email is assigned only when the text box is non-empty; an empty box leaves
                // emailAddress unassigned.
                if (txtMyEmail.Text != "")
                {
                    contactInformation.emailAddress = txtMyEmail.Text;
                }
                // emailNotificationSpecified is set, but emailNotification itself is not assigned
                // here, so the field's default value is sent.
                contactInformation.emailNotificationSpecified = true;

                // The target user is identified by the text of the user id label.
                contactInformation.userId = lblMyProfUserID.Text;

                WIUpdateUserContactInformation wiUpdateUserContact = new WIUpdateUserContactInformation(contactInformation, CMCFManager.GetInstance().CMM.SecurityToken, 5, 2, 0);
                wiUpdateUserContact.OnWorkItemComplete += wiUpdateUserContactInformation_OnWorkItemComplete;
                wiUpdateUserContact.OnWorkItemFailed += wiUpdateUserContactInformation_OnWorkItemFailed;
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiUpdateUserContact);

                // Login defaults are sent only after a default unit, location or affiliation
                // change set myUpdatedDefaults. The agency id is read from the agency label's Tag,
                // and a null Tag throws into the outer catch.
                if (myUpdatedDefaults)
                {
                    string sCurAgencyId = lblMyProfAgency.Tag.ToString();
                    string sLocation = cboMyProfDefLoc.SelectedValue as string;
                    string sUnit = cboMyProfDefUnit.SelectedValue as string;
                    WIChangeLoginDefualts wiChangeLoginDefaults = new WIChangeLoginDefualts(sCurAgencyId, sLocation, sUnit, 5, 1, 0);
                    wiChangeLoginDefaults.OnWorkItemComplete += wiChangeLoginDefaults_OnWorkItemComplete;
                    wiChangeLoginDefaults.OnWorkItemFailed += wiChangeLoginDefaults_OnWorkItemFailed;
                    CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiChangeLoginDefaults);
                }
                else
                {
                    // With no defaults to send, the agency label is re-enabled at once. That label
                    // gates mycboMyProfDef_SelectedValueChanged and
                    // mycboMyProfDefAff_SelectedValueChanged.
                    lblMyProfAgency.Enabled = true;
                }
                // The flags are cleared right after queuing, before any result arrives. After a
                // failed presence update, a new submit sends presence again only if the user
                // changes the current location again.
                myUpdatedAgencyContactNo = false;
                myUpdatedContactNo = false;
                myUpdatedDefaults = false;
                myUpdatedCurrentStatus = false;
            }
            catch (Exception ex)
            {
                // When an exception lands here, any controls already disabled above stay disabled
                // until a handler for an already-queued item re-enables them.
                myLog.Error("Exception on My Profile submit button click.", ex);
            }
        }

        /// <summary>
        /// The rank handlers only re-enable the rank combo; the failure path also logs the user id
        /// and the error description.
        /// </summary>
        private void updateuserRankService_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            cboMyProfRank.Enabled = true;
        }

        private void updateuserRankService_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            cboMyProfRank.Enabled = true;
            myLog.Error("[updateuserRankService_OnWorkItemFailed] Rank for userid " + lblMyProfUserID.Text + " could not be updated. " + e.ErrorDescr, e.Exception);
        }

        /// <summary>
        /// Re-enables the contact inputs and the submit button, but not the cancel button. The
        /// carrier combos are enabled whatever their text checkboxes say.
        /// </summary>
        private void wiUpdateUserContactInformation_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            try
            {
                myLog.Debug("User Profile updated.");

                txtMyPhoneWork.Enabled = true;
                txtMyPhoneWorkExt.Enabled = true;
                txtMyPhoneOtherExt.Enabled = true;
                txtMyPhoneOther.Enabled = true;
                txtMyPhoneMobile.Enabled = true;
                txtMyPhoneIDEN.Enabled = true;
                txtMyPhone247Ext.Enabled = true;
                txtMyPhone247.Enabled = true;
                txtMyEmail.Enabled = true;
                cboMyPhoneCarrierWork.Enabled = true;
                cboMyPhoneCarrierOther.Enabled = true;
                cboMyPhoneCarrierMobile.Enabled = true;
                cboMyPhoneCarrier247.Enabled = true;
                btnMyProfSubmit.Enabled = true;
            }
            catch(Exception ex)
            {
                myLog.Error("Exception in UpdateUserProfile OnWorkItemComplete.", ex);
            }
        }

        /// <summary>
        /// Restores the same contact inputs as the completion path and also re-enables the cancel
        /// button after logging the failure.
        /// </summary>
        private void wiUpdateUserContactInformation_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            txtMyPhoneWork.Enabled = true;
            txtMyPhoneWorkExt.Enabled = true;
            txtMyPhoneOtherExt.Enabled = true;
            txtMyPhoneOther.Enabled = true;
            txtMyPhoneMobile.Enabled = true;
            txtMyPhoneIDEN.Enabled = true;
            txtMyPhone247Ext.Enabled = true;
            txtMyPhone247.Enabled = true;
            txtMyEmail.Enabled = true;
            cboMyPhoneCarrierWork.Enabled = true;
            cboMyPhoneCarrierOther.Enabled = true;
            cboMyPhoneCarrierMobile.Enabled = true;
            cboMyPhoneCarrier247.Enabled = true;
            myLog.Error("wiUpdateUserContactInformation_OnWorkItemFailed:", e.Exception);
            mybtnMyProfCancel.Enabled = true;
            btnMyProfSubmit.Enabled = true;
        }

        /// <summary>
        /// The session takes the unit and location read from the combos at completion time. The
        /// combos stay disabled while the item is pending, so they normally still hold the
        /// submitted values.
        /// </summary>
        private void wiUpdatePresence_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            org.fentetix.client.common.Session.GetInstance().Update(
                "org.fentetix.client.unitId", cboMyProfCurUnit.SelectedValue as string);
            org.fentetix.client.common.Session.GetInstance().Update(
                "org.fentetix.client.locationId", cboMyProfCurLoc.SelectedValue as string);

            SetUnitComboState(cboMyProfCurUnit);
            cboMyProfCurLoc.Enabled = true;
            SetUnitComboState(cboMyProfDefUnit);
            cboMyProfDefLoc.Enabled = true;
            btnMyProfSubmit.Enabled = true;
        }

        /// <summary>
        /// Re-enables the unit and location combos, logs the error and passes the exception message
        /// to InvokeUpdateMyProfile with its flag set.
        /// </summary>
        private void wiUpdatePresence_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            SetUnitComboState(cboMyProfCurUnit);
            cboMyProfCurLoc.Enabled = true;
            SetUnitComboState(cboMyProfDefUnit);
            cboMyProfDefLoc.Enabled = true;
            myLog.Error("UpdatePresence failed.", e.Exception);
            InvokeUpdateMyProfile(e.Exception.Message, true);
            mybtnMyProfCancel.Enabled = true;
            btnMyProfSubmit.Enabled = true;
        }

        /// <summary>
        /// Completion and failure both re-enable submit and the agency label, so edits to the
        /// defaults are counted again.
        /// </summary>
        private void wiChangeLoginDefaults_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            btnMyProfSubmit.Enabled = true;
            lblMyProfAgency.Enabled = true;
        }

        private void wiChangeLoginDefaults_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            btnMyProfSubmit.Enabled = true;
            lblMyProfAgency.Enabled = true;
            myLog.Error("Exception in wiChangeLoginDefaults_OnWorkItemFailed.", e.Exception);
        }

        private void mytxtMyProfContactNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The work phone's enabled state tells a user edit apart from the pending-submit
                // period. While it is disabled, text changes neither mark the profile as dirty nor
                // enable the buttons.
                if (txtMyPhoneWork.Enabled == true)
                {
                    mybtnMyProfCancel.Enabled = true;
                    btnMyProfSubmit.Enabled = true;
                    myUpdatedContactNo = true;
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Exception in ProfContact", ex);
            }
        }

        /// <summary>
        /// Applies the same "XX_" check to the current location, reverting to myLastValidLocation.
        /// Exceptions, including a null SelectedValue, are swallowed without logging.
        /// </summary>
        private void mycboMyProfCur_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (cboMyProfCurLoc.SelectedValue.ToString().StartsWith("XX_"))
                {
                    cboMyProfCurLoc.SelectedValue = myLastValidLocation;
                    cboMyProfCurLoc.Focus();
                }
                else
                {
                    myLastValidLocation = cboMyProfCurLoc.SelectedValue;
                }

                // A change made while the combo is disabled, such as the revert above during a
                // pending submit, does not mark the current status as changed.
                if (cboMyProfCurLoc.Enabled)
                {
                    mybtnMyProfCancel.Enabled = true;
                    btnMyProfSubmit.Enabled = true;
                    myUpdatedCurrentStatus = true;
                }
            }
            catch (Exception)
            {
            }

        }

        private void mycboMyProfDef_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The agency label's enabled state is the gate: it is disabled while a defaults
                // update is pending, so changes made then are not flagged.
                if (lblMyProfAgency.Enabled)
                {
                    mybtnMyProfCancel.Enabled = true;
                    btnMyProfSubmit.Enabled = true;
                    myUpdatedDefaults = true;
                }
            }
            catch (Exception)
            {
            }
        }

        private void mycboMyProfDefAff_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A changed affiliation marks the defaults as dirty and reloads the default units
                // for the agency held in the label's Tag.
                if (lblMyProfAgency.Enabled)
                {
                    myUpdatedDefaults = true;
                    GetUnitsForDefault(lblMyProfAgency.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Exception.", ex);
            }
        }

        private void txtMyProfAgContactNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Uses the same work-phone gate as mytxtMyProfContactNo_TextChanged but sets
                // myUpdatedAgencyContactNo, which the submit only clears.
                if (txtMyPhoneWork.Enabled == true)
                {
                    mybtnMyProfCancel.Enabled = true;
                    btnMyProfSubmit.Enabled = true;
                    myUpdatedAgencyContactNo = true;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Anchoring is delegated to AnchorC1DockTabs, which handles the six docking tabs one by
        /// one.
        /// </summary>
        public override void AnchorPanels()
        {
            AnchorC1DockTabs();
        }

        #region Analysis disable UnusedPrivateMember
        private void AnchorC1DockTabs()
        {
            Utils.AnchorC1DockingTab(c1DockingTabContacts);
            Utils.AnchorC1DockingTab(c1DockingTabHelp);
            Utils.AnchorC1DockingTab(c1DockingTabMain);
            Utils.AnchorC1DockingTab(c1DockingTabOnlineUsers);
            Utils.AnchorC1DockingTab(c1DockingTabSearch);
            Utils.AnchorC1DockingTab(c1DockingTabUnits);
        }
        #endregion Analysis disable UnusedPrivateMember

        # region ctrPresenceNotifierList
        /// <summary>
        /// Each presence click requests message activation for the clicked user; the agency
        /// argument is not used.
        /// </summary>
        private void ctrOnlineUsersList_PresenceFieldClicked(UserData userData, Agency agencyData)
        {
            MessageActivationRequester.RequestActivation(userData.UserID);
        }

        private void ctrOnlineHelpList_PresenceFieldClicked(UserData userData, Agency agencyData)
        {
            MessageActivationRequester.RequestActivation(userData.UserID);
        }

        private void ctrMyContactsList_PresenceFieldClicked(UserData userData, Agency agencyData)
        {
            MessageActivationRequester.RequestActivation(userData.UserID);
        }
        #endregion ctrPresenceNotifierList

        #region ProfileFields

        #region directory

        /// <summary>
        /// A profile opens only when exactly one user and one agency are selected. The ids come
        /// from the list's selection, not from the userData argument.
        /// </summary>
        private void ctrUserSearchListing_ProfileFieldDoubleClicked(UserData userData, Agency agencyData)
        {
            try
            {
                if((ctrUserSearchListing.SelectedUserIDs.Length == 1) && (ctrUserSearchListing.SelectedAgencyIDs.Length == 1))
                {
                    OpenProfileOnDockingTab(c1DockingTabSearch, ctrUserSearchListing.SelectedUserIDs[0], ctrUserSearchListing.SelectedAgencyIDs[0]);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("ctrUserSearchListing_ProfileFieldDoubleClicked failed.", ex);
            }
        }

        private void ctrMyContactsList_ProfileFieldDoubleClicked(UserData userData, Agency agencyData)
        {
            try
            {
                if((ctrMyContactsList.SelectedUserIDs.Length == 1) && (ctrMyContactsList.SelectedAgencyIDs.Length == 1))
                {
                    OpenProfileOnDockingTab(c1DockingTabContacts, ctrMyContactsList.SelectedUserIDs[0], ctrMyContactsList.SelectedAgencyIDs[0]);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("ctrMyContactsList_ProfileFieldDoubleClicked failed.", ex);
            }
        }

        private void ctrOnlineUsersList_ProfileFieldDoubleClicked(UserData userData, Agency agencyData)
        {
            try
            {
                if((ctrOnlineUsersList.SelectedUserIDs.Length == 1) && (ctrOnlineUsersList.SelectedAgencyIDs.Length == 1))
                {
                    OpenProfileOnDockingTab(c1DockingTabOnlineUsers, ctrOnlineUsersList.SelectedUserIDs[0], ctrOnlineUsersList.SelectedAgencyIDs[0]);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("ctrOnlineUsersList_ProfileFieldDoubleClicked failed.", ex);
            }
        }

        private void ctrOnlineHelpList_ProfileFieldDoubleClicked(UserData userData, Agency agencyData)
        {
            try
            {
                if((ctrOnlineHelpList.SelectedUserIDs.Length == 1) && (ctrOnlineHelpList.SelectedAgencyIDs.Length == 1))
                {
                    OpenProfileOnDockingTab(c1DockingTabHelp, ctrOnlineHelpList.SelectedUserIDs[0], ctrOnlineHelpList.SelectedAgencyIDs[0]);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("ctrOnlineHelpList_ProfileFieldDoubleClicked failed.", ex);
            }
        }

        #endregion directory

        #region Unit membership managment

        private void ctrUnitList_PresenceFieldClicked(string userId, string agencyId)
        {
            MessageActivationRequester.RequestActivation(userId);
        }

        /// <summary>
        /// The selection counts are checked, but the profile opened uses the userId and agencyId
        /// passed to the event.
        /// </summary>
        private void ctrUnitList_ProfileFieldDoubleClicked(string userId, string agencyId)
        {
            try
            {
                if((ctrUnitList.SelectedUserIDs.Length == 1) && (ctrUnitList.SelectedAgencyIDs.Length == 1))
                {
                    OpenProfileOnDockingTab(c1DockingTabUnits, userId, agencyId);
                }
            }
            catch (Exception ex)
            {
                myLog.Error("ctrUnitList_ProfileFieldDoubleClicked failed.", ex);
            }
        }

        #endregion Unit membership managment

        #endregion ProfileFields

        #region Directory
        
        private void c1dtpResults_Leave(object sender, EventArgs e)
        {
            // The IndexOf check makes the " (viewed)" suffix appear once, however many times the
            // tab is left.
            if (c1dtpResults.Text.IndexOf("(viewed)") == -1)
            {
                c1dtpResults.Text += " (viewed)";
            }
        }
        
        
        #endregion Directory
        #region Events

        private void optPrimaryContact_Click(object sender, EventArgs e)
        {
        }

        private void chkContactNumberSupportsText_CheckStateChanged(object sender, EventArgs e)
        {
            //  enabling the corresponding carrier combo
            
            // get calling checkbox
            CheckBox caller = (CheckBox)sender;
            // Each text-capable checkbox enables or disables its matching carrier combo. An
            // unknown checkbox name changes no combo, but the profile is still marked as changed
            // below.
            switch (caller.Name)
            {
                case "chkMyWorkText":
                    cboMyPhoneCarrierWork.Enabled = caller.Checked;
                    break;
                case "chkMy247Text":
                    cboMyPhoneCarrier247.Enabled = caller.Checked;
                    break;
                case "chkMyMobText":
                    cboMyPhoneCarrierMobile.Enabled = caller.Checked;
                    break;
                case "chkMyOtherText":
                    cboMyPhoneCarrierOther.Enabled = caller.Checked;
                    break;
            }

            // Unlike the text-change handlers, this handler does not check whether the inputs are
            // enabled, so any check-state change enables submit and flags the contact numbers.
            btnMyProfSubmit.Enabled = true;
            myUpdatedContactNo = true;
        }

        private void txtPhoneField_Parsed(object sender, ParseEventArgs e)
        {
            //  enable the corresponding primary radio button (gui control event)

            // get calling textbox
            C1TextBox caller = (C1TextBox)sender;

            // get corresponding radiobutton;
            RadioButton radio = GetCorrespondingRadio(caller.Name);
            // Only a non-empty value that parsed successfully enables that field's primary radio.
            // A field without a radio gets null and is ignored.
            if ((radio != null) && (e.Succeeded) && (e.Text != ""))
            {
                radio.Enabled = true;
                // The first filled number becomes primary automatically. For example, if the
                // mobile is entered first, its radio is checked; a later work number gets an
                // enabled but unchecked radio.
                if (!IsPrimaryPhoneSelected())
                {
                    radio.Checked = true;
                }
            }
        }

        private void txtPhoneField_Leave(object sender, EventArgs e)
        {
            //  clear the value and the primary radio button if the field is left empty
            
            // get calling textbox
            C1TextBox caller = (C1TextBox)sender;
            // When the field is left empty, its primary radio is unchecked and disabled so an
            // empty number cannot stay primary, and the control's Value is cleared as well.
            if (caller.Text == "")
            {
                RadioButton radio = GetCorrespondingRadio(caller.Name);
                if (radio != null)
                {
                    radio.Checked = false;
                    radio.Enabled = false;
                }
                caller.Value = null;
            }
        }

        /// <summary>
        /// Only the four main phone fields have a radio; extension fields and any other name return
        /// null, which both callers check.
        /// </summary>
        private RadioButton GetCorrespondingRadio(string sTargetPhoneTextBox)
        {
            RadioButton radReturn = null;
            switch (sTargetPhoneTextBox)
            {
                case "txtMyPhoneWork":
                    radReturn = optMyPrimWork;
                    break;
                case "txtMyPhoneMobile":
                    radReturn = optMyPrimMob;
                    break;
                case "txtMyPhone247":
                    radReturn = optMyPrim247;
                    break;
                case "txtMyPhoneOther":
                    radReturn = optMyPrimOther;
                    break;
            }
            return radReturn;
        }

        private bool IsPrimaryPhoneSelected()
        {
            bool bReturn = false;
            // Only the direct children of panelPrimaryPhoneSelector are scanned, so radios placed
            // elsewhere are never counted as a primary selection.
            foreach (Control con in panelPrimaryPhoneSelector.Controls)
            {
                if (con is RadioButton)
                {
                    RadioButton rad = (RadioButton)con;
                    if (rad.Checked)
                    {
                        bReturn = true;
                        break;
                    }
                }
            }
            return bReturn;
        }

        /// <summary>
        /// A shared handler that marks the contact numbers as changed and enables submit, with no
        /// enabled-state gate.
        /// </summary>
        private void PhoneNumberChanged(object sender, EventArgs e)
        {
            btnMyProfSubmit.Enabled = true;
            myUpdatedContactNo = true;
        }

        private void LabelClick(object sender, EventArgs e)
        {
            SetLabelTootTip((Control)sender);
        }

        /// <summary>
        /// Clicking a label shows its full text as a tooltip; clicks on any other control type are
        /// ignored.
        /// </summary>
        private void SetLabelTootTip(Control targetControl)
        {
            if (targetControl is System.Windows.Forms.Label)
            {
                myToolTip.SetToolTip(targetControl, targetControl.Text);
            }
        }

        private void PhoneNumber_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            ((TextBox)sender).Text = "";
            // On a validation error the text is cleared and SetValueOnError is used with no
            // message shown, so an invalid phone number is dropped silently.
            e.ErrorInfo.ErrorAction = ErrorActionEnum.SetValueOnError;
            e.ErrorInfo.ShowErrorMessage = false;
        }

        #endregion Events

    }
}

/*
 * Manages an agency's ORI entries in the admin pane. UpdateOri and RemoveOri read the selected ORI
 * id from lstOris, queue a work item on the shared CMCF work item queue with completion and
 * failure handlers, and return without waiting. When a work item finishes, its handler copies the
 * server result into the cached myAgencyProfile.ORI array and into lstOris through the
 * local-profile helpers, then resets the form to read-only. Failure handlers return the pane to
 * edit mode and show a red message. The cached array is never resized in place; each change builds
 * a new array under a lock on the current array's SyncRoot.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using log4net;
using org.fentetix.cmcf;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.admin.workItems;
using org.fentetix.client.gui;
using org.fentetix.client.ws;
using AgencyAdminAPI = org.fentetix.client.ws.AgencyAdminAPI;
using org.fentetix.client.directory;
using org.fentetix.client.common;

#endregion

namespace org.fentetix.client.admin
{
    public partial class AgencyAdminPane : AdminPane
    {

        #region ORI

        private void wiCreateOri_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            // A null result means no ORI was created: only the editing flag is cleared, and the
            // form stays as it was.
            AgencyAdminAPI.ORI ori = (AgencyAdminAPI.ORI) e.Result;

            myEditingOri = false;

            if (ori != null)
            {
                AddOriToLocalProfile(ori.oriId, ori.oriValue, ori.oriDescription, ori.oriType);
                ProcessEditOriCompleted();

                lblProfileInfo.ForeColor = Color.DarkBlue;
                lblProfileInfo.Text = "ORI Created.";
            }
        }

        private void UpdateOri()
        {
            try
            {
                lblProfileInfo.ForeColor = Color.DarkBlue;
                lblProfileInfo.Text = "Updating ORI.";

                // The list item's Value holds the ORI id, not the displayed ORI text.
                string strOriId = ((ListItem) lstOris.Items[lstOris.SelectedIndex]).Value;

                // The ORI text and description are trimmed before sending; the type is taken as
                // shown in the combo box.
                WIUpdateOri wiUpdateOri = new WIUpdateOri(myAgencyProfile.agency.agencyId, strOriId,
                                                          txtOri.Text.Trim(), txtOriDescr.Text.Trim(),
                                                          c1cboOriType.Text, 5, 1, 1);
                wiUpdateOri.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiUpdateOri_OnWorkItemComplete);
                wiUpdateOri.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiUpdateOri_OnWorkItemFailed);
                // Queuing is the last step, so both handlers are attached before the item can run.
                // Any exception before this point is only logged, and no work item is queued.
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiUpdateOri);
            }
            catch (Exception e)
            {
                myLog.Error("UpdateOri failed.", e);
            }
        }

        private void wiUpdateOri_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            // Going back to Edit keeps the user's entries on screen so the change can be retried.
            ProcessEditOriFailed();

            lblProfileInfo.ForeColor = Color.Red;
            lblProfileInfo.Text = "Update ORI failed.";
        }

        private void wiUpdateOri_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            UpdateOriResult result = (UpdateOriResult) e.Result;

            myEditingOri = false;

            // The update may return a different id, so the old entry is removed and the new one is
            // added rather than changed in place. When Updated is false, only the editing flag
            // changes.
            if (result.Updated)
            {
                RemoveOriFromLocalProfile(result.OldOriId);
                AddOriToLocalProfile(result.NewOri.oriId, result.NewOri.oriValue, result.NewOri.oriDescription,
                                     result.NewOri.oriType);

                ProcessEditOriCompleted();

                lblProfileInfo.ForeColor = Color.DarkBlue;
                lblProfileInfo.Text = "ORI Updated.";
            }
        }

        private void RemoveOri()
        {
            try
            {
                lblProfileInfo.ForeColor = Color.DarkBlue;
                lblProfileInfo.Text = "Removing ORI.";

                // Same selected-id lookup as UpdateOri; an exception here is logged and nothing is
                // queued.
                string strOriId = ((ListItem) lstOris.Items[lstOris.SelectedIndex]).Value;

                WIRemoveOri wiRemoveOri = new WIRemoveOri(myAgencyProfile.agency.agencyId, strOriId, 5, 1, 1);
                wiRemoveOri.OnWorkItemComplete += new WorkItem.WorkItemCompleteEventHandler(wiRemoveOri_OnWorkItemComplete);
                wiRemoveOri.OnWorkItemFailed += new WorkItem.WorkItemFailedEventHandler(wiRemoveOri_OnWorkItemFailed);
                CMCFManager.GetInstance().WorkItemQueue.AddWorkItem(wiRemoveOri);
            }
            catch (Exception e)
            {
                myLog.Error("DeactivateOri failed.", e);
            }
        }

        private void wiRemoveOri_OnWorkItemFailed(object sender, WorkItemEventArgs e)
        {
            ProcessEditOriFailed();

            lblProfileInfo.ForeColor = Color.Red;
            lblProfileInfo.Text = "Remove ORI failed.";
        }

        private void wiRemoveOri_OnWorkItemComplete(object sender, WorkItemEventArgs e)
        {
            // The result is the id of the removed ORI; null means nothing was removed locally.
            string oriRemoved = (string) e.Result;

            if (oriRemoved != null)
            {
                RemoveOriFromLocalProfile(oriRemoved);

                // Unlike ProcessEditOriCompleted, this leaves the ORI text boxes and their
                // read-only state as they are.
                lstOris.SelectedIndex = -1;
                lblNewOri.Visible = false;
                cmdAddNewOri.Enabled = true;
                cmdSaveModifyProfile.Text = "Modify";
                DisplayStatus = AdminDisplayStatus.ReadOnly;
                HandleAgencyProfileControls();

                lblProfileInfo.ForeColor = Color.DarkBlue;
                lblProfileInfo.Text = "ORI Removed.";
            }
        }

        /// <summary>
        /// Shared by the update and remove failure handlers.
        /// </summary>
        private void ProcessEditOriFailed()
        {
            DisplayStatus = AdminDisplayStatus.Edit;
            HandleAgencyProfileControls();
        }

        /// <summary>
        /// Clears the selection and the entry boxes so the next action starts from an empty,
        /// editable ORI form, then switches the profile to read-only.
        /// </summary>
        private void ProcessEditOriCompleted()
        {
            lstOris.SelectedIndex = -1;
            lblNewOri.Visible = false;
            cmdAddNewOri.Enabled = true;
            txtOriDescr.ReadOnly = false;
            txtOri.ReadOnly = false;
            txtOriDescr.Text = string.Empty;
            txtOri.Text = string.Empty;
            cmdSaveModifyProfile.Text = "Modify";
            DisplayStatus = AdminDisplayStatus.ReadOnly;
            HandleAgencyProfileControls();
        }

        /// <summary>
        /// The profile's stored copy uses trimmed values. The list entry uses the ORI text exactly
        /// as passed.
        /// </summary>
        private void AddOriToLocalProfile(string oriId, string ori, string oriDescr, string oriType)
        {
            try
            {
                if (myAgencyProfile.ORI == null)
                {
                    // Creates an empty array so that the lock and the copy below have an object to
                    // work on when the profile has no ORIs yet.
                    myAgencyProfile.ORI = new AgencyAdminAPI.ORI[0];
                }

                lock (myAgencyProfile.ORI.SyncRoot)
                {
                    // The new entry goes at index 0 and existing entries shift up by one. For
                    // example, [A, B] becomes [N, A, B].
                    AgencyAdminAPI.ORI[] oris = new AgencyAdminAPI.ORI[myAgencyProfile.ORI.Length + 1];
                    oris[0] = new AgencyAdminAPI.ORI();
                    oris[0].oriId = oriId;
                    oris[0].oriValue = ori.Trim();
                    oris[0].oriDescription = oriDescr.Trim();
                    oris[0].oriType = oriType;
                    if (myAgencyProfile.ORI.Length > 0)
                    {
                        myAgencyProfile.ORI.CopyTo(oris, 1);
                    }
                    // Replacing the array means later callers lock on the new array's SyncRoot.
                    myAgencyProfile.ORI = oris;
                }

                ListItem item = new ListItem(ori, oriId);
                // The list item is added at the end only when Contains does not find an equal
                // item.
                if (!lstOris.Items.Contains(item))
                {
                    lstOris.Items.Add(item);

                }
            }
            catch (Exception e)
            {
                myLog.Error("AddOriToLocalProfile failed.", e);
            }
        }

        /// <summary>
        /// Expects exactly one entry with this id. If the id is missing, the loop writes past the
        /// shorter array, and the exception is logged with the profile unchanged. With an empty
        /// array, the size of -1 throws, which is also logged. A duplicate id leaves null slots at
        /// the end of the array.
        /// </summary>
        private void RemoveOriFromLocalProfile(string oriId)
        {
            try
            {
                lock (myAgencyProfile.ORI.SyncRoot)
                {
                    AgencyAdminAPI.ORI[] oris = new AgencyAdminAPI.ORI[myAgencyProfile.ORI.Length - 1];

                    int cnt = 0;
                    foreach (AgencyAdminAPI.ORI ori in myAgencyProfile.ORI)
                    {
                        if (ori.oriId != oriId)
                        {
                            // For example, removing A from [N, A, B] fills [N, B].
                            oris[cnt++] = ori;
                        }
                    }

                    myAgencyProfile.ORI = oris;
                }

                // A probe item with empty text and the id is passed to Contains and Remove.
                ListItem item = new ListItem(string.Empty, oriId);
                if (lstOris.Items.Contains(item))
                {
                    lstOris.Items.Remove(item);
                }
            }
            catch (Exception e)
            {
                myLog.Error("RemoveOriFromLocalProfile failed.", e);
            }
        }

        /// <summary>
        /// Changes the first entry whose id matches, in place; the array and lstOris are left
        /// unchanged.
        /// </summary>
        private void UpdateOriInLocalProfile(AgencyAdminAPI.ORI newOri)
        {
            try
            {
                lock (myAgencyProfile.ORI.SyncRoot)
                {
                    foreach (AgencyAdminAPI.ORI ori in myAgencyProfile.ORI)
                    {
                        if (ori.oriId == newOri.oriId)
                        {
                            ori.oriDescription = newOri.oriDescription;
                            ori.oriType = newOri.oriType;
                            ori.oriValue = newOri.oriValue;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                myLog.Error("UpdateOriInLocalProfile failed.", e);
            }
        }

        /// <summary>
        /// Remove needs no confirmation step; it goes straight to queuing the work item.
        /// </summary>
        private void cmdRemoveOri_Click(object sender, EventArgs e)
        {
            RemoveOri();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}

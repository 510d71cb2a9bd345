/*
 * Shows query results as a scrolling list of detail controls, feeding them in through a queue. Add
 * may be called from any thread: it stores the query and response and, when the queue was empty,
 * posts AddDetail to the control's thread with BeginInvoke. Each AddDetail call turns one queued
 * pair into a QueryResultDetails control and reposts itself while items remain, so a burst of
 * results is added one control per message-loop turn. Every access to the queue, including Clear,
 * happens under the queue's SyncRoot lock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using log4net;

using org.fentetix.client.file;
using org.fentetix.client.ws;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.client.admin;

namespace org.fentetix.client.query
{
    /// <summary>
    /// A class for containing and manipulating a group of QueryResultDetails to show the results of
    /// one or more query attempts.
    /// </summary>
    public class QueryDetailsPane : ControlsListBoxCustomScroll
    {
        #region Log Methods

        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        /// <summary>
        /// Signature used to post AddDetail through BeginInvoke.
        /// </summary>
        private delegate void DelayedAddDetailsDelegate();

        /// <summary>
        /// Holds one pending result: the query, its response, and whether it goes at the top or the
        /// bottom of the list.
        /// </summary>
        private class QueryResultPair
        {
            private Query myQuery;
            private QueryResponse myResponse;
            private bool myAddToTop;

            public QueryResultPair(Query query, QueryResponse response, bool addToTop)
            {
                myQuery = query;
                myResponse = response;
                myAddToTop = addToTop;
            }

            public Query Query
            {
                get { return myQuery; }
            }

            public QueryResponse Response
            {
                get { return myResponse; }
            }

            public bool AddToTop
            {
                get { return myAddToTop; }
            }
        }
        /// <summary>
        /// Pending QueryResultPair items; while it is not empty, an AddDetail call is either posted
        /// or running to drain it.
        /// </summary>
        private Queue myResultsQueue = new Queue();
        private System.ComponentModel.Container components = null;

        public QueryDetailsPane()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Add a query to the pane. 
        /// </summary>
        public void Add(Query query, QueryResponse response, bool addToTop)
        {
            QueryResultPair pair = new QueryResultPair(query, response, addToTop);
            lock (myResultsQueue.SyncRoot)
            {
                myResultsQueue.Enqueue(pair);

                // Only the add that makes the queue non-empty starts the drain; later adds rely on
                // AddDetail reposting itself. For example, three quick adds see counts 1, 2 and 3,
                // so only the first posts AddDetail.
                if (myResultsQueue.Count == 1)
                    BeginInvoke(new DelayedAddDetailsDelegate(AddDetail));
            }
        }

        /// <summary>
        /// Hides the base Clear so that pending results are dropped along with the controls already
        /// shown; a drain call that was already posted then finds the queue empty and does nothing.
        /// </summary>
        public new void Clear()
        {
            lock (myResultsQueue.SyncRoot)
            {
                myResultsQueue.Clear();
                base.Clear();
            }
        }

        private void AddDetail()
        {

            lock (myResultsQueue.SyncRoot)
            {
                // The queue can be empty here if Clear ran after this call was posted.
                if (myResultsQueue.Count > 0)
                {
                    // The as cast yields null for anything that is not a QueryResultPair; the
                    // resulting NullReferenceException is caught below, which is why the catch
                    // checks pair for null.
                    QueryResultPair pair = (myResultsQueue.Dequeue()) as QueryResultPair;

                    try
                    {
                        QueryResultDetails details = new QueryResultDetails(pair.Query, pair.Response);
                        Add(details, pair.AddToTop);
                    }
                    catch (Exception ex)
                    {
                        // A failed detail is logged and reported to the user, then skipped; the
                        // drain continues with the next item.
                        myLog.Error("Failed to add query result detail: " + ex.GetType().ToString() + ": " + ex.Message);
                        myLog.Debug(ex);

                        if (pair != null && pair.Response != null && pair.Response.ResponseText != null)
                            MessageBox.Show("Failed to add query result detail" + Environment.NewLine + pair.Response.ResponseText);
                        else
                            MessageBox.Show("Failed to add query result detail" + Environment.NewLine + "Response text null.");
                    }
                }

                // Refresh paints what has been added so far, and reposting instead of looping
                // hands control back to the message loop between items.
                if (myResultsQueue.Count > 0)
                {
                    Refresh();
                    BeginInvoke(new DelayedAddDetailsDelegate(AddDetail));
                }
            }
        }

        /// <summary>
        /// Places the control through the base list, either at the top or appended at the end.
        /// </summary>
        private void Add(QueryResultDetails detailsControl, bool addToTop)
        {
            if (addToTop)
                AddToTop(detailsControl);
            else
                Add(detailsControl);
        }
    }
}

/*
 * Shows one submitted query as a selectable row: the query text, its source and submit time, its
 * status, the per-source response counts, and a Details button coloured by urgency. Each
 * constructor builds the child controls, runs CommonInit, and then fills the labels from raw
 * values, a QuerySummary or a single QueryResponse. The latter two go through updateUrgency and
 * updateViewed, the same helpers that updateWithNewSummary uses later to refresh the row.
 * myCurrentUrgency is kept across calls, so the button's colour can rise from Normal to Warning to
 * High but never fall back. Arrow and page keys pressed on the buttons scroll the list that holds
 * the row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using org.fentetix.client.gui;

namespace org.fentetix.client.query
{
    public partial class QueryResult : SelectableControl
    {
        #region Fields

        /// <summary>
        /// Logger for the declaring type; only HandleKeyPresses writes to it.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by every instance and used only by the parameterless constructor.
        /// </summary>
        private static Random r = new Random();
        
        #endregion

        #region Constructors

        public QueryResult()
        {
            InitializeComponent();
            CommonInit();
            mylblQuery.Text = "Query Registration:  fpx302 VA PC";
            // Next(10) returns 0 to 9, so only 7, 8 or 9 (three in ten) paint the Details button
            // red.
            if(r.Next(10) > 6)
            {
                makeUrgent();
            }
        }

        /// <summary>
        /// responseCount is passed as both the unviewed count and the total, so any count above
        /// zero shows "New Data" and never "Viewed".
        /// </summary>
        public QueryResult(string query, QueryType type, QueryUrgency urgency, QueryStatus status, string source, DateTime submitTime, int responseCount)
        {
            InitializeComponent();
            CommonInit();
            mylblQueryLbl.Text = QueryManager.ParseQueryType(type) + ":";
            mylblQuery.Text = query;

            mylblStatus.Text = QueryManager.ParseQueryStatus(status);
            myQuerySource = source;
            mylblSource.Text = source;
            // DateTime.MinValue marks a missing time. Any other value is appended as the short
            // date plus a 24-hour HH:mm:ss time.
            if(submitTime != DateTime.MinValue)
            {
                this.mylblSource.Text += " (" + submitTime.ToShortDateString() + " " + submitTime.ToString("HH:mm:ss")+")";
            }
            else
            {
                this.mylblSource.Text += " (submitted time unknown)";
            }

            mybtnDetails.Text = "Details (" + responseCount.ToString() + ")";

            updateUrgency(urgency);

            updateViewed(urgency, responseCount, responseCount);

        }

        public QueryResult(QuerySummary summary)
        {
            InitializeComponent();
            CommonInit();
            // The same ID is stored in both myClientQueryID (read by ClientQueryID) and
            // myQueryKey.
            myClientQueryID = summary.ClientQueryID;
            this.mylblQueryLbl.Text = QueryManager.ParseQueryType(summary.QueryCriteria.TypeOfQuery) + ":";
            this.mylblQuery.Text = summary.QueryCriteria.ToString();
            this.mylblSource.Text = ((QueryCriteria)summary.QueryCriteria).SourceDB.ToString();

            this.myQuerySource = ((QueryCriteria)summary.QueryCriteria).SourceDB.ToString();
            



            // A query of type Unknown cannot be sent again, so Resubmit is switched off.
            if(summary.QueryCriteria.TypeOfQuery == QueryType.Unknown)
            {
                this.mybtnResubmit.Enabled = false;
            }

            if (summary.SubmissionTime != DateTime.MinValue)
            {
                this.mylblSource.Text += " (" + summary.SubmissionTime.ToShortDateString() + " " + summary.SubmissionTime.ToString("HH:mm:ss") + ")";
            }
            else
            {
                this.mylblSource.Text += " (submitted time unknown)";
            }
                


            this.myQueryKey = summary.ClientQueryID;

            // Status, counts, urgency and the viewed label all come from the shared refresh path,
            // with unviewed counts shown.
            updateWithNewSummary(summary);
        }

        public QueryResult(QueryResponse response)
        {
            InitializeComponent();
            CommonInit();
            this.mylblQueryLbl.Text = "Query:";
            this.mylblQuery.Text = "Unknown Criteria";
            this.mylblSource.Text = response.Source.ToString();
            this.myQuerySource = response.Source.ToString();
            this.myQueryKey = response.ClientQueryId;
            // The three counts start at "0" so the labels are never left blank, and then the
            // parsed values overwrite them.
            this.mylblLocalCount.Text = "0";
            this.mylblNCICCount.Text = "0";
            this.mylblDMVCount.Text = "0";
            if (response != null)
            {
                this.mylblStatus.Text = response.Status.ToString();
                // A row built from one response always counts exactly one response, which is also
                // reported as unviewed.
                this.mybtnDetails.Text = "Details (" + "1" + ")";
                this.updateUrgency(response.Urgency);
                this.updateViewed(response.Urgency,1,1);
                this.mybtnDetails.Enabled = true;
                int ncicCount = 0;
                int dmvnletsCount = 0;
                int local = 0;
                // Fills the three counters by ref from the response's source subtype.
                org.fentetix.client.query.QuerySummary.ParseSourceSubType(response, ref ncicCount, ref dmvnletsCount, ref local);
                this.mylblNCICCount.Text = ncicCount.ToString();
                this.mylblDMVCount.Text = dmvnletsCount.ToString();
                this.mylblLocalCount.Text = local.ToString();
                
            }

        }

        /// <summary>
        /// Every constructor calls this right after InitializeComponent, so the child controls
        /// already exist when it runs.
        /// </summary>
        private void CommonInit()
        {
            frmFenteTix.InitControl(this);
            makeClickEventPropigateUp(this);
        }

        #endregion


        
        

        public string Source
        {
            get { return myQuerySource; }
        }

        public bool Keep
        {
            get { return m_keep; }
        }

        /// <summary>
        /// Sets the "New Data: n" text and colour, or "Viewed". For example, (Warning, 2, 5) gives
        /// yellow "New Data: 2", and (High, 0, 5) gives blue "Viewed". When both counts are 0 the
        /// label is left as it was.
        /// </summary>
        private void updateViewed(QueryUrgency urgency, int countUnviewed, int total)
        {
            if (countUnviewed > 0)
            {
                this.mylblViewed.Text = "New Data: " + countUnviewed;

                if (urgency == QueryUrgency.High)
                {
                    this.mylblViewed.ForeColor = System.Drawing.Color.Red;
                }
                else if (urgency == QueryUrgency.Warning)
                {
                    this.mylblViewed.ForeColor = System.Drawing.Color.Yellow;
                }
                else
                {
                    this.mylblViewed.ForeColor = System.Drawing.Color.Green;
                }
            }
            else if (total != 0)
            {
                this.mylblViewed.Text = "Viewed";
                this.mylblViewed.ForeColor = System.Drawing.Color.Blue;
            }
        }

        /// <summary>
        /// Urgency only escalates. If the current value is Warning and Normal arrives, the first
        /// check fails, the current value is not High, and the Warning check returns before
        /// makeNormal. Once High is reached, every later call returns early. Repeating Warning or
        /// Normal repaints the same colour.
        /// </summary>
        private void updateUrgency(QueryUrgency urgency)
        {
            if (urgency == QueryUrgency.High)
            {
                if (this.myCurrentUrgency == QueryUrgency.High)
                    return;

                this.myCurrentUrgency = urgency;

                makeUrgent();
            }
            // This check also stops the Warning and Normal branches from running right after
            // makeUrgent.
            if (myCurrentUrgency == QueryUrgency.High)
                return;

            if (urgency == QueryUrgency.Warning)
            {

                this.myCurrentUrgency = urgency;

                makeWarning();
            }

            if (myCurrentUrgency == QueryUrgency.Warning)
                return;

            if (urgency == QueryUrgency.Normal)
            {
                this.myCurrentUrgency = urgency;

                makeNormal();
            }
        }            

        /// <summary>
        /// Only the Details button changes; the shortcut buttons are coloured in
        /// UpdateShortcutButtonColors.
        /// </summary>
        private void makeUrgent()
        {
            this.mybtnDetails.BackColor = Color.Red;
            this.mybtnDetails.ForeColor = Color.White;
        }

        private void makeWarning()
        {
            this.mybtnDetails.BackColor = Color.Yellow;
            this.mybtnDetails.ForeColor = Color.White;
        }

        private void makeNormal()
        {
            this.mybtnDetails.BackColor = Color.Green;
            this.mybtnDetails.ForeColor = Color.White;
        }

        public void updateWithNewSummary(QuerySummary summary)
        {
            updateWithNewSummary(summary, true);
        }
        /// <summary>
        /// With showUnviewedResponseCount false, 0 is passed as the unviewed count, so a query with
        /// responses shows "Viewed" whatever the summary says.
        /// </summary>
        public void updateWithNewSummary(QuerySummary summary, bool showUnviewedResponseCount)
        {
            this.mylblStatus.Text = QueryManager.ParseQueryStatus(summary.QueryStatus);

            // The Details button is enabled and relabelled only when there are responses. A count
            // of zero leaves its earlier state and text in place.
            if (summary.ResponseCount > 0)
            {
                if (!this.mybtnDetails.Enabled)
                {
                    this.mybtnDetails.Enabled = true;
                }
                this.mybtnDetails.Text = "Details (" + summary.ResponseCount.ToString() + ")";
            }

            this.updateUrgency(summary.Urgency);
            if (showUnviewedResponseCount)
            {
                updateViewed(summary.UnviewedResponsesUrgency, summary.UnviewedResponseCount, summary.ResponseCount);
            }
            else
            {
                updateViewed(summary.UnviewedResponsesUrgency, 0, summary.ResponseCount);
            }

            // Shortcut buttons are recoloured only for High summaries. Nothing here resets them,
            // so red stays once set.
            if (summary.Urgency == QueryUrgency.High)
            {
                UpdateShortcutButtonColors(summary);
            }
            

            this.mylblDMVCount.Text = summary.DMV_NLETSResponseCount.ToString();
            this.mylblNCICCount.Text = summary.NCICResponseCount.ToString();
            this.mylblLocalCount.Text = summary.LocalResponseCount.ToString();
            
            this.chkKeep.Checked = summary.Keep;
        }

        /// <summary>
        /// Looks up every response for this query through the QueryManager singleton. Each response
        /// above Normal urgency turns one shortcut button red, chosen by its upper-cased subtype
        /// name: NCIC goes to btnNCIC, DMV/NLETS/MVA to btnDMV, and the listed local sources to
        /// btnLocal. A Warning response with subtype "dmv", for example, reddens btnDMV.
        /// </summary>
        private void UpdateShortcutButtonColors(QuerySummary summary)
        {
            System.Collections.ArrayList responses = org.fentetix.client.query.QueryManager.GetInstance().GetQueryResponsesByQueryKey(summary.ClientQueryID);
            foreach (org.fentetix.client.query.QueryResponse response in responses)
            {
                // The '>' comparison depends on the numeric order of the QueryUrgency enum values.
                if (response.Urgency > QueryUrgency.Normal && response.SourceSubtype.ToString().ToUpper() == "NCIC")
                {
                    this.btnNCIC.BackColor = Color.Red;
                    this.btnNCIC.ForeColor = Color.White;
                }
                else if (response.Urgency > QueryUrgency.Normal && (response.SourceSubtype.ToString().ToUpper() == "DMV" || response.SourceSubtype.ToString().ToUpper() == "NLETS" || response.SourceSubtype.ToString().ToUpper() == "MVA"))
                {
                    this.btnDMV.BackColor = Color.Red;
                    this.btnDMV.ForeColor = Color.White;
                }
                else if (response.Urgency > QueryUrgency.Normal && (response.SourceSubtype.ToString().ToUpper() == "VCIN" || response.SourceSubtype.ToString().ToUpper() == "MILES" || response.SourceSubtype.ToString().ToUpper() == "WARRANT" || response.SourceSubtype.ToString().ToUpper() == "PAROLE AND PROBATION" || response.SourceSubtype.ToString().ToUpper() == "HIDTA"))
                {
                    this.btnLocal.BackColor = Color.Red;
                    this.btnLocal.ForeColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Shows the enum's own name, not the ParseQueryStatus text that the constructors and
        /// updateWithNewSummary use.
        /// </summary>
        public void UpdateQueryStatus(QueryStatus queryStatus)
        {
            this.mylblStatus.Text = queryStatus.ToString();
        }

        public string ClientQueryID
        {
            get
            {
                return myClientQueryID;
            }
        }

        #region Event handlers

        private void mybtnDetails_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            HandleKeyPresses(e);
        }

        private void cmdDelete_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            HandleKeyPresses(e);
        }

        private void mybtnResubmit_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            HandleKeyPresses(e);
        }

        /// <summary>
        /// Each key is checked on its own, and the scrolling is done by the
        /// ControlsListBoxCustomScroll three parents up.
        /// </summary>
        private void HandleKeyPresses(PreviewKeyDownEventArgs e)
        {
            // If the row is not nested at that depth, the cast or a null Parent throws. The error
            // is caught and logged, and the key press does nothing else.
            try
            {
                if (e.KeyCode == Keys.Down)
                {
                    ((ControlsListBoxCustomScroll)this.Parent.Parent.Parent).ScrollDownOne();
                }
                if (e.KeyCode == Keys.Up)
                {
                    ((ControlsListBoxCustomScroll)this.Parent.Parent.Parent).ScrollUpOne();
                }
                if (e.KeyCode == Keys.PageUp)
                {
                    ((ControlsListBoxCustomScroll)this.Parent.Parent.Parent).ScrollPageUpOne();
                }
                if (e.KeyCode == Keys.PageDown)
                {
                    ((ControlsListBoxCustomScroll)this.Parent.Parent.Parent).ScrollPageDownOne();
                }
            }
            catch (Exception ex)
            {
                myLog.Error("Error scrolling", ex);
            }
        }
        #endregion
    }
}

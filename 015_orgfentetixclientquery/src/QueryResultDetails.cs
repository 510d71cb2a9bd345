using System.Drawing;
using System.Windows.Forms;
using org.fentetix.client.gui;

namespace org.fentetix.client.query
{
    /// <summary>
    /// One response of a query in the details list: a header with its source, flag and arrival
    /// time in the urgency's colour, and the response's text (its RTF when it has one).
    /// </summary>
    public class QueryResultDetails : SelectableControl
    {
        private Label myHeader;
        private RichTextBox myText;

        public QueryResultDetails(Query query, QueryResponse response)
        {
            myHeader = new Label();
            myHeader.Dock = DockStyle.Top;
            myHeader.Height = 22;
            myHeader.Text = response.Source + (response.SourceSubtype != "" ? " " + response.SourceSubtype : "") + " - "
                + response.ResponseFlag + " - " + response.ArriveTime.ToString("MM/dd/yyyy HH:mm:ss");
            myHeader.BackColor = response.Urgency == QueryUrgency.High ? Color.Red
                : response.Urgency == QueryUrgency.Warning ? Color.Yellow : Color.LightGray;
            myHeader.ForeColor = Color.Black;
            myText = new RichTextBox();
            myText.Dock = DockStyle.Fill;
            myText.ReadOnly = true;
            myText.BorderStyle = BorderStyle.None;
            if (response.RtfResponseText != null)
                myText.Rtf = response.RtfResponseText;
            else
                myText.Text = response.ResponseText;
            Controls.Add(myText);
            Controls.Add(myHeader);
            Height = myHeader.Height + (myText.Lines.Length + 1) * myText.Font.Height;
            Tag = response;
        }

        /// <summary>The response shown.</summary>
        public string ResponseText
        {
            get { return myText.Text; }
        }
    }
}

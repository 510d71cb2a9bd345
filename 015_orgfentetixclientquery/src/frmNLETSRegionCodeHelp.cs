using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace org.fentetix.client.query
{
    /// <summary>
    /// Lists the NLETS region codes a person query may name instead of a state, from the data
    /// file the region combo is filled from (data\NLETSRegionCodes.xml).
    /// </summary>
    public class frmNLETSRegionCodeHelp : Form
    {
        public frmNLETSRegionCodeHelp()
        {
            ListView list = new ListView();
            list.View = View.Details;
            list.Dock = DockStyle.Fill;
            list.Columns.Add("Code", 60);
            list.Columns.Add("Region", 300);
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Application.StartupPath, "data", "NLETSRegionCodes.xml"));
            foreach (XmlElement code in doc.GetElementsByTagName("NLETSRegionCode"))
                list.Items.Add(new ListViewItem(new string[] { code.GetAttribute("key"), code.GetAttribute("descr") }));
            Controls.Add(list);
            Text = "NLETS Region Codes";
            ClientSize = new System.Drawing.Size(380, 300);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}

using System.Collections.Generic;
using System.Xml;
using C1.Win.C1List;
using org.fentetix.client.common;

namespace org.fentetix.client.gui
{
    public static partial class Utils
    {
        #region Filling ComponentOne controls
        /// <summary>
        /// Fills the combo from an XML file: an item for each element named node, showing its textName
        /// child (or attribute), with its keyName child (or attribute) as value. A firstItemText that is
        /// not empty is a first item with an empty value. A missing file leaves the combo empty.
        /// </summary>
        public static void PopulateC1CboWithXml(C1Combo cbo, string xmlPath, string firstItemText, string node, string textName, string keyName)
        {
            List<ListItem> items = new List<ListItem>();
            if (!string.IsNullOrEmpty(firstItemText))
                items.Add(new ListItem(firstItemText, ""));
            if (System.IO.File.Exists(xmlPath))
            {
                XmlDocument document = new XmlDocument();
                using (System.IO.FileStream stream = System.IO.File.OpenRead(xmlPath))
                    document.Load(stream);
                foreach (XmlElement element in document.GetElementsByTagName(node))
                    items.Add(new ListItem(ChildOrAttribute(element, textName), ChildOrAttribute(element, keyName)));
            }
            PopulateC1Cbo(cbo, items.ToArray());
        }
        #endregion
    }
}

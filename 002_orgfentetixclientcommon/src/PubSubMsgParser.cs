using System;
using System.Xml;
using System.Collections;
using System.Reflection;
using System.Xml.XPath;

using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.common
{
    /// <summary>
    /// Summary description for PubSubMsgParser
    /// </summary>
    public class PubSubMsgParser
    {
        new private static readonly log4net.ILog myLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private static XmlDocument myXmlDocParser;

        static PubSubMsgParser()
        {
            myXmlDocParser = null;
            if (myXmlDocParser == null)
            {
                myXmlDocParser = new XmlDocument();
                myXmlDocParser.XmlResolver = null;
            }
        }

        /// <summary>
        /// Builds a new manager on every call. The prefixes here must match those written into the
        /// XPath strings of this class, or Select throws for an undefined prefix.
        /// </summary>
        public static XmlNamespaceManager LoadAllNamespaces()
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(new NameTable());
            nsmgr.AddNamespace("inc1", "http://fentetix.net/incident/1");
            nsmgr.AddNamespace("event", "http://jabber.org/protocol/pubsub#event");
            nsmgr.AddNamespace("nc20", "http://niem.gov/niem/niem-core/2.0");
            nsmgr.AddNamespace("cmn1", "http://fentetix.net/common/1");
            nsmgr.AddNamespace("xoff", "jabber:x:delay");
            return nsmgr;
        }

        /// <summary>
        /// Returns a single node selected by the given xpath query
        /// </summary>
        /// <param name="sMsgXml">The message xml to parse</param>
        /// <param name="sXPathQuery">The xpath query</param>
        /// <returns>The first XmlNode selected by the xpath query (if exists), otherwise returns null.</returns>
        public static XmlNode SelectSingleNode(string sMsgXml, 
                                               string sXPathQuery,
                                               XmlNamespaceManager xmlNamespaceManager)
        {
            XmlNode selectedNode = null;
            
            // Only the first match in document order is kept. Null is returned when nothing
            // matches.
            XPathNodeIterator iterator = SelectNodes(sMsgXml, sXPathQuery, xmlNamespaceManager);
            if (iterator != null)
            {
                while (iterator.MoveNext())
                {
                    // NOTE: I had weird issues accessing the XmlNode directly,
                    // so so I had to cast it as XPathNavigator first, then
                    // cast UnderlyinObject to XmlNode.
                    selectedNode = iterator.Current.UnderlyingObject as XmlNode;                    
                    break;
                }
            }

            return selectedNode;  
        }

        /// <summary>
        /// Returns the nodes selected by the given xpath query
        /// </summary>
        /// <param name="sMsgXml">The message xml to parse</param>
        /// <param name="sXPathQuery">The xpath query</param>
        /// <returns>An iterator over the selected nodes.</returns>
        public static XPathNodeIterator SelectNodes(string sMsgXml, 
                                                    string sXPathQuery,
                                                    XmlNamespaceManager xmlNamespaceManager)
        {                                
            // Each call parses into a fresh document, so calls share no parser state. LoadXml
            // throws on malformed or null input, and only IsOfflineMessage catches that.
            XmlDocument xmlDocParser = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities named by
            // the incoming message.
            xmlDocParser.XmlResolver = null;
            xmlDocParser.LoadXml(sMsgXml);            
            XPathNavigator navigator = xmlDocParser.CreateNavigator();
            // Query prefixes resolve through the given manager's URIs, not through the prefixes
            // the message itself declares.
            XPathNodeIterator iterator = navigator.Select(sXPathQuery, xmlNamespaceManager);
            
            return iterator;  
        }

        /// <summary>
        /// Returns true if the given XML message is an offline XMPP/PubSub message
        /// otherwise false.
        /// </summary>
        /// <param name="sMsgXml">The XMPP message to test</param>
        /// <returns>True if the given XML message is an offline XMPP/PubSub message, otherwise false</returns>
        public static bool IsOfflineMessage(string sMsgXml)
        {
            bool bIsOffline = false;

            try
            {                
                //we will select the x node with Jabber.org's namespace for offline messages
                XmlNode xNode = SelectSingleNode(sMsgXml, "message/xoff:x", LoadAllNamespaces());
                if (xNode != null)
                {
                    bIsOffline = true;
                    myLog.Debug("OFFLINE pubsub message");
                }
                        
            }
            catch(Exception ex)
            {
                // Any parse or query failure is logged with the full message and reported as not
                // offline.
                myLog.Error("IsOfflineMessage thrown an exception while processing the following XML:\r\n" + sMsgXml + "\r\n", ex);
            }

            return bIsOffline;
        }

        /// <summary>
        /// Returns an ArrayList of incident ID's that are affected by
        /// the given xml message
        /// </summary>
        /// <param name="sMsgXml">The message to be evaluated</param>
        /// <param name="pubSubMessageType">The message type (used for optimization)</param>
        /// <returns>The arraylist of incident ID's found in the sMsgXml string (if any).</returns>
        public static ArrayList GetAffectedIncidentIDs(string sMsgXml,
                                                       PubSubMessageTypes pubSubMessageType)
        {
            ArrayList aryIncidentIDs = new ArrayList();


            XmlNamespaceManager nsmgr = PubSubMsgParser.LoadAllNamespaces();
            string xpath = @"message/event:event/event:items/event:item/inc1:FenteTixIncident/" +
                            "nc20:ActivityIdentification/nc20:IdentificationID"; //on updates
            // Not wrapped in try/catch, so malformed XML propagates to the caller. Only IDs inside
            // published incident items are collected, so a retract-only message yields an empty
            // list.
            XPathNodeIterator iterator = SelectNodes(sMsgXml, xpath, nsmgr);
            if (iterator != null)
            {
                while (iterator.MoveNext())
                {
                    XmlNode node = iterator.Current.UnderlyingObject as XmlNode;
                    if (node != null)
                    {
                        if (node != null)
                        {
                            // InnerText concatenates all descendant text. Repeated IDs are added
                            // again, not de-duplicated.
                            aryIncidentIDs.Add(node.InnerText);
                        }
                    }
                }
            }

            return aryIncidentIDs;
        }

        /// <summary>
        /// Returns the publish/subscribe message type of the give xml 
        /// formatted string.
        /// </summary>
        /// <param name="sMsgXml">The pubsub message in raw format that needs to be evaluated.</param>
        /// <returns>The pubsub message type</returns>
        public static PubSubMessageTypes GetMessageType(string sMsgXml)
        {
            // Stays NoMod when there is no incident item, no RecordType attribute, an unrecognised
            // RecordType, or a retract without an id.
            PubSubMessageTypes type = PubSubMessageTypes.NoMod;

            XmlNamespaceManager nsmgr = PubSubMsgParser.LoadAllNamespaces();

            //normal publish event (new or update)
            string xpath = "message/event:event/event:items/event:item/inc1:FenteTixIncident";
            
            XmlNode node = PubSubMsgParser.SelectSingleNode(sMsgXml, xpath, nsmgr);
            if ( node != null )
            {
                if (node.Attributes != null && node.Attributes.Count > 0)
                {
                    XmlAttribute attr = node.Attributes.GetNamedItem("RecordType") as XmlAttribute;
                    if (attr != null)
                    {
                        // The comparison is case-sensitive, so "new" falls through to NoMod.
                        switch (attr.Value)
                        {
                            case "New":
                                type = PubSubMessageTypes.NewMod;
                                break;
                            case "Update":
                                type = PubSubMessageTypes.UpdateMod;
                                break;
                            case "Delete":
                                type = PubSubMessageTypes.DeleteMod;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            else
            {
                //test for retraction message
                xpath = "message/event:event/event:items/event:retract";
                node = SelectSingleNode(sMsgXml, xpath, nsmgr);
                if (node != null)
                {
                    // Attributes is non-null for element nodes, so only the missing-id case needs
                    // a check.
                    XmlAttribute attr = node.Attributes.GetNamedItem("id") as XmlAttribute;
                    if ( attr != null )
                    {
                        type = PubSubMessageTypes.DeleteMod;
                    }
                }
            }

            return type;
        }
    }
}

// Stand-in for the CoMPASS broker client's BrokerConnectionManager (gov.compass.broker.client): an
// in-process broker. Clients subscribe to nodes; a message published to a node reaches every
// subscriber of that node with its type (the local name of the BrokerMessage's payload element).
using System;
using System.Collections.Generic;
using System.Xml;

namespace gov.compass.broker.client
{
    /// <summary>A broker message for a subscribed node: its node, its type and its XML.</summary>
    public delegate void BrokerMessageReceivedEvent(string node, string type, string message);

    /// <summary>The connection to the broker (one per process).</summary>
    public class BrokerConnectionManager
    {
        /// <summary>The node the replies sent with SendXML go to.</summary>
        public const string ResponseNode = "/compass/response";

        private static readonly BrokerConnectionManager myInstance = new BrokerConnectionManager();
        private readonly List<string> myNodes = new List<string>();
        private readonly XmlNamespaceManager myNamespaces = new XmlNamespaceManager(new NameTable());

        private BrokerConnectionManager()
        {
            myNamespaces.AddNamespace("compb", "http://compass.gov/broker/1");
            myNamespaces.AddNamespace("compbq", "http://compass.gov/brokerquery/1");
            myNamespaces.AddNamespace("niemcore", "http://niem.gov/niem/niem-core/2.0");
            myNamespaces.AddNamespace("jxdm", "http://niem.gov/niem/domains/jxdm/4.0");
        }

        public static BrokerConnectionManager GetInstance()
        {
            return myInstance;
        }

        /// <summary>The in-process broker is always there.</summary>
        public bool Installed
        {
            get { return true; }
        }

        /// <summary>The broker's prefixes: compb, compbq, niemcore, jxdm.</summary>
        public XmlNamespaceManager XmlNamespaceManager
        {
            get { return myNamespaces; }
        }

        /// <summary>Messages of subscribed nodes.</summary>
        public event BrokerMessageReceivedEvent MessageReceived;

        public void SubscribeToNode(string node)
        {
            lock (myNodes)
            {
                if (!myNodes.Contains(node))
                    myNodes.Add(node);
            }
        }

        /// <summary>Publishes a BrokerMessage to a node; subscribers of the node receive it.</summary>
        public void Publish(string node, string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            string type = null;
            foreach (XmlNode child in doc.DocumentElement.ChildNodes)
            {
                if (child is XmlElement && child.LocalName != "Metadata")
                    type = child.LocalName;
            }
            bool subscribed;
            lock (myNodes)
                subscribed = myNodes.Contains(node);
            BrokerMessageReceivedEvent handler = MessageReceived;
            if (subscribed && handler != null)
                handler(node, type, xml);
        }

        /// <summary>Sends a reply to the broker: it goes to the response node.</summary>
        public void SendXML(string xml)
        {
            Publish(ResponseNode, xml);
        }
    }
}

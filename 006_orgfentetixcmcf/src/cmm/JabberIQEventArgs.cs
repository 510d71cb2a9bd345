using System;
using System.Xml;

namespace org.fentetix.cmcf.cmm
{
	/// <summary>Carries the &lt;query&gt; child of an IQ stanza received.</summary>
	public class JabberIQEventArgs : EventArgs
	{
		private XmlElement myIQMsgQueryXml;

		/// <summary>Creates the event data.</summary>
		public JabberIQEventArgs(XmlElement query)
		{
			myIQMsgQueryXml = query;
		}

		/// <summary>Gets the IQ's &lt;query&gt; element.</summary>
		public XmlElement IQMsgQueryXml
		{
			get { return myIQMsgQueryXml; }
		}
	}
}

using System;

namespace org.fentetix.cmcf.cmm
{
	/// <summary>Carries a pub-sub event message (XEP-0060) received, as raw XML.</summary>
	public class JabberPubSubMessageEventArgs : EventArgs
	{
		private string myMessageXml;

		/// <summary>Creates the event data.</summary>
		public JabberPubSubMessageEventArgs(string messageXml)
		{
			myMessageXml = messageXml;
		}

		/// <summary>Gets the whole &lt;message&gt; stanza, as PubSubMsgParser reads it.</summary>
		public string MessageXml
		{
			get { return myMessageXml; }
		}
	}

	public partial class CMMController
	{
		#region Delegates and events
		/// <summary>Handles a pub-sub event message.</summary>
		public delegate void JabberPubSubMessageEventHandler(object sender, JabberPubSubMessageEventArgs e);

		/// <summary>Raised for every pub-sub event message the server pushes (e.g. incidents created, changed or removed).</summary>
		public event JabberPubSubMessageEventHandler OnJabberPubSubMessage;
		#endregion
	}
}

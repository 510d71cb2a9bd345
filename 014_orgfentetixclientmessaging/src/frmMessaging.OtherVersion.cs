/*
 * Nests in frmMessaging a plain holder pairing a group name with a group ID as two independent
 * string properties, with no validation or behaviour.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using org.fentetix.client.messaginghelper;
using org.fentetix.client.messaginghelper.exceptions;
using org.fentetix.client.gui.directory;
using org.fentetix.client.messaging;
using org.fentetix.client.messaging.exceptions;
using org.fentetix.client.common;
using log4net;

using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.cmm.workItems;
using org.fentetix.cmcf.cmm.exceptions;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf.dwm.workItems;
using org.fentetix.cmcf.dwm.eventArgs;
using RapidSpell;

namespace org.fentetix.client.messaging
{
	public partial class frmMessaging
    {
        /// <summary>
        /// Inside frmMessaging this name hides the imported System.Windows.Forms.ListViewGroup, so
        /// unqualified uses there resolve to this class.
        /// </summary>
        public class ListViewGroup
        {
            private string myGroupName;
            public string GroupName
            {
    	        get{return myGroupName;}
    	        set{myGroupName = value;}
            }

            /// <summary>
            /// Starts null; nothing links it to GroupName, so callers set each.
            /// </summary>
            private string myGroupID;
            public string GroupID
            {
    	        get{return myGroupID;}
    	        set{myGroupID = value;}
            }
        }
    }
}

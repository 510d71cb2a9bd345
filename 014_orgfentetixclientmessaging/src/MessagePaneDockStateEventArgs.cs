/*
 * Carries a MessagePaneDockState value to event handlers, set once by the constructor and exposed
 * as a readonly public field.
 */
using System;
using org.fentetix.client.messaginghelper;

namespace org.fentetix.client.messaging
{
	/// <summary>
	/// Summary description for MessagePaneDockStateEventArgs.
	/// </summary>
	public class MessagePaneDockStateEventArgs : EventArgs
	{
		public readonly MessagePaneDockState DockState;

		public MessagePaneDockStateEventArgs(MessagePaneDockState dockState)
		{
			this.DockState = dockState;
		}

	}
}

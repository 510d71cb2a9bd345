/*
 * Defines the contract between a message pane and its host: the host adds messages and users
 * through IMessageControl, and the pane raises leave and docking events that hand the pane itself
 * back.
 */
using System;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.messaging
{
	public delegate void LeaveButtonClickedDelegate(IMessageControl control);
	public delegate void DockingButtonClickedDelegate(IMessageControl control, MessagePaneDockStateEventArgs e);

	public enum MessagingTypes { NotSet = -1, OneToOne = 0, GroupPublic = 1, GroupPrivate = 2, IncidentPublic = 3, IncidentPrivate = 4 };

	/// <summary>
	/// DeletingPublic, DeletingPrivate and PublicClose all equal 2, and DeletingIncident and
	/// IncidentClose both equal 4, so compare these by number, not by name.
	/// </summary>
	public enum ChatRoomType { Public = 0, Private = 1, DeletingPublic = 2, DeletingPrivate = 2, Incident = 3, DeletingIncident = 4, PrivateIncident = 5, PublicClose = 2, IncidentClose = 4, Joint = 6, AdhocRoom = 7, INCIDENT = 8 };

	public enum MessagePaneDockState { Docked, Undocked };

	public interface IMessageControl
	{
		event DockingButtonClickedDelegate DockingButtonClicked;
		event LeaveButtonClickedDelegate LeaveButtonClicked;
		void AddMessage(string user, DateTime timeStamp, string message);
		void AddUser(string user, string agency);
		void RemoveUser(string user);
		JabberEntity ToEntity { get; set; }
		MessagePaneDockState DockState { get; set; }
		bool AlertOnNewMessage { get; set; }
		bool IsDocked { get; }
	}
}

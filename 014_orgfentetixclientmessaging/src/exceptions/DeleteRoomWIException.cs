using System;
using org.fentetix.client.ws.ChatRoomAPI;

namespace org.fentetix.client.messaging.exceptions
{
	/// <summary>
	/// Class extending ApplicationException. This class indicates that an exception has occured during the PublishingMessageWI with the DeleteRoom flag set to true.
	/// </summary>
	public class DeleteRoomWIException : ApplicationException
	{
		#region fields
		private readonly ChatRoom myChatRoom;
		#endregion

		#region constructors
		/// <summary>
		/// Default constructor.
		/// 
		/// </summary>
		/// <param name="room">The ChatRoom that we were trying to delete when the exception occured.</param>
		/// <param name="innerEx">The Exception that was triggered by the Work Item that caused this exception.</param>
		public DeleteRoomWIException(ChatRoom room, Exception innerEx):base(innerEx.Message,innerEx)
		{
			myChatRoom = room;
		}
		#endregion

		#region properties
		/// <summary>
		/// The ChatRoom that we were trying to delete when the exception occured.
		/// </summary>
		public ChatRoom ChatRoom
		{
			get
			{
				return myChatRoom;
			}
		}
		#endregion
	}
}

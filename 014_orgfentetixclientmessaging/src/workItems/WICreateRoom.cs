using System;
using org.fentetix.client.messaging.exceptions;
using org.fentetix.client.ws.ChatRoomAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.messaging.workItems
{
	/// <summary>
	/// Work item for creating a chat room.  
	/// </summary>
	public class WICreateRoom : NetworkWorkItem
	{
		#region fields
		private CMMController myCmm;
		private string myRoomName;
		private string myRoomType;
		#endregion

		#region constructor
		/// <summary>
		/// Create a Chat Room of the desired roomType.  This Network work item be configured to retry infinitely or retry only a set number of times.
		/// </summary>
		/// <param name="roomName"></param>
		/// <param name="roomType"></param>
		/// <param name="cmm"></param>
		/// <param name="priority"></param>
		/// <param name="retryInfinitely"></param>
		/// <param name="retryInterval"></param>
		public WICreateRoom(string roomName, ChatRoomType roomType, CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval) : base(ref cmm, priority, retryInfinitely, retryInterval)
		{
			myCmm = cmm;
			myRoomName = roomName;
			myRoomType = roomType.ToString().ToUpper();
		}
		#endregion

		#region other
		protected override object ExecNetworkWorkItem()
		{
			return CreateRoom();
		}

		#region CreateRoom
		private ChatRoom CreateRoom()
		{
			ChatRoomAPIService chatRoomService = new ChatRoomAPIService();
			Util.FixUpWebSvc(chatRoomService);
			ChatRoom cr = chatRoomService.createRoom(myRoomName, myRoomType, myCmm.SecurityToken);
			return cr;
		}
		#endregion
		#endregion
	}
}

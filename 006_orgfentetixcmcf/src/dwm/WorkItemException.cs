using System;

namespace org.fentetix.cmcf.dwm
{
	/// <summary>Why the queue itself failed a work item.</summary>
	public enum WorkItemErrorCode
	{
		/// <summary>No fault of the queue.</summary>
		NoFault,
		/// <summary>The work item ran longer than its timeout and was stopped.</summary>
		Timeout,
		/// <summary>The queue already holds its maximum number of work items.</summary>
		QueueFull
	}

	/// <summary>A failure that the work item queue itself raises.</summary>
	public class WorkItemException : Exception
	{
		private WorkItemErrorCode myErrorCode;

		/// <summary>Creates the exception.</summary>
		public WorkItemException(WorkItemErrorCode errorCode, string message) : base(message)
		{
			myErrorCode = errorCode;
		}

		/// <summary>Gets why the queue failed the work item.</summary>
		public WorkItemErrorCode ErrorCode
		{
			get { return myErrorCode; }
		}
	}
}

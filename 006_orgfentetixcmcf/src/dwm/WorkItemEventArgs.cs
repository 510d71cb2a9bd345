using System;

namespace org.fentetix.cmcf.dwm
{
	/// <summary>Carries the outcome of a work item's run.</summary>
	public class WorkItemEventArgs : EventArgs
	{
		private object myResult;
		private Exception myException;
		private string myErrorDescr;
		private WorkItemStatus myPreviousStatus;

		/// <summary>Creates the event data.</summary>
		internal WorkItemEventArgs(object result, Exception exception, string errorDescr, WorkItemStatus previousStatus)
		{
			myResult         = result;
			myException      = exception;
			myErrorDescr     = errorDescr;
			myPreviousStatus = previousStatus;
		}

		/// <summary>Gets what the work item returned.</summary>
		public object Result
		{
			get { return myResult; }
		}

		/// <summary>Gets the exception the work item failed with; null on success.</summary>
		public Exception Exception
		{
			get { return myException; }
		}

		/// <summary>Gets the description of the failure; null on success.</summary>
		public string ErrorDescr
		{
			get { return myErrorDescr; }
		}

		/// <summary>Gets the work item's status while it ran.</summary>
		public WorkItemStatus PreviousStatus
		{
			get { return myPreviousStatus; }
		}
	}
}

using System;
using System.Threading;

namespace org.fentetix.cmcf.dwm
{
	/// <summary>
	/// A job run in the background by the WorkItemQueue. A one-shot item is retried up to its
	/// maximum number of retries; an item that retries infinitely runs again every RetryInterval
	/// seconds, after a success as after a failure. Its events reach a handler whose target is a
	/// Control on that control's UI thread.
	/// </summary>
	public abstract class WorkItem
	{
		#region Delegates and events
		/// <summary>Handles a work item's completion.</summary>
		public delegate void WorkItemCompleteEventHandler(object sender, WorkItemEventArgs e);
		/// <summary>Handles a work item's failure.</summary>
		public delegate void WorkItemFailedEventHandler(object sender, WorkItemEventArgs e);
		/// <summary>Handles a work item's progress.</summary>
		public delegate void WorkItemProgressEventHandler(object sender, WorkItemEventArgs e);

		/// <summary>Raised when a run returns; Result holds what it returned.</summary>
		public event WorkItemCompleteEventHandler OnWorkItemComplete;
		/// <summary>Raised when a run fails for good (every failed run, for an item that retries infinitely).</summary>
		public event WorkItemFailedEventHandler OnWorkItemFailed;
		/// <summary>Raised when a work item reports progress.</summary>
		public event WorkItemProgressEventHandler OnWorkItemProgressChanged;
		#endregion

		#region Fields
		/// <summary>Identity of the job the item does; the same key means the same job.</summary>
		protected string myKey;

		private readonly Guid myWorkItemId = Guid.NewGuid();
		private uint myPriority;
		private uint myMaxRetries;
		private bool myRetryInfinitely;
		private volatile uint myRetryInterval;
		private volatile uint myTimeout;

		private Exception myRetryException;
		private string myRetryErrorDescr;
		private bool myRetryRequested;

		// state kept by the queue, under its lock
		internal WorkItemQueue myQueue;
		internal WorkItemStatus myStatus = WorkItemStatus.Created;
		internal bool myCancelled;
		internal uint myFailedRuns;
		internal DateTime myLastRunEnd = DateTime.MinValue;
		internal DateTime myRunStart;
		internal Thread myThread;
		internal long mySequence;
		#endregion

		#region Constructors
		/// <summary>A one-shot work item.</summary>
		/// <param name="priority">Higher runs first.</param>
		/// <param name="maxRetries">How often a failed run is retried (0: a single try).</param>
		/// <param name="retryInterval">Seconds between a failed run and its retry.</param>
		protected WorkItem(uint priority, uint maxRetries, uint retryInterval)
		{
			myPriority      = priority;
			myMaxRetries    = maxRetries;
			myRetryInterval = retryInterval;
		}

		/// <summary>A work item that, if retryInfinitely, runs again every retryInterval seconds; otherwise runs once.</summary>
		/// <param name="priority">Higher runs first.</param>
		/// <param name="retryInfinitely">True to run again after every run.</param>
		/// <param name="retryInterval">Seconds between runs.</param>
		protected WorkItem(uint priority, bool retryInfinitely, uint retryInterval)
		{
			myPriority        = priority;
			myRetryInfinitely = retryInfinitely;
			myRetryInterval   = retryInterval;
		}
		#endregion

		#region Properties
		/// <summary>Gets the item's id, by which the queue cancels it.</summary>
		public Guid WorkItemId
		{
			get { return myWorkItemId; }
		}

		/// <summary>Gets or sets the identity of the job the item does.</summary>
		public string Key
		{
			get { return myKey; }
			set { myKey = value; }
		}

		/// <summary>
		/// Gets or sets the seconds between runs (retries, or repeats). Read live by the queue:
		/// setting it on a waiting item takes effect at once, and 0 runs it now.
		/// </summary>
		public uint RetryInterval
		{
			get { return myRetryInterval; }
			set
			{
				myRetryInterval = value;
				WorkItemQueue queue = myQueue;
				if (queue != null)
				{
					queue.Wakeup();
				}
			}
		}

		/// <summary>Gets or sets the milliseconds a run may take before it is stopped (0: the queue's timeout). May be set while running.</summary>
		public uint Timeout
		{
			get { return myTimeout; }
			set { myTimeout = value; }
		}

		internal uint Priority
		{
			get { return myPriority; }
		}

		internal uint MaxRetries
		{
			get { return myMaxRetries; }
		}

		internal bool RetryInfinitely
		{
			get { return myRetryInfinitely; }
		}
		#endregion

		#region Running
		/// <summary>Does the item's job on a worker thread.</summary>
		/// <returns>The result handed to OnWorkItemComplete.</returns>
		protected abstract object ExecWorkItem();

		/// <summary>
		/// Marks the current run as failed, so that it is retried (or, once the retries are used,
		/// reported through OnWorkItemFailed with this exception). Does not throw: the caller returns.
		/// </summary>
		/// <param name="ex">Why the run failed.</param>
		/// <param name="errorDescr">A description of the failure.</param>
		protected void RetryWorkItem(Exception ex, string errorDescr)
		{
			myRetryException  = ex;
			myRetryErrorDescr = errorDescr;
			myRetryRequested  = true;
		}

		/// <summary>Runs the job once.</summary>
		/// <param name="failure">The exception passed to RetryWorkItem, if it was called.</param>
		/// <param name="errorDescr">The description passed to RetryWorkItem.</param>
		internal object Run(out Exception failure, out string errorDescr)
		{
			myRetryRequested  = false;
			myRetryException  = null;
			myRetryErrorDescr = null;
			object result     = ExecWorkItem();
			failure           = myRetryRequested ? (myRetryException ?? new ApplicationException(myRetryErrorDescr)) : null;
			errorDescr        = myRetryErrorDescr;
			return result;
		}

		internal void FireComplete(WorkItemEventArgs e)
		{
			ControlEventInvoker.Fire(OnWorkItemComplete, this, e);
		}

		internal void FireFailed(WorkItemEventArgs e)
		{
			ControlEventInvoker.Fire(OnWorkItemFailed, this, e);
		}
		#endregion
	}
}

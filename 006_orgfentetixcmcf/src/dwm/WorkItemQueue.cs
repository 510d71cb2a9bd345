/*
 * Keeps every queued work item in one list guarded by a single lock, with a scheduler thread that
 * is started by the first AddWorkItem and then loops forever. On each pass it aborts overdue runs,
 * then starts due items on their own threads until the concurrency limit is reached. Each worker
 * thread runs its item and hands the outcome to Finish, which decides from the failure count
 * whether to retry, report or repeat the item. Wakeup lets callers cut the scheduler's wait short
 * whenever something may have become runnable.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using log4net;

namespace org.fentetix.cmcf.dwm
{
	/// <summary>
	/// Runs work items on worker threads, at most MaxConcurrentWorkItemCount at a time, higher
	/// priority first. It retries failed one-shot items, repeats items that retry infinitely,
	/// and stops a run that takes longer than its timeout.
	/// </summary>
	public class WorkItemQueue
	{
		#region Fields
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Guards the list, the running count and every queue-kept field of each WorkItem.
		/// </summary>
		private readonly object myLock               = new object();
		private readonly List<WorkItem> myWorkItems  = new List<WorkItem>();
		/// <summary>
		/// An AutoResetEvent stays set until the next wait, so a Wakeup that comes while the
		/// scheduler is busy still makes its next wait return at once.
		/// </summary>
		private readonly AutoResetEvent myWakeup     = new AutoResetEvent(false);
		private Thread mySchedulerThread;
		private int myRunningCount;
		/// <summary>
		/// Stamped on each item as it is queued, so items of equal priority run in the order they
		/// were added.
		/// </summary>
		private long mySequence;

		private uint myMaxQueueCount             = 100;
		private uint myMaxConcurrentWorkItemCount = 25;
		private uint myQueueWakeupInterval       = 1000;
		private uint myTimeout                   = 600000;
		#endregion

		#region Properties
		/// <summary>Gets or sets how many work items the queue holds at most (waiting and running).</summary>
		public uint MaxQueueCount
		{
			get { return myMaxQueueCount; }
			set { myMaxQueueCount = value; }
		}

		/// <summary>Gets or sets how many work items run at the same time at most.</summary>
		public uint MaxConcurrentWorkItemCount
		{
			get { return myMaxConcurrentWorkItemCount; }
			// The Wakeup lets a raised limit start waiting items now, not after the next interval.
			set { myMaxConcurrentWorkItemCount = value; Wakeup(); }
		}

		/// <summary>Gets or sets the milliseconds between two looks of the queue at its waiting items.</summary>
		public uint QueueWakeupInterval
		{
			get { return myQueueWakeupInterval; }
			set { myQueueWakeupInterval = value; Wakeup(); }
		}

		/// <summary>Gets or sets the milliseconds a run may take, for items that set no timeout of their own.</summary>
		public uint Timeout
		{
			get { return myTimeout; }
			set { myTimeout = value; }
		}
		#endregion

		#region Public methods
		/// <summary>Queues a work item; it runs as soon as a worker is free.</summary>
		/// <exception cref="WorkItemException">The queue is full.</exception>
		public void AddWorkItem(WorkItem workItem)
		{
			lock (myLock)
			{
				// The count includes running items, since they stay in the list until Finish
				// removes them.
				if (myWorkItems.Count >= myMaxQueueCount)
				{
					throw new WorkItemException(WorkItemErrorCode.QueueFull, "The work item queue is full (" + myMaxQueueCount + ").");
				}
				workItem.myQueue      = this;
				workItem.myStatus     = WorkItemStatus.Waiting;
				workItem.myCancelled  = false;
				workItem.myFailedRuns = 0;
				workItem.myLastRunEnd = DateTime.MinValue;
				workItem.mySequence   = ++mySequence;
				myWorkItems.Add(workItem);
				// The scheduler thread is created once and lives on, in the background, after the
				// list empties.
				if (mySchedulerThread == null)
				{
					mySchedulerThread              = new Thread(Schedule);
					mySchedulerThread.IsBackground = true;
					mySchedulerThread.Name         = "WorkItemQueue";
					mySchedulerThread.Start();
				}
			}
			myLog.Debug("Queued " + Describe(workItem));
			Wakeup();
		}

		/// <summary>Cancels a work item: a waiting one is dropped, a running one is not run again and raises no event.</summary>
		/// <param name="workItemId">The item's WorkItemId.</param>
		public void CancelWorkItem(Guid workItemId)
		{
			lock (myLock)
			{
				WorkItem workItem = myWorkItems.Find(w => w.WorkItemId == workItemId);
				if (workItem == null)
				{
					return;
				}
				workItem.myCancelled = true;
				if (workItem.myStatus == WorkItemStatus.Waiting)
				{
					// A running item stays in the list; Finish sees the flag, skips its events and
					// removes it as Cancelled.
					Remove(workItem, WorkItemStatus.Cancelled);
				}
				myLog.Debug("Cancelled " + Describe(workItem));
			}
		}
		#endregion

		#region Scheduling
		internal void Wakeup()
		{
			myWakeup.Set();
		}

		private void Schedule()
		{
			while (true)
			{
				// Math.Max keeps an interval of 0 from becoming WaitOne(0), which would spin
				// without pause.
				myWakeup.WaitOne((int)Math.Max(1, myQueueWakeupInterval));
				try
				{
					lock (myLock)
					{
						DateTime now = DateTime.Now;
						StopOverdueRuns(now);
						WorkItem next;
						while (myRunningCount < myMaxConcurrentWorkItemCount && (next = NextDue(now)) != null)
						{
							Start(next, now);
						}
					}
				}
				catch (Exception ex)
				{
					myLog.Error("The work item scheduler failed.", ex);
				}
			}
		}

		private WorkItem NextDue(DateTime now)
		{
			WorkItem next = null;
			foreach (WorkItem workItem in myWorkItems)
			{
				// An item that has never run is due at once; otherwise it waits RetryInterval
				// seconds after its last run ended, read live on every pass.
				bool due = workItem.myStatus == WorkItemStatus.Waiting
					&& (workItem.myLastRunEnd == DateTime.MinValue || now >= workItem.myLastRunEnd.AddSeconds(workItem.RetryInterval));
				// Example: A (priority 2, sequence 7) beats B (priority 1, sequence 3); between
				// two items of priority 2 the lower sequence wins.
				if (due && (next == null || workItem.Priority > next.Priority
					|| (workItem.Priority == next.Priority && workItem.mySequence < next.mySequence)))
				{
					next = workItem;
				}
			}
			return next;
		}

		private void StopOverdueRuns(DateTime now)
		{
			foreach (WorkItem workItem in myWorkItems)
			{
				// The item's own timeout wins; when both are 0 the run is never stopped. Example:
				// 600000 ms from a start at 10:00:00 is passed at 10:10:00.001.
				uint timeout = workItem.Timeout != 0 ? workItem.Timeout : myTimeout;
				if (workItem.myThread != null && timeout != 0 && (now - workItem.myRunStart).TotalMilliseconds > timeout)
				{
					myLog.Warn("Stopping " + Describe(workItem) + " after " + timeout + " ms");
					workItem.myThread.Abort();
					// Clearing the thread keeps later passes from aborting the same run again.
					workItem.myThread = null;
				}
			}
		}

		private void Start(WorkItem workItem, DateTime now)
		{
			myRunningCount++;
			workItem.myStatus          = WorkItemStatus.Running;
			workItem.myRunStart        = now;
			Thread worker              = new Thread(() => Run(workItem));
			worker.IsBackground        = true;
			worker.Name                = "WorkItem " + workItem.GetType().Name;
			workItem.myThread          = worker;
			worker.Start();
		}

		private void Run(WorkItem workItem)
		{
			object result        = null;
			Exception failure    = null;
			string errorDescr    = null;
			try
			{
				try
				{
					// The inner catch rethrows the abort so that only the outer catch turns it
					// into a Timeout failure.
					result = workItem.Run(out failure, out errorDescr);
				}
				catch (ThreadAbortException)
				{
					throw;
				}
				catch (Exception ex)
				{
					failure    = ex;
					errorDescr = ex.Message;
				}
				lock (myLock)
				{
					// Cleared under the lock so the scheduler can no longer abort a run that has
					// already returned.
					workItem.myThread = null;
				}
			}
			catch (ThreadAbortException)
			{
				// ResetAbort ends the abort, so this thread goes on into Finish.
				Thread.ResetAbort();
				result     = null;
				failure    = new WorkItemException(WorkItemErrorCode.Timeout, "The work item took longer than its timeout.");
				errorDescr = failure.Message;
			}
			Finish(workItem, result, failure, errorDescr);
		}

		private void Finish(WorkItem workItem, object result, Exception failure, string errorDescr)
		{
			bool fireComplete = false, fireFailed = false;
			lock (myLock)
			{
				myRunningCount--;
				if (failure == null)
				{
					fireComplete = true;
				}
				else
				{
					workItem.myFailedRuns++;
					// Example: with MaxRetries 2 the first two failures are retried; the third
					// makes myFailedRuns 3 > 2 and is reported, after three tries in all.
					fireFailed = workItem.RetryInfinitely || workItem.myFailedRuns > workItem.MaxRetries;
					myLog.Debug(Describe(workItem) + " failed (" + workItem.myFailedRuns + "): " + errorDescr);
				}
			}

			// Events are raised outside the lock: a handler on a control waits for its UI thread,
			// which may itself call AddWorkItem or CancelWorkItem.
			if (!workItem.myCancelled)
			{
				WorkItemEventArgs e = new WorkItemEventArgs(result, failure, errorDescr, WorkItemStatus.Running);
				if (fireComplete)
				{
					workItem.FireComplete(e);
				}
				else if (fireFailed)
				{
					workItem.FireFailed(e);
				}
			}

			lock (myLock)
			{
				// An item that retries infinitely is queued again after a success too; a one-shot
				// item only after a failure not yet reported.
				bool runAgain = !workItem.myCancelled && (workItem.RetryInfinitely || (failure != null && !fireFailed));
				if (runAgain)
				{
					workItem.myStatus     = WorkItemStatus.Waiting;
					workItem.myLastRunEnd = DateTime.Now;
				}
				else
				{
					Remove(workItem, workItem.myCancelled ? WorkItemStatus.Cancelled : WorkItemStatus.Finished);
				}
			}
			// The freed slot lets the scheduler start the next due item without waiting out its
			// interval.
			Wakeup();
		}

		private void Remove(WorkItem workItem, WorkItemStatus status)
		{
			workItem.myStatus = status;
			// With myQueue cleared, setting RetryInterval on the removed item no longer wakes this
			// queue.
			workItem.myQueue  = null;
			myWorkItems.Remove(workItem);
		}

		private static string Describe(WorkItem workItem)
		{
			return workItem.GetType().Name + (workItem.Key != null ? " [" + workItem.Key + "]" : string.Empty);
		}
		#endregion
	}
}

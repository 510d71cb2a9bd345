/*
 * Drives the work-item queue through each outcome, using a test item whose work is a lambda:
 * completion with a result, retries ending in failure, a thrown exception, a timeout, timed
 * reruns, cancellation, the concurrency cap and a full queue. Each test builds its own queue and
 * waits with a bound on events raised from the queue's threads, so a hang fails the test instead
 * of blocking it. The last test checks that an item queued while a form loads completes on that
 * form's UI thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using FenteTix.Tests.Part012;
using org.fentetix.cmcf.dwm;
using Xunit;

namespace FenteTix.Tests.Part006
{
    /// <summary>A work item that runs the given job.</summary>
    class JobWorkItem : WorkItem
    {
        /// <summary>
        /// The work to run; it receives the item itself so it can call Retry or read Runs.
        /// </summary>
        readonly Func<JobWorkItem, object> myJob;
        /// <summary>
        /// Updated with Interlocked because runs happen on the queue's threads while the test reads
        /// the count.
        /// </summary>
        public int Runs;

        public JobWorkItem(uint maxRetries, Func<JobWorkItem, object> job) : base(5, maxRetries, 0) { myJob = job; }
        public JobWorkItem(bool retryInfinitely, uint retryInterval, Func<JobWorkItem, object> job) : base(5, retryInfinitely, retryInterval) { myJob = job; }

        /// <summary>
        /// Exposes the protected RetryWorkItem so a job can ask for another attempt, passing its
        /// error and description.
        /// </summary>
        public void Retry(Exception ex, string descr) { RetryWorkItem(ex, descr); }

        protected override object ExecWorkItem()
        {
            Interlocked.Increment(ref Runs);
            return myJob(this);
        }
    }

    public class WorkItemQueueTests
    {
        /// <summary>
        /// A short wakeup interval lets the queue notice new, due or changed items quickly, which
        /// keeps the tests' waits small.
        /// </summary>
        static WorkItemQueue NewQueue() { return new WorkItemQueue { QueueWakeupInterval = 20 }; }

        [Fact]
        public void QueuedItemCompletesWithItsResult()
        {
            var wi = new JobWorkItem(0, w => 42);
            var done = new ManualResetEventSlim();
            WorkItemEventArgs got = null;
            object sender = null;
            wi.OnWorkItemComplete += (s, e) => { sender = s; got = e; done.Set(); };
            NewQueue().AddWorkItem(wi);
            Assert.True(done.Wait(5000));
            Assert.Same(wi, sender);
            Assert.Equal(42, got.Result);
            Assert.Null(got.Exception);
        }

        [Fact]
        public void FailingItemIsRetriedItsMaximumThenFailsWithItsException()
        {
            var error = new InvalidOperationException("server down");
            // Every run asks for a retry, so with two retries allowed the item runs 1 + 2 = 3
            // times and then fails with this error.
            var wi = new JobWorkItem(2, w => { w.Retry(error, "no answer"); return null; });
            var failed = new ManualResetEventSlim();
            WorkItemEventArgs got = null;
            int failures = 0, completions = 0;
            wi.OnWorkItemFailed += (s, e) => { got = e; Interlocked.Increment(ref failures); failed.Set(); };
            wi.OnWorkItemComplete += (s, e) => Interlocked.Increment(ref completions);
            NewQueue().AddWorkItem(wi);
            Assert.True(failed.Wait(5000));
            // Gives any extra run or stray event time to show up before the counts are checked.
            Thread.Sleep(100);
            Assert.Equal(3, wi.Runs);
            Assert.Equal(1, failures);
            Assert.Equal(0, completions);
            Assert.Same(error, got.Exception);
            Assert.Equal("no answer", got.ErrorDescr);
        }

        [Fact]
        public void ThrowingItemFailsWithTheThrownException()
        {
            var error = new ApplicationException("bad request");
            var wi = new JobWorkItem(0, w => { throw error; });
            WorkItemEventArgs got = null;
            var failed = new ManualResetEventSlim();
            wi.OnWorkItemFailed += (s, e) => { got = e; failed.Set(); };
            NewQueue().AddWorkItem(wi);
            Assert.True(failed.Wait(5000));
            Assert.Same(error, got.Exception);
            Assert.Equal(1, wi.Runs);
        }

        [Fact]
        public void RunLongerThanItsTimeoutIsStopped()
        {
            // A Timeout of 100 against a 10-second job: the item is expected to fail with the
            // Timeout code well inside the 3-second wait.
            var wi = new JobWorkItem(0, w => { Thread.Sleep(10000); return null; }) { Timeout = 100 };
            WorkItemEventArgs got = null;
            var failed = new ManualResetEventSlim();
            wi.OnWorkItemFailed += (s, e) => { got = e; failed.Set(); };
            NewQueue().AddWorkItem(wi);
            Assert.True(failed.Wait(3000));
            Assert.Equal(WorkItemErrorCode.Timeout, Assert.IsType<WorkItemException>(got.Exception).ErrorCode);
        }

        [Fact]
        public void InfinitelyRetriedItemRunsAgainAfterItsInterval()
        {
            // The job returns its run number, so e.Result tells which run completed; the 950 check
            // below expects an interval of 1 to mean about one second, with 50 ms of slack.
            var wi = new JobWorkItem(true, 1, w => w.Runs);
            var times = new DateTime[2];
            var twice = new ManualResetEventSlim();
            wi.OnWorkItemComplete += (s, e) => { int n = (int)e.Result; if (n <= 2) times[n - 1] = DateTime.Now; if (n == 2) twice.Set(); };
            var queue = NewQueue();
            queue.AddWorkItem(wi);
            Assert.True(twice.Wait(5000));
            queue.CancelWorkItem(wi.WorkItemId);
            Assert.True((times[1] - times[0]).TotalMilliseconds >= 950);
        }

        [Fact]
        public void IntervalSetToZeroRunsAWaitingItemNow()
        {
            var wi = new JobWorkItem(true, 3600, w => w.Runs);
            var second = new ManualResetEventSlim();
            wi.OnWorkItemComplete += (s, e) => { if ((int)e.Result == 2) second.Set(); };
            var queue = NewQueue();
            queue.AddWorkItem(wi);
            // Waits for the first run, then gives the queue a moment to put the item into its 3600
            // wait before the interval is cut to zero.
            SpinWait.SpinUntil(() => wi.Runs == 1, 5000);
            Thread.Sleep(50);
            // A second run within five seconds shows that the queue rereads the interval of an
            // item that is already waiting.
            wi.RetryInterval = 0;
            Assert.True(second.Wait(5000));
            queue.CancelWorkItem(wi.WorkItemId);
        }

        [Fact]
        public void CancelledItemDoesNotRunAgain()
        {
            var wi = new JobWorkItem(true, 1, w => null);
            var queue = NewQueue();
            var ran = new ManualResetEventSlim();
            wi.OnWorkItemComplete += (s, e) => ran.Set();
            queue.AddWorkItem(wi);
            Assert.True(ran.Wait(5000));
            queue.CancelWorkItem(wi.WorkItemId);
            // 1300 ms is longer than the 1-second interval plus slack, so an item that had not
            // been cancelled would have run a second time.
            Thread.Sleep(1300);
            Assert.Equal(1, wi.Runs);
        }

        [Fact]
        public void QueueNeverRunsMoreThanItsConcurrentMaximum()
        {
            var queue = NewQueue();
            queue.MaxConcurrentWorkItemCount = 2;
            int running = 0, most = 0, finished = 0;
            var all = new ManualResetEventSlim();
            for (int i = 0; i < 6; i++)
            {
                var wi = new JobWorkItem(0, w =>
                {
                    int now = Interlocked.Increment(ref running);
                    // most is a plain int shared by up to two jobs at once, so its compare-and-set
                    // is done under a lock; queue serves only as the lock object.
                    lock (queue) most = Math.Max(most, now);
                    Thread.Sleep(100);
                    Interlocked.Decrement(ref running);
                    return null;
                });
                wi.OnWorkItemComplete += (s, e) => { if (Interlocked.Increment(ref finished) == 6) all.Set(); };
                queue.AddWorkItem(wi);
            }
            Assert.True(all.Wait(5000));
            // Six 100 ms jobs under a cap of 2 must reach exactly two at once, never more and no
            // fewer.
            Assert.Equal(2, most);
        }

        [Fact]
        public void FullQueueRefusesAnItem()
        {
            var queue = NewQueue();
            queue.MaxQueueCount = 1;
            // With no item allowed to run, the first item stays queued and fills the one slot, so
            // the second is refused with QueueFull.
            queue.MaxConcurrentWorkItemCount = 0;
            queue.AddWorkItem(new JobWorkItem(0, w => null));
            var ex = Assert.Throws<WorkItemException>(() => queue.AddWorkItem(new JobWorkItem(0, w => null)));
            Assert.Equal(WorkItemErrorCode.QueueFull, ex.ErrorCode);
        }

        [Fact]
        public void AnItemCompletingWhileAFormLoadsIsHandledOnTheFormsThread()
        {
            int uiThread = UiThread.Run(() => Thread.CurrentThread.ManagedThreadId);
            // The form is created and shown on the UI thread, and showing it raises Load, which
            // queues the item.
            LoadingForm form = UiThread.Run(() => { var f = new LoadingForm(); f.Show(); return f; });
            Assert.True(UiThread.WaitFor(() => form.HandledOn != 0));
            UiThread.Run(form.Close);
            Assert.Equal(uiThread, form.HandledOn);
        }

        /// <summary>A form whose Load asks for data, as the panes do, and takes a while yet.</summary>
        class LoadingForm : Form
        {
            public int HandledOn;

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                var wi = new JobWorkItem(0, w => null);
                wi.OnWorkItemComplete += Loaded;
                NewQueue().AddWorkItem(wi);
                // Holds the UI thread inside Load so the item finishes while the form is still
                // loading; the test expects the completion to be handled on this thread
                // afterwards.
                Thread.Sleep(500);
            }

            void Loaded(object sender, WorkItemEventArgs e)
            {
                HandledOn = Thread.CurrentThread.ManagedThreadId;
            }
        }
    }
}

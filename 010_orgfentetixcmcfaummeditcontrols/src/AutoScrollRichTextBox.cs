using System;
using System.Text;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;


using org.fentetix.lorretix.bdtm.utilities;


namespace org.fentetix.cmcf.aum.medit.controls
{
/// <summary>
/// An extensions of the RichTextBox control that scrolls a text as it is added to the control.
/// Text is put on a queue by the calling thread, and a separate thread blocks on that queue,
/// pulls things off and outputs them.
/// </summary>

public class AutoScrollRichTextBox : RichTextBox
{
	const int WM_VSCROLL = 277;
	const int SB_BOTTOM = 7;

	const int BOX_NUM_INTERVALS = 10;
	const int BOX_INTERVAL_LENGTH = 1000000;

	const int DEFAULT_TRUNCATE_THRESHOLD = 4000;

	private ArrayList myTasks = new ArrayList();

	private ArrayList mySpeedMonitor = new ArrayList();
	private ArrayList myLastDownloadPosition = new ArrayList();
	private ArrayList myDownloadStartPosition = new ArrayList();
	private ArrayList myDownloadStartTime = new ArrayList();
	private int myTruncateThreshold = DEFAULT_TRUNCATE_THRESHOLD;

	private ArrayList myDownloadState = new ArrayList();
	private Thread myAppenderThread = null;
	private int myInputLockOnOne = 0;
	private Object myInputLock = new Object();
	private CountingSemaphore myQueueSemaphore = new CountingSemaphore(0);
	private Queue myTextQueue = new Queue();

	delegate void UpdateDelegate(string displayString);



	[DllImport("user32.dll")]
	public static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

	public AutoScrollRichTextBox()
	{
		// Set up the text box as a log output window.
		this.Multiline = true;

		// Set up the thread that will any input that's added to the queue.
		ThreadStart dutyCycle = new ThreadStart(this.appender);
		myAppenderThread= new Thread(dutyCycle);
		myAppenderThread.Start();

		this.LinkClicked += new LinkClickedEventHandler(AutoScrollRichTextBox_LinkClicked);
		this.Disposed += new EventHandler(AutoScrollRichTextBox_Disposed);
	}

	// The pulbic interface that should get used for outputing strings to the console.
	public void AppendText(string displayString)
	{
		// Put the string into the text queue to get pulled off later.
		lock(myTextQueue.SyncRoot)
		{
			myTextQueue.Enqueue(displayString);
		}


		// Signal that there's something in the queue to pull off.
		myQueueSemaphore.Signal();
	}


	// The function for the thread the runs this whole control.  It looks at the queue, pulls
	// things off for output, and makes sure that there's not too much stuff to output.
	private void appender()
	{
		string displayString = string.Empty;

		while(true)
		{
			// Wait until there's something to take off the queue.
			myQueueSemaphore.Wait();

			// Check to see if the lock is set on one.  If it is,
			// then wait on it to pulse.
			if(Interlocked.CompareExchange(ref myInputLockOnOne, 1, 1) == 1)
			{
				lock(myInputLock)
				{
					Monitor.Wait(myInputLock);
				}
			}


			// Grab a lock on the shared queue, and pull off the next line.
			lock(myTextQueue.SyncRoot)
			{
				// Each Enqueue is paired with one Signal, so after Wait there is always an item to
				// dequeue.
				displayString = (string) myTextQueue.Dequeue();
			}


			// Add the text on the thread that owns the control.
			while(!this.IsHandleCreated && !this.IsDisposed)
				Thread.Sleep(100);
			try
			{
				// If Invoke fails with InvalidOperationException, the dequeued string is dropped.
				this.Invoke(new UpdateDelegate(updateText), new object[] { displayString });
			}
			catch(InvalidOperationException)
			{}
		}
	}


	private void updateText(string displayString)
	{
			// See if the new text is longer than our maximum length.  If it is, truncate
			// this text box's Text property until it's shorter than our maximum.
			int newLength = base.TextLength + displayString.Length + Environment.NewLine.Length;
			// A MaxLength of zero skips truncation here, so the text is never trimmed in that
			// case.
			if((newLength > base.MaxLength) && (base.MaxLength != 0))
			{
				StringBuilder newText = new StringBuilder(base.Text);
				// Trims to below MaxLength minus the threshold, not just below MaxLength, so the
				// next few appends don't each trigger another trim. With MaxLength 8000 the
				// threshold is 2000, so whole lines are dropped from the front until the total is
				// under 6000.
				while((newLength > (base.MaxLength - myTruncateThreshold)) && (newText.Length > 0))
				{
					try
					{
						int index = newText.ToString().IndexOf(Environment.NewLine);
						if(index != -1)
							newText.Remove(0, index + Environment.NewLine.Length);
						else
						{
							// Account for differences in new lines due to different text files.
							index = newText.ToString().IndexOf("\n");

							if(index != -1)
								newText.Remove(0, index + "\n".Length);
							else
								throw new Exception("Can't find a new line character in the text box.");
						}
					}
					catch(ThreadAbortException tae)
					{
						// Lets a thread abort pass through instead of falling into the
						// chunk-removal handler below.
						throw tae;
					}
					catch(Exception)
					{
						// If we fail to find a new line character, just remove a bunch of charaters and
						// try again to toss teh exception.
						newText.Remove(0, Math.Min(newLength - base.MaxLength + myTruncateThreshold, newText.Length));
					}

					newLength = newText.Length + displayString.Length + Environment.NewLine.Length;
				}

				// Update the text in the text box we managed to truncate.
				base.Text = newText.ToString();
			}

			// Add the new line of text into the text box.
			base.AppendText(displayString);

			// Force it to scroll down.
			SendMessage(base.Handle,WM_VSCROLL,SB_BOTTOM,0);
			// Scrolls to the bottom first, then moves the view to the caret.
			base.ScrollToCaret();
	}


	public void AppendLine(string displayString)
	{
		AppendText(displayString + Environment.NewLine);
	}


	new public int MaxLength
	{
		get{return base.MaxLength;}
		set
		{
			base.MaxLength = value;
			// Small limits get a quarter of their size as headroom. 8000 gives 2000, while 20000
			// or 0 gives the default 4000.
			if((value < (DEFAULT_TRUNCATE_THRESHOLD * 3)) && (value != 0))
				myTruncateThreshold = (value / 4);
			else
				myTruncateThreshold = DEFAULT_TRUNCATE_THRESHOLD;
		}
	}


	/// <summary>
	/// Lock input to prevent the output thread from pulling things off the queue.
	/// </summary>
	public void lockInput()
	{
		Interlocked.Exchange(ref myInputLockOnOne, 1);
	}


	/// <summary>
	/// Unlock input so that output thread can pull things off the queue.
	/// </summary>
	public void unlockInput()
	{
		Interlocked.Exchange(ref myInputLockOnOne, 0);

		// Pulse it to get it going.
		lock(myInputLock)
		{
			Monitor.Pulse(myInputLock);
		}
	}


	private void AutoScrollRichTextBox_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
	{
		try
		{
			// The link is passed to explorer.exe as one quoted argument, so text that contains a
			// quote is refused.
			if(e.LinkText == null || e.LinkText.IndexOf('"') != -1)
				return;

			ProcessStartInfo psI = new ProcessStartInfo("explorer.exe");
			psI.Arguments = "\"" + e.LinkText + "\"";

			Process x = Process.Start(psI);
		}
		catch(Exception)
		{}
	}


	private void AutoScrollRichTextBox_Disposed(object sender, System.EventArgs e)
	{
		if(myAppenderThread != null)
		{
			// The appender loops forever, so it is stopped here when the control is disposed.
			myAppenderThread.Abort();
			myAppenderThread = null;
		}
	}
}

}

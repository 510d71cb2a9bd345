using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using log4net;

namespace org.fentetix.client.messaging
{
	/// <summary>
	/// Create a rich text box which will automatically scroll to the bottom whenever text is appended
	/// to the text box.  Inherits from the System.Windows.Forms.RichTextBox
	/// 
	/// This rich text box also ensures 'thread-safety'.
	/// 
	/// Automatically Detects Links in text.  Clicking these links will open the default browser.  If a link ends with .doc or .pdf
	/// the default browser will attempt to open the file in the correct viewer (MS Word/Acrobat etc.) If the application is not
	/// installed already the user will presented with a file download dialog.
	/// </summary>
	public class ScrollingRichTextBox : System.Windows.Forms.RichTextBox
	{
		#region members
		// Keep track of a logger instance for logging events.
		private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#region (windows) data types/constants
		private const int WM_INITDIALOG = 0x0110;
		private const int WM_COMMAND = 0x0111;
		private const int WM_SYSCOMMAND = 0x0112;
		private const int WM_TIMER = 0x0113;
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int WM_INITMENU = 0x0116;
		private const int WM_INITMENUPOPUP = 0x0117;
		private const int WM_MENUSELECT = 0x011F;
		private const int WM_MENUCHAR = 0x0120;
		private const int WM_ENTERIDLE = 0x0121;
		private const int WM_MENURBUTTONUP = 0x0122;
		private const int WM_MENUDRAG = 0x0123;
		private const int WM_MENUGETOBJECT = 0x0124;
		private const int WM_UNINITMENUPOPUP = 0x0125;
		private const int WM_MENUCOMMAND = 0x0126;
		private const int SB_LINEUP = 0;
		private const int SB_LINELEFT = 0;
		private const int SB_LINEDOWN = 1;
		private const int SB_LINERIGHT = 1;
		private const int SB_PAGEUP = 2;
		private const int SB_PAGELEFT = 2;
		private const int SB_PAGEDOWN = 3;
		private const int SB_PAGERIGHT = 3;
		private const int SB_THUMBPOSITION = 4;
		private const int SB_THUMBTRACK = 5;
		private const int SB_TOP = 6;
		private const int SB_LEFT = 6;
		private const int SB_BOTTOM = 7;
		private const int SB_RIGHT = 7;
		private const int SB_ENDSCROLL = 8;
		#endregion

		private Size myOldSize;
		#endregion

		#region (public) Windows operations

		#region SendMessage()
		[DllImport("user32.dll")]
		public static extern int SendMessage(
			IntPtr hWnd, // handle to destination window
			int wMsg, // message
			int wParam, // first message parameter
			int lParam // second message parameter
			);
		#endregion

		#region GetScrollInfo()
		[DllImport("User32.dll")]
		private static extern bool GetScrollInfo(
			IntPtr hwnd, 
			int fnBar,  
			ref SCROLLINFO lpsi  
			);
		#endregion

		#region GetScrollRange()
		[DllImport("User32.dll")]
		private static extern bool GetScrollRange(
			IntPtr hWnd, // handle or object with scroll bar
			int nBar, // scroll bar flag
			out int lpMinPos, // scroll minimum position
			out int lpMaxPos // scroll maximum position
			);
		#endregion

		#endregion

		#region private data types

		#region AppendCommand
		public class AppendCommand
		{
			public AppendCommandType Command;
			public string Text;

			public AppendCommand(AppendCommandType command, string text)
			{
				Command = command;
				Text = text;
			}
		}
		#endregion

		#region constants
		private const int DEFAULT_TRUNCATE_THRESHOLD = 4000;
		#endregion

		#region enums

		#region AppendCommandType
		public enum AppendCommandType
		{
			Append,
			Clear
		}
		#endregion

		#region Windows enumerations
		private enum ScrollBarDirection
		{
			SB_HORZ = 0,
			SB_VERT = 1
		}

		/// <summary>
		/// This flag controls which retrieved parameters are valid in nPage, nMin, nMax, and nPos.
		/// </summary>
		private enum ScrollInfoMask
		{
			SIF_RANGE = 0x1,
			SIF_PAGE = 0x2,
			SIF_POS = 0x4,
			SIF_DISABLENOSCROLL = 0x8,
			SIF_TRACKPOS = 0x10,
			/// <summary>
			/// SIF_ALL is 0x1 | 0x2 | 0x4 | 0x10, so range, page, position and track position.
			/// </summary>
			SIF_ALL = 0x17
		}
		#endregion

		#endregion

		#region structs

		#region SCROLLINFO
		/// <summary>
		/// Field order and sequential layout must match the native SCROLLINFO, since the struct is
		/// passed by reference to GetScrollInfo.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct SCROLLINFO 
		{
			public int cbSize;
			public int fMask;
			public int nMin;
			public int nMax;
			public int nPage;
			public int nPos;
			public int nTrackPos;
		}
		#endregion

		#endregion

		#region delegates

		#region AppendCommandDelegate
		private delegate void AppendCommandDelegate(AppendCommand newObject);
		#endregion

		#region UpdateDelegate
		private delegate void UpdateDelegate(string displayString);
		#endregion

		#region TestScrollDelegate
		private delegate bool TestScrollDelegate();
		#endregion

		#endregion

		#endregion

		#region fields
		private int myTruncateThreshold = DEFAULT_TRUNCATE_THRESHOLD;
		#endregion


		#region private Attributes
		private ArrayList myDownloadState = new ArrayList();
		private object AppenderSyncRoot = new Object();
		private int myInputLockOnOne = 0;
		private Object myInputLock = new Object();
		private Queue myTextQueue = new Queue();
		private bool myScrollToBottomOnResize = false;
		#endregion

		#region constructor/destructor

		#region ScrollingRichTextBox()
		/// <summary>
		/// Constructor for text box.  Also wires up the link clicked event and registers the current control size.
		/// </summary>
		public ScrollingRichTextBox()
		{
			// ensure that the multiline is set!
			this.Multiline = true;
			
			// register to save off control size
			myOldSize = this.Size;

			// register for the link labels to be clicked.
			LinkClicked += new LinkClickedEventHandler(DownloadLogTextBox_LinkClicked);
		}
		#endregion

		#endregion

		#region public Methods

		#region ScrollToBottom()
		/// <summary>
		/// Scrolls to the bottom of the control by invoking the operation on the control's thread.
		/// </summary>
		/// <remarks>
		/// Only executes if the window handle is valid.
		/// </remarks>
		public void ScrollToBottom()
		{
			try
			{
				// Invoke blocks the caller until the scroll has run on the control's thread.
				if (this.Handle != IntPtr.Zero && !this.IsDisposed)
				{
					// ensure we scroll to the very bottom of the window
					this.Invoke(new MethodInvoker(InvokedScrollToBottom));
				} 
			}
			catch (Exception)
			{
				// This case is simply unavoidable.
				// For the case where the control is not yet created the window
				// should still be logging for download status.
				
				// we must hide the exception as the window is not yet created.
			}
		}
		#endregion

		#region InvokedScrollToBottom()
		private void InvokedScrollToBottom()
		{
			try
			{
				SendMessage(this.Handle, WM_VSCROLL, SB_BOTTOM, 0); 
				SendMessage(this.Handle, WM_VSCROLL, SB_BOTTOM, 0);
			}
			catch (Exception)
			{
				// This case is simply unavoidable.
				// For the case where the control is not yet created the window
				// should still be logging for download status.
				
				// we must hide the exception as the window is not yet created.
			}
		}
		#endregion

		#region AppendText(string displayString)
		public void AppendText(string displayString)
		{
			// Append to the output queue.
			lock(myTextQueue.SyncRoot)
			{
				myTextQueue.Enqueue(new AppendCommand(AppendCommandType.Append, displayString));
			}
	
			// Fire off a thread to write the output.
			ThreadStart start = new ThreadStart(appender);
			Thread t = new Thread(start);
			t.Start();
		}
		#endregion

		#region Clear()
		public void Clear()
		{
			// Append to the output queue.
			lock(myTextQueue.SyncRoot)
			{
				// Clear goes through the same queue, so it cannot overtake appends queued before
				// it.
				myTextQueue.Enqueue(new AppendCommand(AppendCommandType.Clear, string.Empty));
			}
	
			// Fire off a thread to write the output.
			ThreadStart start = new ThreadStart(appender);
			Thread t = new Thread(start);
			t.Start();
		}
		#endregion
		
		#region appender()
		/// <summary>
		/// Runs on its own thread, one per AppendText or Clear call. AppenderSyncRoot lets one
		/// appender at a time wait, dequeue and post. Each thread takes whatever is at the head of
		/// the queue rather than its own command, so commands reach the UI thread in the order they
		/// were queued, whichever thread runs first.
		/// </summary>
		private void appender()
		{
			AppendCommand newCommand = null;
			lock(AppenderSyncRoot)
			{
				try
				{
					lock(myInputLock)
					{
						// CompareExchange with 1 for both values never changes the flag and only
						// reads it atomically. The check and Monitor.Wait run under myInputLock,
						// and unlockInput pulses under the same lock, so a pulse cannot land
						// between the check and the wait.
						while ( Interlocked.CompareExchange(ref myInputLockOnOne, 1, 1) == 1 )
						{
							Monitor.Wait(myInputLock);
						}
					}

					lock(myTextQueue.SyncRoot)
					{
						newCommand = (AppendCommand)myTextQueue.Dequeue();
					}
				
					// BeginInvoke posts without blocking, so this worker thread never waits on the
					// UI thread while holding AppenderSyncRoot.
					this.BeginInvoke(new AppendCommandDelegate(AppendString), new object[]{newCommand});
				}
				catch (Exception)
				{
				
				}
			}
		}
		#endregion

		#region AppendString(AppendCommand newObject)
		private void AppendString(AppendCommand newCommand)
		{
			switch(newCommand.Command)
			{
				// Normal 'Append a string' operation.
				case AppendCommandType.Append:
					// calc new size if we should call append
					string appendString = newCommand.Text;
					// Environment.NewLine is counted although base.AppendText adds none, which
					// leaves that much slack under MaxLength.
					int newSize = base.TextLength + appendString.Length + Environment.NewLine.Length;
					
					// Since appendString can be greater than MaxLength, we should always
					// scroll the text before appending?
					if (newSize > base.MaxLength && base.MaxLength != 0)
					{
						System.Text.StringBuilder newString = new System.Text.StringBuilder(base.Text);
						// Trims below MaxLength by myTruncateThreshold so that not every append
						// has to truncate. With MaxLength 8000, threshold 2000, 7900 existing
						// characters and a 200-character append: newSize is 8102, and whole lines
						// are removed until newSize is at most 6000. The loop also stops once
						// newString is empty.
						while(newSize > base.MaxLength - myTruncateThreshold && newString.Length > 0)
						{
							try
							{
								// Try to remove from the start of the string to a new line
								int index = newString.ToString().IndexOf(System.Environment.NewLine);
								if (index != -1)
								{
						
									newString.Remove(0, index + Environment.NewLine.Length);
								}
								else
								{
									// Falls back to a bare "\n" when the text holds no
									// Environment.NewLine.
									index = newString.ToString().IndexOf("\n");
									if (index != -1)
									{
										newString.Remove(0, index + "\n".Length);
									}
									else
									{
										throw new Exception("Can't find a new line character in the text box.");
									}
								}						
							}
							catch(System.Exception)
							{
								// Fallback to trimming off the start of the string.
								// Note: If this fallback gets hit more than once, something is
								// seriously wrong.
								newString.Remove(0, Math.Min(newString.Length, newSize - base.MaxLength + myTruncateThreshold));
							}
							newSize = newString.Length + appendString.Length + Environment.NewLine.Length;
						}

						// set the text
						base.Text = newString.ToString();
					}

					base.AppendText(appendString);
					SendMessage(this.Handle, WM_VSCROLL, SB_BOTTOM, 0);
					break;
				
				// reset the contents of the window
				case AppendCommandType.Clear:
					base.Text = string.Empty;
					break;
			}
		}
		#endregion

		#region AppendLine(string displayString)
		public void AppendLine(string displayString)
		{
			// The line break is part of the appended text, so it counts towards MaxLength.
			AppendText(displayString + Environment.NewLine);
		}
		#endregion

		#region MaxLength
		public new int MaxLength
		{
			set
			{
				base.MaxLength = value;

				// Since the base truncation threshold is hardcoded for downloads
				// and the downloads have a fairly large buffer, we should set
				// the truncation threshold to something which will work for any max message size.
				if (value < 12000 && value != 0)
				{
					this.myTruncateThreshold = value / 4;
				}
				else
				{
					this.myTruncateThreshold = DEFAULT_TRUNCATE_THRESHOLD;
				}
			}
			get
			{
				return base.MaxLength;
			}
		}
		#endregion

		#region lockInput()
		public void lockInput()
		{
			// While the flag is 1, queued commands stay queued and appender threads block.
			// unlockInput releases all of them.
			Interlocked.Exchange(ref myInputLockOnOne, 1);
		}
		#endregion

		#region unlockInput()
		public void unlockInput()
		{
			Interlocked.Exchange(ref myInputLockOnOne, 0);

			lock(myInputLock)
			{
				Monitor.PulseAll(myInputLock);
			}
		}
		#endregion


		#endregion

		#region events

		#region DownloadLogTextBox_LinkClicked(...)
		/// <summary>
		/// A hyper link was clicked in the chat window.  Execute the process to start the link
		/// to open in the user's default browser.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DownloadLogTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("explorer.exe");
				// Quotes are stripped so the link cannot close the quoted argument built below.
				string linkText = e.LinkText.Replace("\"", string.Empty);

				// The "Open With" dialog causes the invoke exception. Using Process.Start instead
				if (linkText.IndexOf("://") == -1)
				{
					linkText = "http://" + linkText;
				}

				// Only web links are handed to the default browser.
				Uri linkUri;
				if (!Uri.TryCreate(linkText, UriKind.Absolute, out linkUri)
					|| (linkUri.Scheme != Uri.UriSchemeHttp && linkUri.Scheme != Uri.UriSchemeHttps))
				{
					myLog.Warn("Chat window link was not opened because it is not a web link: " + linkText);
					return;
				}

				// The argument uses AbsoluteUri, the parsed form, not the raw link text.
				psi.Arguments = "\"" + linkUri.AbsoluteUri + "\"";

				// Process.Start runs on a separate thread so the UI thread is not held while the
				// process starts.
				ThreadStart t = delegate()
				{
					System.Diagnostics.Process.Start(psi);
				};
				System.Threading.Thread myThread = new System.Threading.Thread(t);
				myThread.Start();
			}
			catch (Exception exp)
			{
				myLog.Error("Could not start internet explorer to follow chat window link.", exp);
			}
		}
		#endregion

		#endregion

		#region properties

		#region ScrollToBottomOnResize

        public bool IsScrolledToBottom
        {
            get
            {
                try
                {
                    TestScrollDelegate dlgt = new TestScrollDelegate(TestIfAtBottom);
                    // Invoke runs the test on the control's thread and blocks until it returns.
                    // Any failure reports false.
                    return (bool)Invoke(dlgt);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
		public bool ScrollToBottomOnResize
		{
			get
			{
				return myScrollToBottomOnResize;
			}
			set
			{
				myScrollToBottomOnResize = value;
			}
		}
        #endregion

        #region TestIfAtBottom()
        private bool TestIfAtBottom()
        {
            try
            {
                SCROLLINFO s = new SCROLLINFO();
                // cbSize has to hold the struct size before GetScrollInfo is called. Here that is
                // 28 bytes for seven ints.
                s.cbSize = Marshal.SizeOf(s);
                s.fMask = (int)(ScrollInfoMask.SIF_RANGE | ScrollInfoMask.SIF_PAGE | ScrollInfoMask.SIF_POS);
                GetScrollInfo(this.Handle, (int)ScrollBarDirection.SB_VERT, ref s);
                
                // Example: nMax 999, nPage 200 and nPos 800 give 1000 >= 999, so the view counts
                // as at the bottom.
                return (s.nPos + s.nPage >= s.nMax);
            }
            catch (Exception)
            {
                return false;
            }
        }
		#endregion

		#endregion
	}
}

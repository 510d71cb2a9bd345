using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;

namespace org.fentetix.cmcf.dwm
{
	/// <summary>
	/// Raises an event the way CMCFManager.FireCmcfErrorEvent does: a handler whose target is a
	/// Control runs on that control's UI thread, any other handler (and that of a disposed control,
	/// as FileManager.OnDownloadFileCompleted has it) on the calling thread.
	/// </summary>
	public static class ControlEventInvoker
	{
		private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>Calls every handler of the event; a handler that throws is logged and the rest still run.</summary>
		/// <param name="handlers">The event's delegate; may be null.</param>
		/// <param name="args">The handlers' arguments: the event's sender and data (and any more its delegate takes).</param>
		public static void Fire(Delegate handlers, params object[] args)
		{
			if (handlers == null)
			{
				return;
			}
			foreach (Delegate handler in handlers.GetInvocationList())
			{
				try
				{
					Control target = handler.Target as Control;
					// Under Mono a form in its Load has no owning thread yet, and InvokeRequired is false on
					// every thread: off a UI thread, the handler of a control that has its window is still sent there.
					if (target != null && !target.IsDisposed && (target.InvokeRequired
						|| target.IsHandleCreated && !(SynchronizationContext.Current is WindowsFormsSynchronizationContext)))
					{
						target.EndInvoke(target.BeginInvoke(handler, args));
					}
					else
					{
						handler.DynamicInvoke(args);
					}
				}
				catch (Exception ex)
				{
					myLog.Warn("An event handler failed: " + handler.Method.Name, ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex);
				}
			}
		}
	}
}

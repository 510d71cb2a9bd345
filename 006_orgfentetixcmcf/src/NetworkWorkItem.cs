using org.fentetix.cmcf.cmm;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.cmcf
{
	/// <summary>
	/// A work item that talks to the FenteTix server (its web services or its Jabber service).
	/// Subclasses do their call in ExecNetworkWorkItem.
	/// </summary>
	public abstract class NetworkWorkItem : WorkItem
	{
		#region Constructors
		/// <summary>A one-shot network work item.</summary>
		/// <param name="priority">Higher runs first.</param>
		/// <param name="maxRetries">How often a failed run is retried.</param>
		/// <param name="retryInterval">Seconds between a failed run and its retry.</param>
		protected NetworkWorkItem(uint priority, uint maxRetries, uint retryInterval)
			: base(priority, maxRetries, retryInterval)
		{
		}

		/// <summary>A one-shot network work item for the session of a CMM (subclasses keep the CMM).</summary>
		protected NetworkWorkItem(ref CMMController cmm, uint priority, uint maxRetries, uint retryInterval)
			: base(priority, maxRetries, retryInterval)
		{
		}

		/// <summary>A network work item for the session of a CMM that, if retryInfinitely, runs again every retryInterval seconds.</summary>
		protected NetworkWorkItem(ref CMMController cmm, uint priority, bool retryInfinitely, uint retryInterval)
			: base(priority, retryInfinitely, retryInterval)
		{
		}

		/// <summary>A network work item that, if retryInfinitely, runs again every retryInterval seconds.</summary>
		protected NetworkWorkItem(uint priority, bool retryInfinitely, uint retryInterval)
			: base(priority, retryInfinitely, retryInterval)
		{
		}
		#endregion

		/// <summary>Runs the item's server call.</summary>
		protected override object ExecWorkItem()
		{
			return ExecNetworkWorkItem();
		}

		/// <summary>Does the item's server call on a worker thread.</summary>
		/// <returns>The result handed to OnWorkItemComplete.</returns>
		protected abstract object ExecNetworkWorkItem();
	}
}

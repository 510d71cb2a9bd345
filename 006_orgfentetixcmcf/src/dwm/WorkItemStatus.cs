namespace org.fentetix.cmcf.dwm
{
	/// <summary>Where a work item stands in its queue.</summary>
	public enum WorkItemStatus
	{
		/// <summary>Not queued yet.</summary>
		Created,
		/// <summary>Queued, waiting for its turn or for its retry interval.</summary>
		Waiting,
		/// <summary>Running on a worker thread.</summary>
		Running,
		/// <summary>Done; not to run again.</summary>
		Finished,
		/// <summary>Cancelled.</summary>
		Cancelled
	}
}

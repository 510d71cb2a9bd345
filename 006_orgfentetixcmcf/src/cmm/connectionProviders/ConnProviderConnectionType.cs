namespace org.fentetix.cmcf.cmm.connectionProviders
{
	/// <summary>How the network connection to the FenteTix server is opened.</summary>
	public enum ConnProviderConnectionType
	{
		/// <summary>The connection is set up in advance.</summary>
		Preset,
		/// <summary>The user opens the connection by hand.</summary>
		Manual
	}
}

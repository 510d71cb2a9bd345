namespace org.fentetix.cmcf.cmm
{
	/// <summary>What a publish-subscribe event does to its record.</summary>
	public enum PubSubMessageTypes
	{
		/// <summary>No change.</summary>
		NoMod,
		/// <summary>A new record.</summary>
		NewMod,
		/// <summary>A changed record.</summary>
		UpdateMod,
		/// <summary>A removed record.</summary>
		DeleteMod
	}
}

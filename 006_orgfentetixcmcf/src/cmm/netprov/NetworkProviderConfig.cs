namespace org.fentetix.cmcf.cmm.netprov
{
	/// <summary>
	/// The network connection provider named by a connection profile ("Manual" for a
	/// connection the user opens by hand; any other name for a preset one).
	/// </summary>
	public class NetworkProviderConfig
	{
		private string myConfigName;

		/// <summary>Creates the provider settings.</summary>
		/// <param name="providerName">The provider's name; may be empty.</param>
		public NetworkProviderConfig(string providerName)
		{
			myConfigName = providerName ?? string.Empty;
		}

		/// <summary>Gets the provider's name.</summary>
		public string ConfigName
		{
			get { return myConfigName; }
		}
	}
}

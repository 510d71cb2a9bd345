namespace org.fentetix.client
{
	/// <summary>
	/// 
	/// IP-Fentetix chat client messaging functionality namespace.
	/// This namespace contains the main controls/dialogs and layouts for the IP-Fentetix chat client.
	/// 
	/// </summary>
	public class NamespaceDoc
	{
		public NamespaceDoc()
		{
		}
	}
}

namespace org.fentetix.client
{
	/// <summary>
	/// Holds the documentation of this namespace.
	/// </summary>
	public class NamespaceDoc
	{
	}
}

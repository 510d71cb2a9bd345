namespace org.fentetix.client
{
    /// <summary>
    /// This class is not used in the actuall source code. It is included
    /// for project documentation purposes.
    /// </summary>
    public class NamespaceDoc
    {
        public NamespaceDoc()
        {
        }
    }
}

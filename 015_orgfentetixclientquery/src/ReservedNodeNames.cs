/*
 * Holds fixed node names and slash-separated paths under the root ALL, in the same form that
 * ResponseNode.ActualTreePath builds. They are grouped into classes for general CJIS paths, MILES
 * and MVA paths, VCIN and DMV paths, and a reserved OTHER name.
 */
namespace org.fentetix.client.query
{
    public class RequiredNodeNames
    {
        public const string ROOT = "ALL";
        public const string PATH_TO_CJIS = "ALL/CJIS";
        public const string PATH_TO_NCIC = "ALL/CJIS/NCIC";
        public const string PATH_TO_NLETS = "ALL/CJIS/NLETS";
    }

    public class ReservedNodeNames
    {
        public const string OTHER = "OTHER";
    }

    public class RequiredMILESNodeNames
    {
        public const string PATH_TO_MILES = "ALL/CJIS/MILES";
        public const string PATH_TO_MVA = "ALL/CJIS/MVA";
    }

    public class RequiredVCINNodeNames
    {
        public const string PATH_TO_VCIN = "ALL/CJIS/VCIN";
        public const string PATH_TO_DMV = "ALL/CJIS/DMV";
    }
}

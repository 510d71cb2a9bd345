/*
 * Holds three shared static string-to-int lookup tables; none is initialized here, so each stays
 * null until something assigns it.
 */
namespace org.fentetix.client.query.filter
{
    using System.Collections.Generic;

    internal class QuerySourceTransformation
    {
        internal static Dictionary<string, int> queryStatusToImageIndexLists;
        internal static Dictionary<string, int> querySourcesToImageIndexLists;
        internal static Dictionary<string, int> queryTypesToImageIndexLists;
    }
}

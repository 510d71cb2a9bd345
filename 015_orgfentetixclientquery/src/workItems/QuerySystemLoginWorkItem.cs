/*
 * Abstract base for login work items: it fixes the base settings to 8, 1 and 0, sets Timeout, and
 * keeps the controller for subclasses.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.query.workItems
{
    public abstract class QuerySystemLoginWorkItem : NetworkWorkItem
    {
        protected CMMController myCmm;
        protected string myQueryUserId;

        public QuerySystemLoginWorkItem(ref CMMController cmm)
            : base(ref cmm, 8, 1, 0)
        {
            myCmm = cmm;
            Timeout = 2000000;
        }

    }
}

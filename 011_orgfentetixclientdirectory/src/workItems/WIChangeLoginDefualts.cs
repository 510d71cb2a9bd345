/*
 * Work item that sets a user's default agency, location and unit on the profile service. The three
 * IDs are stored at construction. When the item runs they are sent with the token of the CMM held
 * by the CMCFManager singleton, and success is reported as true.
 */
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.ProfileAPI;

namespace org.fentetix.client.directory.workItems
{
    public class WIChangeLoginDefualts : NetworkWorkItem
    {
        protected string myAgencyId;
        protected string myLocationId;
        protected string myUnitId;
        public WIChangeLoginDefualts(string agencyId, string locationId, string unitId, uint priority, uint maxRetries, uint retryInterval)
            : base(priority, maxRetries, retryInterval)
        {
            myAgencyId = agencyId;
            myLocationId = locationId;
            myUnitId = unitId;
        }

        protected override object ExecNetworkWorkItem()
        {
            this.ChangeLoginDefaults();
            return true;
        }

        private void ChangeLoginDefaults()
        {
            ProfileAPIService profAPI = new ProfileAPIService();
            org.fentetix.cmcf.Util.FixUpWebSvc(profAPI);
            // The service takes location, unit, then agency, which is not the constructor's
            // agency-first order.
            profAPI.changeLoginDefaults(this.myLocationId, this.myUnitId, this.myAgencyId, CMCFManager.GetInstance().CMM.SecurityToken);
        }
    }
}

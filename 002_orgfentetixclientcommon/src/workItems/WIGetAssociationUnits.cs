/*
 * Loads one agency's units through the LoginAPI web service and turns each into a ListItem built
 * from the unit's name and ID. The security token comes from the CMMController given to the
 * constructor, which is also passed by ref to the base class.
 */
using System.Collections;
using org.fentetix.client.ws.LoginAPI;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;

namespace org.fentetix.client.common.workItems
{
	public class WIGetAssociationUnits : NetworkWorkItem 
	{
		CMMController myCmm;
		string myAgencyId;

		public WIGetAssociationUnits(CMMController cmm, string agencyId,
			uint priority, uint maxRetries, uint retryInterval)
            : base(ref cmm, priority, maxRetries, retryInterval)
		{
			myCmm = cmm;
			myAgencyId = agencyId;
		}

		protected override object ExecNetworkWorkItem()
		{
			return GetUnit();
		}

		private ArrayList GetUnit()
		{
			LoginAPIService loginAPI = new LoginAPIService();
			Util.FixUpWebSvc(loginAPI);
			Unit[] units = loginAPI.getUnits(myAgencyId, myCmm.SecurityToken);
			ArrayList unList = new ArrayList();
			// A null reply gives an empty list, not null.
			if( units != null )
			{
				for (int i = 0; i < units.Length; i++)
				{
					unList.Add(new ListItem(units[i].unitName, units[i].unitId));
				}
			}
			return unList;

		}
	}
}

using System;
using System.Drawing;
using org.fentetix.client.ws.IncidentAPI;
using org.fentetix.cmcf.dwm;

namespace org.fentetix.client.incidents.workItems
{
	/// <summary>
	/// WIGetMiniMap renders the small map around an incident's location (IncidentGISManager) at the
	/// size of the picture it is for.
	/// </summary>
	internal class WIGetMiniMap : WorkItem
	{
		/// <summary>The work item's result.</summary>
		public struct stWIGetMiniMapReturnValue
		{
			public Image miniMap;
		}

		private IncidentProfile myIncidentProfile;
		private int myWidth;
		private int myHeight;

		public WIGetMiniMap(IncidentProfile incidentProfile, int width, int height, bool zoomIn, uint priority, uint maxRetries, uint retryInterval)
			: base(priority, maxRetries, retryInterval)
		{
			myIncidentProfile = incidentProfile;
			myWidth = width;
			myHeight = height;
		}

		protected override object ExecWorkItem()
		{
			stWIGetMiniMapReturnValue result = new stWIGetMiniMapReturnValue();
			result.miniMap = new IncidentGISManager().GetMiniMapImage(Convert.ToDouble(myIncidentProfile.latitude),
				Convert.ToDouble(myIncidentProfile.longitude), myWidth, myHeight);
			return result;
		}
	}
}

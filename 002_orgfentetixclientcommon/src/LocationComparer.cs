using System;
using System.Collections;

namespace org.fentetix.client.common
{
    /// <summary>
    /// Sorts locations (SearchAPI locations, or the list items made of them) by their
    /// displayed name, ignoring case.
    /// </summary>
    public class LocationComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(NameOf(x), NameOf(y), StringComparison.OrdinalIgnoreCase);
        }

        private static string NameOf(object location)
        {
            ws.SearchAPI.Location searchLocation = location as ws.SearchAPI.Location;
            if (searchLocation != null)
            {
                return searchLocation.locationName;
            }
            ListItem item = location as ListItem;
            return item != null ? item.Text : null;
        }
    }
}

using System;
using System.Collections;

using org.fentetix.client.ws;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// Incidents are filtered on a filter criteria.
    /// </summary>
    /// <remarks>
    /// When search is conducted user can specify whether incidents are included in the search results.
    /// This class holds filter information fed by user and accessed by searching incidents system. 
    /// </remarks>
    internal class IncidentsFilter
    {
        // Contains all filters as key/value pairs where key is a filtering criteria.
        // It is guaranteed that non duplicated criteria.
        private Hashtable m_filter;

        internal IncidentsFilter()
        {
            m_filter = Hashtable.Synchronized(new Hashtable());
        }

        /// <summary>
        /// Sets a filter criteria to an array of filter values.
        /// </summary>
        /// <param name="filterCriteria">Criteria to set.</param>
        /// <param name="ids">Array of ids to set.</param>
        public void SetFilter(
            FilterCriteria filterCriteria,
            string[] ids)
        {
            if (!m_filter.Contains(filterCriteria.ToString()))
            {
                // filter criteria never entered before -- add it
                m_filter.Add(filterCriteria.ToString(), ids);
            }
            else
            {
                // exists -- update existing information
                m_filter[filterCriteria.ToString()] = ids;
            }
        }

        /// <summary>
        /// Returns an array of filter values correspoding to requested filter criteria.
        /// </summary>
        /// <param name="filterCriteria">Filter criteria requested.</param>
        public string[] GetFilter(FilterCriteria filterCriteria)
        {
            if (m_filter.Contains(filterCriteria.ToString()))
            {
                return ((string[])m_filter[filterCriteria.ToString()]);
            }
            else
            {
                return new string[0];
            }
        }

    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using org.fentetix.client.ws.SearchAPI;

namespace org.fentetix.client.common
{
    //Implements a global agency list that can share its readonly
    //contents with all classes that would want to read such a list
    //(although it does not currently implement ReaderWriterLock, it
    //does try to perform all operations atomically)
    public class AgencyList
    {
        private Agency[] _myAllAgencies = null;

        private static readonly Agency[] NoAgencies = new Agency[0];

        private Hashtable _myAgencyTable = Hashtable.Synchronized(new Hashtable());

        private AgencyList()
        {
        }

        public static AgencyList getInstance()
        {
            if (myInstance == null)
                myInstance = new AgencyList();

            return myInstance;
        }

        private Agency[] myList
        {
            get
            {
                // Every read re-syncs from the session under the SyncRoot lock.
                lock (SyncRoot)
                {
                    UpdateList();
                    return _myAllAgencies;
                }
            }
        }

        private Hashtable myTable
        {
            get
            {
                lock (SyncRoot)
                {
                    UpdateList();
                    return _myAgencyTable;
                }
            }
        }

        private void UpdateList()
        {
            object sessionValue = Session.GetInstance().Get("org.fentetix.client.allAgenciesList");
            // A missing or non-array session value maps to the shared empty array, so repeated
            // reads without a list keep one reference and skip rebuilding.
            Agency[] agencies = sessionValue as Agency[] ?? NoAgencies;
            // Only a different array object triggers a rebuild; editing the stored array in place
            // leaves the table stale.
            if (agencies != _myAllAgencies)
            {
                _myAllAgencies = agencies;
                rebuildTable();
            }
        }

        private void rebuildTable()
        {
            _myAgencyTable.Clear();
            foreach (Agency agency in _myAllAgencies)
            {
                // Add throws on a duplicate or null agencyId, leaving the table partly filled
                // while _myAllAgencies already holds the new array.
                _myAgencyTable.Add(agency.agencyId, agency);
            }
        }

        public object SyncRoot
        {
            get { return myInstance; }
        }

        //primary list that can be read from within a lock block 
        public Agency[] List
        {
            get { return myList; }
        }

        //primary hashmap that can be read from within a lock block
        //map uses the strings of agency.agencyId as keys
        //and Agency objects as the values
        public Agency this[String agencyID]
        {
            get
            {
                // Hashtable throws on a null key, so null returns null here.
                if (agencyID != null)
                    return myTable[agencyID] as Agency;
                return null;
            }
        }

        private static AgencyList myInstance = null;
    }
}

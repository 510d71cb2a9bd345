// Part of the stand-in for the FenteTix server's proxies: the hand-written holders beside them that
// carry a web-service record as a combo box item's value.
namespace org.fentetix.client.ws
{
    /// <summary>Holds a SearchAPI agency.</summary>
    public class AgencyWrapper
    {
        private readonly SearchAPI.Agency myAgency;

        public AgencyWrapper(SearchAPI.Agency agency)
        {
            myAgency = agency;
        }

        public SearchAPI.Agency Agency
        {
            get { return myAgency; }
        }
    }

    /// <summary>Holds an AgencyAdminAPI unit.</summary>
    public class UnitWrapper
    {
        private readonly AgencyAdminAPI.Unit myUnit;

        public UnitWrapper(AgencyAdminAPI.Unit unit)
        {
            myUnit = unit;
        }

        public AgencyAdminAPI.Unit Unit
        {
            get { return myUnit; }
        }
    }

    /// <summary>Holds a SearchAPI state.</summary>
    public class StateWrapper
    {
        private readonly SearchAPI.State myState;

        public StateWrapper(SearchAPI.State state)
        {
            myState = state;
        }

        public SearchAPI.State State
        {
            get { return myState; }
        }
    }

    /// <summary>Holds a SearchAPI location.</summary>
    public class LocationWrapper
    {
        private readonly SearchAPI.Location myLocation;

        public LocationWrapper(SearchAPI.Location location)
        {
            myLocation = location;
        }

        public SearchAPI.Location Location
        {
            get { return myLocation; }
        }
    }
}

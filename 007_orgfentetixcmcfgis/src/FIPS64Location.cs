/*
 * Plain data holder for a location record: code, name, state and quandrant strings.
 */
namespace org.fentetix.cmcf.gis
{
    public class FIPS64Location
    {
        public string code;
        public string name;
        public string state;
        public string quandrant;  
    }
}

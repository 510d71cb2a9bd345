/*
 * Holds the fixed file name of the installed manifest.
 */
namespace org.fentetix.lorretix.aum.utilities
{
    public class AUMConstants
    {
        private AUMConstants() { }

        public static readonly string INSTALLED_MANIFEST_FILENAME = "manifest.xml";
    }
}

/*
 * Names the two origins a layer can have; Local, value 0, is the default.
 */
using System.Security.Cryptography;

namespace org.fentetix.cmcf.gis.engine
{
    public enum LayerSource { Local, Remote }
}

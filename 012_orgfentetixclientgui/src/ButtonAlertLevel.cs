/*
 * Defines three alert levels, ranked from None (0) to Major (2).
 */
namespace org.fentetix.client.gui{
    public enum ButtonAlertLevel
    {
        None = 0,
        Minor = 1,
        Major = 2
    }
}

/*
 * Lists button kinds with explicit integer values 0 through 17, so each member's number stays
 * fixed even if members are reordered.
 */
namespace org.fentetix.client.gui
{
    public enum ButtonTypes
    {
        FullScreen = 0,
        Minimize = 1,
        Home = 2,
        Incident = 3,
        Messaging = 4,
        Query = 5,
        Directory = 6,
        More = 7,
        Admin = 8,
        URL = 9,
        Links = 10,
        Night = 11,
        VOIP = 12,
        Application = 13,
        Empty = 14,
        Chatroom = 15,
        OneToOneMessages = 16,
        Query_Result = 17
    }
}

/*
 * Login lifecycle states; Unknown is 0, so a default value reads as Unknown.
 */
namespace org.fentetix.client.query
{
    public enum QueryLoginStatus
    {
        Unknown = 0,
        LoggingIn = 1,
        LoggedIn = 2,
        LoggingOut = 3,
        LoggedOut = 4
    }
}

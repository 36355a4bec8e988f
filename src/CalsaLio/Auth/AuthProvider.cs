/*
 * String ids of the sign-in providers (offline, anonymous and Facebook), plus a separate KEY
 * string.
 */
namespace CalsaLio.Auth
{
    public static class AuthProvider
    {
        public const string KEY = "CalsaLio.Auth.authProvider";

        public const string OFFLINE = "offline";
        public const string ANONYMOUS = "anonymous";
        public const string FACEBOOK = "facebook";
    }
}

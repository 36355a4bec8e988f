/*
 * Carries the result of a sign-in: the previous and new user IDs and the provider name.
 * OFFLINE_UID marks a session with no remote user.
 */
namespace CalsaLio.Auth
{
    public class AuthData
    {
        public readonly string oldUID;
        public readonly string newUID;
        public readonly string authProvider;

        public const string OFFLINE_UID = "offline";

        public AuthData(string oldUID, string newUID, string authProvider)
        {
            this.oldUID = oldUID;
            this.newUID = newUID;
            this.authProvider = authProvider;
        }
    }
}

/*
 * Initialises the leaderboard model with the newUID value of the injected AuthData, so that value
 * needs to be set before this command executes.
 */
using CalsaLio.Auth;
using CalsaLio.Leaderboards;
using CalsaLio.Strange;

namespace CalsaLio.Init
{
    public class InitializeLeaderboardsCommand : HCommand
    {
        [Inject] 
        private AuthData authData;

        [Inject] 
        private ILeaderboardModel leaderboard;

        public override void Execute()
        {
            leaderboard.Init(authData.newUID);
        }
    }
}

/*
 * Passes the injected nickname, taken from the triggering signal's payload, to the leaderboard
 * model as the player's new name.
 */
using CalsaLio.Strange;
using strange.extensions.injector.api;

namespace CalsaLio.Leaderboards
{
    public class UpdateLeaderboardNicknameCommand : HCommand
    {
        [Inject]
        private string nickname;
        [Inject]
        private ILeaderboardModel leaderboard;

        public override void Execute()
        {
            leaderboard.SetMyNickname(nickname);
        }
    }
}

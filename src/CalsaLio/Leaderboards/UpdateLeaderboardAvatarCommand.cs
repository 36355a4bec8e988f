/*
 * Forwards the injected avatar id, taken from the triggering signal's payload, to the leaderboard
 * model.
 */
using CalsaLio.Strange;
using strange.extensions.injector.api;

namespace CalsaLio.Leaderboards
{
    public class UpdateLeaderboardAvatarCommand : HCommand
    {
        [Inject]
        private int avatar;
        [Inject]
        private ILeaderboardModel leaderboard;

        public override void Execute()
        {
            leaderboard.SetMyAvatar(avatar);
        }
    }
}

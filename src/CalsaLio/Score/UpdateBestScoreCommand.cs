/*
 * Updates the stored best score and, only when the current score beat it, sends the new best with
 * the profile's nickname and avatar to the leaderboard model.
 */
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class UpdateBestScoreCommand : HCommand
    {
        [Inject]
        private IScoreModel score;
        [Inject]
        private ILeaderboardModel leaderboard;
        [Inject]
        private IProfileModel profile;

        public override void Execute()
        {
            if (score.TryUpdateBestScore())
            {
                leaderboard.SetMyBestScore(score.BestScore, profile.Nickname, profile.Avatar);
            }
        }
    }
}

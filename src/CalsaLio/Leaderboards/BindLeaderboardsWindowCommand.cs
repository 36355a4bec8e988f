/*
 * Maps the leaderboard window's views to their mediators: best score, nickname, the list, each
 * row, and the avatars button.
 */
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Score;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;

namespace CalsaLio.Leaderboards
{
    public class BindLeaderboardsWindowCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<BestScoreView>()
                .ToMediator<BestScoreMediator>();

            mediationBinder.BindView<NicknameView>()
                .ToMediator<NicknameMediator>();

            mediationBinder.BindView<LeaderboardListView>()
                .ToMediator<LeaderboardListMediator>();
            mediationBinder.BindView<LeaderboardNodeView>()
                .ToMediator<LeaderboardNodeMediator>();

            // Two mediators are attached to the same button view, its own plus the shared
            // HButtonSoundMediator.
            mediationBinder.BindView<AvatarsWindowButton>()
                .ToMediator<AvatarsWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>();
        }
    }
}

/*
 * Registers the leaderboard core. The change signal and the leaderboard model become cross-context
 * singletons. Best-score updates are routed to their command. Authentication, nickname and avatar
 * changes each trigger a leaderboard command.
 */
using CalsaLio.Auth;
using CalsaLio.Init;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
    public class BindCoreLeaderboardsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnLeaderboardChangeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ILeaderboardModel>().To<LeaderboardModel>().ToSingleton().CrossContext();

            injectionBinder.Bind<UpdateBestScoreSignal>().ToSingleton().CrossContext();
            commandBinder.Bind<UpdateBestScoreSignal>().To<UpdateBestScoreCommand>();

            commandBinder.Bind<OnAuthenticateSignal>().To<InitializeLeaderboardsCommand>();

            // Profile changes reach the model through these commands, which receive the new value
            // as the signal's injected payload.
            commandBinder.Bind<NicknameChangedSignal>().To<UpdateLeaderboardNicknameCommand>();
            commandBinder.Bind<AvatarChangedSignal>().To<UpdateLeaderboardAvatarCommand>();
        }
    }
}

/*
 * Binds both score signals and the score model as cross-context singletons, so every injection
 * point shares one model and one pair of signals.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class BindScoreCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnCurrentScoreChangeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnBestScoreChangeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<IScoreModel>().To<ScoreModel>().ToSingleton().CrossContext();
        }
    }
}

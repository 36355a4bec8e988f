/*
 * Wires the letter quest into the context. Signals and both models become cross-context
 * singletons, and word-claim and bonus-window commands are bound. Two ad-result commands and an
 * end-of-game command are added to signals bound elsewhere.
 */
using CalsaLio.Ads.API.Signals;
using CalsaLio.Core.Signals;
using CalsaLio.Economy.Bonuses.Commands;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.API.Signals.UI;
using CalsaLio.LetterCollection.Implementation;
using CalsaLio.LetterCollection.Implementation.Commands;
using CalsaLio.LetterCollection.Implementation.Signals;
using CalsaLio.Strange;

namespace CalsaLio.LetterCollection.ContextBinding
{
    public class BindLettersCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnLetterCollectedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnWordClaimedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnNextWordAvailableSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<OnLettersContainerShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnSpeedItUpExecutedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnLettersTimerShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnFreeLetterExecutedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnLettersButtonClickSignal>().ToSingleton().CrossContext();
            
            // Singleton models mean commands and mediators in every context share one letter-quest
            // state.
            injectionBinder.Bind<ILetterQuestModel>().To<LetterQuestModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ILettersBonusModel>().To<LettersBonusModel>().ToSingleton().CrossContext();

            //Commands:
            commandBinder.Bind<OnWordClaimedSignal>().To<ClaimWordRewardCommand>();
            commandBinder.Bind<OnLettersBonusCollectedSignal>().To<OpenLetterBonusWindowCommand>();
            
            // GetBinding extends the existing binding instead of creating one, so
            // OnAdCompleteSignal must already be bound before this runs. Both ad commands then run
            // for every completed ad, and each filters by placement itself.
            commandBinder.GetBinding<OnAdCompleteSignal>()
                .To<OnFreeLetterAdCommand>()
                .To<OnSpeedItUpAdCommand>();
            
            // The same applies to GameEndSignal; whether the window actually opens is decided
            // inside ShowLettersOnEndCommand.
            commandBinder.GetBinding<GameEndSignal>().To<ShowLettersOnEndCommand>();
        }
    }
}

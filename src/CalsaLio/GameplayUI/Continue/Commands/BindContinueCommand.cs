/*
 * Registers the continue signals and timer model as cross-context singletons, so every context
 * shares one instance of each, and binds the complete signal to HandleContinueCompleteCommand so a
 * finished countdown ends the game.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue.Commands
{
    public class BindContinueCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnContinueStartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnContinueUpdateSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnContinueCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<IContinueTimerModel>().To<ContinueTimerModel>().ToSingleton().CrossContext();

            commandBinder.Bind<OnContinueCompleteSignal>().To<HandleContinueCompleteCommand>();
        }
    }
}

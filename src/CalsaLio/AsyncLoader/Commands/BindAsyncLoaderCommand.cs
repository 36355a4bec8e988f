/*
 * Registers the loader model as one cross-context singleton and ties the ad show and ad complete
 * signals to the commands that show and hide the loader. Each ad shown holds the overlay until it
 * completes or the model's timeout runs out.
 */
using CalsaLio.Ads.API.Signals;
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class BindAsyncLoaderCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IAsyncLoaderModel>().To<AsyncLoaderModel>().ToSingleton().CrossContext();            

            //Bind signal handlers
            commandBinder.Bind<OnAdShowSignal>().To<ShowAsyncLoaderCommand>();
            commandBinder.Bind<OnAdCompleteSignal>().To<HideAsyncLoaderCommand>();
        }
    }
}

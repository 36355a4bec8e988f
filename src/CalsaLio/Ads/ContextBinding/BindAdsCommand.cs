using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Ads.Implementation.Commands;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Audio.Commands;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.Strange;

namespace CalsaLio.Ads.ContextBinding
{
    /// <summary>
    /// Binds the ad signals and models across contexts, and the commands that answer an ad's show
    /// and result; later bind commands extend the show and result bindings.
    /// </summary>
    public class BindAdsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnAdShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnAdClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BannerShowSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BannerHideSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<BannerClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ShowCustomAdSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<IAdsEnabledModel>().To<AdsEnabledModel>().ToSingleton().CrossContext();
            // One instance under both keys: InitAdsCommand hands it the provider.
            injectionBinder.Bind<IFullscreenAdsModel>().Bind<FullscreenAdsModel>().To<FullscreenAdsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IBannerAdsModel>().Bind<BannerAdsModel>().To<BannerAdsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<InterstitialsDisplayModel>().ToSingleton().CrossContext();

            commandBinder.Bind<OnAdShowSignal>().To<MuteMusicOnAdCommand>();
            commandBinder.Bind<OnAdCompleteSignal>()
                         .To<RestoreMusicAfterAdCommand>()
                         .To<TryContinueGameplayOnAdCommand>();
            commandBinder.Bind<ShowCustomAdSignal>().To<ShowCustomAdCommand>();
        }
    }
}

/*
 * Reads the provider config and the stored ads consent once, builds the fullscreen and banner
 * provider services from the same pair, and hands each to its model before the enabled model gets
 * both.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Ads.Implementation.Services.MoPubService;
using CalsaLio.Config;
using CalsaLio.GDPR.API;
using CalsaLio.Strange;

namespace CalsaLio.Ads.ContextBinding
{
    /// <summary>
    /// Starts the ad providers with the stored ads consent and hands them to the ad models.
    /// </summary>
    public class InitAdsCommand : HCommand
    {
        [Inject] private IConfigService configService;
        /// <summary>
        /// Injected by concrete type because Init(provider) lives only there; BindAdsCommand binds
        /// the concrete and interface keys to one singleton, so the service reaches the instance
        /// everyone else uses.
        /// </summary>
        [Inject] private FullscreenAdsModel fullscreenAdsModel;
        [Inject] private BannerAdsModel bannerAdsModel;
        [Inject] private IAdsEnabledModel adsEnabledModel;

        public override void Execute()
        {
            var config = configService.GetConfig<AdsProviderConfig>();
            var consent = PlayerConsents.GetAdsConsent();

            fullscreenAdsModel.Init(new MoPubFullScreenAdsService(config, consent));
            bannerAdsModel.Init(new MoPubBannerAdsService(config, consent));
            // Until this runs, EnableAds(false) cannot take the banner down, since the enabled
            // model holds no banner model yet.
            adsEnabledModel.Init(fullscreenAdsModel, bannerAdsModel);
        }
    }
}

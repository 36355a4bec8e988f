/*
 * Clears in-memory state held by injected services. The analytics service is cleared only when it
 * implements IClearData; after that, configs are reset and both ad models drop their callbacks.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics;
using CalsaLio.Config;
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    /// <summary>
    /// Command to clear data in models
    /// </summary>
    public class ClearModelsCommand : HCommand
    {
        [Inject]
        private IAnalyticsService analyticsService { get; set; }
        
        [Inject]
        private IConfigService configService { get; set; }

        [Inject]
        private IFullscreenAdsModel fullscreenAdsModel { get; set; }

        [Inject]
        private IBannerAdsModel bannerAdsModel { get; set; }
        
        public override void Execute()
        {
            // An analytics service without IClearData is skipped and is not treated as an error.
            if (analyticsService is IClearData clearData)
            {
                clearData.ClearData();
            }

            configService.ResetConfigs();
            fullscreenAdsModel.ResetCallbacks();
            bannerAdsModel.ResetCallbacks();
        }
    }
}

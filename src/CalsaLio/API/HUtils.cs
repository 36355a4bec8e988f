/*
 * Gives game code access to configs, the custom reward ad, analytics events and lifetime
 * statistics. All of these are resolved from the instance provider once in the constructor and
 * used through plain forwarding calls. Unlike the gameplay and purchase facades, it subscribes to
 * no signals and needs no disposal.
 */
#region

using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Analytics;
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using JetBrains.Annotations;
using strange.framework.api;
using UnityEngine.Events;

#endregion

namespace CalsaLio.API
{
    public class HUtils
    {
        private readonly IConfigService configService;
        private readonly IFullscreenAdsModel fullscreenAdsModel;
        private readonly IAnalyticsService analyticsService;
        private readonly AnalyticsEventFactory analyticsEventFactory;
        private readonly ILifetimeStatistics lifetimeStatistics;

        private readonly ShowCustomAdSignal showCustomAdSignal;

        public HUtils(IInstanceProvider instanceProvider)
        {
            configService = instanceProvider.GetInstance<IConfigService>();
            fullscreenAdsModel = instanceProvider.GetInstance<IFullscreenAdsModel>();
            analyticsService = instanceProvider.GetInstance<IAnalyticsService>();
            analyticsEventFactory = instanceProvider.GetInstance<AnalyticsEventFactory>();
            lifetimeStatistics = instanceProvider.GetInstance<ILifetimeStatistics>();

            showCustomAdSignal = instanceProvider.GetInstance<ShowCustomAdSignal>();
        }

        [PublicAPI]
        public T GetConfig<T>() where T : AbstractConfig
        {
            return configService.GetConfig<T>();
        }

        [PublicAPI]
        public bool IsCustomRewardAdReady()
        {
            // Asks the fullscreen ad model about the Custom placement only.
            return fullscreenAdsModel.IsAdReady(AdPlacement.Custom);
        }

        [PublicAPI]
        public void ShowCustomRewardAd(UnityAction<bool> onComplete)
        {
            // The callback travels inside the signal. This method returns before any ad ends, and
            // the bool later passed to onComplete comes from whatever handles the signal.
            showCustomAdSignal.Dispatch(onComplete);
        }

        [PublicAPI]
        public void SendAnalyticsEvent(string name, params AnalyticsParamData[] parameters)
        {
            // Builds one event from the name, lets each parameter try to add itself in the order
            // given, then logs the event once. With no parameters the event is logged with none
            // added.
            var analyticsEvent = analyticsEventFactory.CreateEvent(name);

            foreach (var param in parameters)
            {
                param.TryAddToEvent(analyticsEvent);
            }

            analyticsService.LogEvent(analyticsEvent);
        }

        [PublicAPI]
        public int GetGamesPlayedCount()
        {
            return lifetimeStatistics.GamesPlayed;
        }
    }
}

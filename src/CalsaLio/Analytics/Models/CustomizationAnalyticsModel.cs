/*
 * Logs preset chosen, unlocked and locked events for customizations under menu and custom once
 * Init subscribes to the activated, unlocked and unlock-failed signals. Chosen events carry value
 * 1. Unlocked and locked events carry the item's price from the economy config. Every event
 * carries the customization ID, passed through ToAnalytics, as the preset ID parameter.
 */
using CalsaLio.API;
using CalsaLio.Analytics.Extensions;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Customization;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class CustomizationAnalyticsModel
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private IConfigService config = null;

        [Inject]
        private OnCustomizationActivatedSignal onCustomizationActivated = null;

        [Inject]
        private OnCustomizationUnlockedSignal onCustomizationUnlocked = null;

        [Inject]
        private OnCustomizationUnlockFailedSignal onCustomizationUnlockFailed = null;

        public void Init()
        {
            onCustomizationActivated.AddListener(LogPresetChosen);
            onCustomizationUnlocked.AddListener(OnCustomizationUnlockedHandler);
            onCustomizationUnlockFailed.AddListener(LogPresetLocked);
        }

        /// <summary>
        /// Public so a caller can log an unlock under its own first and second categories; the
        /// signal handler passes menu and custom. The price is looked up in the config at log time,
        /// so it follows the current config.
        /// </summary>
        public void LogPresetUnlocked(CustomizationID customizationID, string st1, string st2)
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Custom.PRESET_UNLOCKED)
                .ST1(st1)
                .ST2(st2)
                .Value(config.GetConfig<EconomyConfig>().GetItemData(customizationID).price)
                .Parameter(AnalyticsCategory.Menu.Custom.Params.PRESET_ID, customizationID.ToAnalytics()));
        }

        private void OnCustomizationUnlockedHandler(CustomizationID customizationID)
        {
            LogPresetUnlocked(customizationID, AnalyticsCategory.MENU, AnalyticsCategory.Menu.CUSTOM);
        }

        /// <summary>
        /// The chosen event always has value 1, whatever the item costs.
        /// </summary>
        private void LogPresetChosen(CustomizationID customizationID)
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Custom.PRESET_CHOSEN)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.CUSTOM)
                .Value(1)
                .Parameter(AnalyticsCategory.Menu.Custom.Params.PRESET_ID, customizationID.ToAnalytics()));
        }

        /// <summary>
        /// Logged when an unlock fails, with the same price value an unlock of that item would
        /// carry.
        /// </summary>
        private void LogPresetLocked(CustomizationID customizationID)
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Menu.Custom.PRESET_LOCKED)
                .ST1(AnalyticsCategory.MENU)
                .ST2(AnalyticsCategory.Menu.CUSTOM)
                .Value(config.GetConfig<EconomyConfig>().GetItemData(customizationID).price)
                .Parameter(AnalyticsCategory.Menu.Custom.Params.PRESET_ID, customizationID.ToAnalytics()));
        }
    }
}

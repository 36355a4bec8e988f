/*
 * Holds one injected instance of each of ten analytics models and calls Init on each in turn. A
 * model added later needs both a field and an Init call here, or it never starts.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Commands
{
    /// <summary>
    /// Starts the core analytics models, so they begin listening to their signals.
    /// </summary>
    public class InitAnalyticsCommand : HCommand
    {
        [Inject] private GameStateAnalyticsModel gameState;
        [Inject] private CustomizationAnalyticsModel customization;
        [Inject] private HighScoreAnalyticsModel highScore;
        [Inject] private LaunchAnalyticsModel launch;
        [Inject] private InputAnalyticsModel input;
        [Inject] private PurchasesAnalyticsModel purchases;
        [Inject] private IOSRestoreAnalyticsModel iosRestore;
        [Inject] private LetterQuestAnalyticsModel letterQuest;
        [Inject] private AdsEnabledAnalyticsModel adsEnabled;
        [Inject] private ContinueAnalyticsModel continueAnalytics;

        /// <summary>
        /// Init on AdsEnabledAnalyticsModel hooks adsStatusChangedEvent, and Init on
        /// InputAnalyticsModel starts its tap-counting coroutine, so status changes and taps before
        /// this runs go unlogged.
        /// </summary>
        public override void Execute()
        {
            gameState.Init();
            customization.Init();
            highScore.Init();
            launch.Init();
            input.Init();
            purchases.Init();
            iosRestore.Init();
            letterQuest.Init();
            adsEnabled.Init();
            continueAnalytics.Init();
        }
    }
}

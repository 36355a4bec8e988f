/*
 * The root injection context. It binds a few shared models and the clear-data flow directly, then
 * wires three framework signals to ordered command lists. The first list holds the bind commands
 * that register the remaining services. The second initialises them, and the third counts the
 * session, loads the gameplay UI and gameplay, and resets the score and continue timer. Every list
 * ends with InSequence, so each command runs after the previous one finishes. For example, configs
 * are initialised before auth, economy, analytics and ads, and auth is initialised before sign-in.
 */
using CalsaLio.Ads.ContextBinding;
using CalsaLio.Analytics;
using CalsaLio.Analytics.Commands;
using CalsaLio.API.Commands;
using CalsaLio.Audio.Commands;
using CalsaLio.Auth;
using CalsaLio.Challenges.ContextBinding;
using CalsaLio.Config;
using CalsaLio.Core.Commands;
using CalsaLio.Database;
using CalsaLio.Development.API.Models;
using CalsaLio.Development.Implementation.Commands;
using CalsaLio.Development.Implementation.Models;
using CalsaLio.Economy;
using CalsaLio.Economy.BlockedItems.ContextBinding;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Economy.Bonuses.RetentionBonus.Commands;
using CalsaLio.Firebase;
using CalsaLio.GameplayUI.Continue.Commands;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.Leaderboards;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.Loader;
using CalsaLio.Profile;
using CalsaLio.Profile.Avatars;
using CalsaLio.Purchases.Commands;
using CalsaLio.Save;
using CalsaLio.Score;
using CalsaLio.Settings.ClearData;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using CalsaLio.Windows.Commands;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Core {
    public class CoreContext : HContext
    {
        public CoreContext(MonoBehaviour view) : base(view) { }

        protected override void mapBindings()
        {
            Debug.Log("[CoreContext] mapBindings()");
            // One singleton answers both dev-customisation interfaces. Debug.isDebugBuild, which
            // is true in the editor and in development builds, picks the working model; release
            // builds get the null model.
            var devCustomisationBinding = injectionBinder.Bind<IDevCustomActionsModel>()
                                             .Bind<IDevCustomOptionsModel>()
                                             .ToSingleton()
                                             .CrossContext();
            if (Debug.isDebugBuild)
                devCustomisationBinding.To<DevCustomisationModel>();
            else
                devCustomisationBinding.To<NullDevCustomisationModel>();
            injectionBinder.Bind<IProfileModel>().To<ProfileModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ICustomSaveModel>().To<CustomSaveModel>().ToSingleton().CrossContext();
            // FindObjectOfType runs once, here in mapBindings, so an AvatarsFactory must already
            // exist in a loaded scene. If none exists, the bound value is null.
            injectionBinder.Bind<AvatarsFactory>().ToValue(Object.FindObjectOfType<AvatarsFactory>()).CrossContext();
            injectionBinder.Bind<ClearDataSignal>().ToSingleton().CrossContext();
            // Clears in a fixed order: the first command, then coroutines, then Firebase, then
            // prefs, models and the dev console last.
            commandBinder.Bind<ClearDataSignal>()
                         .To<ClearHBIDataCommand>()
                         .To<ClearCoroutinesCommand>()
                         .To<ClearFirebaseCommand>()
                         .To<ClearPrefsCommand>()
                         .To<ClearModelsCommand>()
                         .To<ClearDevConsoleCommand>()
                         .InSequence();
            injectionBinder.Bind<IChromakeyModel>().To<ChromakeyModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ToggleTopBarVisibilitySignal>().ToSingleton().CrossContext();

            // BindGameSignalsCommand must stay ahead of BindCoreAnalyticsCommand, because the
            // analytics command extends the game signal bindings through GetBinding.
            commandBinder.Bind<HMapContextBindingsSignal>()
                         .To<BindAudioCommand>()
                         .To<BindStatisticsCommand>()
                         .To<BindAuthCommand>()
                         .To<BindConfigCommand>()
                         .To<BindCoreLeaderboardsCommand>()
                         .To<BindScoreCommand>()
                         .To<BindContinueCommand>()
                         .To<BindAdsCommand>()
                         .To<BindGameSignalsCommand>()
                         .To<BindCoreEconomyCommand>()
                         .To<BindCoreAnalyticsCommand>()
                         .To<BindPurchasesCommand>()
                         .To<BindLettersCommand>()
                         .To<BindBlockedItemsCommand>()
                         .To<BindChallengesCommand>()
                         .InSequence();

            commandBinder.Bind<HPostContextBindingsSignal>()
			             .To<SetTargetFrameRateCommand>()
                         .To<SetSleepTimeoutCommand>()
                         .To<StartWindowContextCommand>()
                         .To<InitConfigCommand>()
                         .To<CreateFirebaseAppCommand>()
                         .To<InitAuthCommand>()
                         .To<InitContinueTimerCommand>()
                         .To<InitEconomyCommand>()
                         .To<InitCurrencyBonusCommand>()
                         .To<InitRetentionBonusCommand>()
                         .To<InitProfileCommand>()
                         .To<InitAudioCommand>()
                         .To<InitAnalyticsCommand>()
                         .To<InitAdsCommand>()
                         .To<TryStartDevContextCommand>()
                         .To<InitHApiCommand>()
                         .To<StartConnectionMonitorCommand>()
                         .To<SignInAuthCommand>()
                         .To<InitLettersCommand>()
                         .To<InitChallengesModelCommand>()
                         .InSequence();
            // Counts the session and sends the app-start event, then loads the gameplay UI and
            // gameplay, initialises purchases and resets the score and continue timer.
            commandBinder.Bind<HLaunchContextSignal>()
                         .To<UpdateSessionsCountCommand>()
                         .To<OnAppStartAnalyticsEventCommand>()
                         .To<LoadGameplayUICommand>()
                         .To<LoadGameplayCommand>()
                         .To<InitPurchasesCommand>()
                         .To<ResetCurrentScoreCommand>()
                         .To<ResetContinueTimerCommand>()
                         .InSequence();
        }
    }
}

/*
 * Sets up the window system's Strange context: it binds the shared window model and the scene's
 * window factory, gives mediators to window sounds and close buttons, and maps two signals to
 * command sequences. On HMapContextBindingsSignal the feature bind commands run in the listed
 * order, ending with analytics; on HPostContextBindingsSignal the window model is initialised,
 * which finds the window canvas and fade in the scene.
 */
using CalsaLio.AsyncLoader.Commands;
using CalsaLio.Challenges.ContextBinding;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Feedback.ContextBinding;
using CalsaLio.Leaderboards;
using CalsaLio.LetterCollection.ContextBinding;
using CalsaLio.Profile.Avatars;
using CalsaLio.Purchases.Commands;
using CalsaLio.Quit;
using CalsaLio.Rate.ContextBinding;
using CalsaLio.Settings;
using CalsaLio.Strange;
using CalsaLio.Strange.Audio;
using CalsaLio.Windows.Audio;
using CalsaLio.Windows.Commands;
using strange.extensions.injector.impl;
using UnityEngine;

namespace CalsaLio.Windows.Context {
    public class WindowContext : HContext {
        public WindowContext(MonoBehaviour view) : base(view) {
        }
        
        protected override void mapBindings() {
            Debug.Log("[WindowContext] mapBindings()");
            
            // CrossContext makes this single WindowModel injectable from other contexts, so all of
            // them share one list of open windows.
            injectionBinder.Bind<IWindowModel>().To<WindowModel>().ToSingleton().CrossContext();
            // Bound to the WindowFactory found in the scene when bindings are mapped; if none
            // exists the bound value is null.
            injectionBinder.Bind<Factory.WindowFactory>().ToValue(
                Object.FindObjectOfType<Factory.WindowFactory>()).CrossContext();

            mediationBinder.BindView<WindowSound>().ToMediator<WindowSoundMediator>();
            // Close buttons get two mediators: CloseWindowButtonMediator hides the parent window
            // and HButtonSoundMediator handles sound.
            mediationBinder.BindView<CloseWindowButton>()
                .ToMediator<CloseWindowButtonMediator>()
                .ToMediator<HButtonSoundMediator>();

            commandBinder.Bind<HMapContextBindingsSignal>()
                .To<BindAsyncLoaderCommand>()
                .To<BindCurrencyBonusWindowCommand>()
                .To<BindSettingsWindowCommand>()
                .To<BindLeaderboardsWindowCommand>()
                .To<BindAvatarsWindowCommand>()
                .To<BindCustomizationWindowCommand>()
                .To<BindQuitWindowCommand>()
                .To<BindRestorePurchasesButtonCommand>()
                .To<BindRemoveAdsWindowButtonCommand>()
                .To<BindLettersWindowCommand>()
                .To<BindRaterWindowCommand>()
                .To<BindFeedbackWindowCommand>()
                .To<BindChallengesWindowCommand>()
                .To<BindChallengePopupCommand>()
                .To<BindWindowsAnalyticsCommand>()
                .InSequence();

            commandBinder.Bind<HPostContextBindingsSignal>()
                .To<InitWindowModelCommand>()
                .InSequence();
        }
    }
}

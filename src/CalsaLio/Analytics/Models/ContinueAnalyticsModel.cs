/*
 * Once Init subscribes it, listens to three signals. Continue timer completion and game continue
 * each log an event under gameplay. Game start sets the flag exposed as CanLogContinue.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class ContinueAnalyticsModel
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private GameStartSignal gameStart = null;

        [Inject]
        private OnContinueCompleteSignal continueComplete = null;

        [Inject]
        private GameContinueSignal gameContinue = null;

        /// <summary>
        /// Only OnGameStart writes this, setting it to true, so it is false before the first start
        /// and true ever after.
        /// </summary>
        private bool gameStarted = false;

        /// <summary>
        /// Nothing is logged or flagged until this runs.
        /// </summary>
        public void Init()
        {
            gameStart.AddListener(OnGameStart);
            continueComplete.AddListener(OnTimerComplete);
            gameContinue.AddListener(OnGameContinue);
        }

        private void OnGameStart()
        {
            gameStarted = true;
        }

        private void OnTimerComplete()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.Continue.CONTINUE_TIME_END)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .ST2(AnalyticsCategory.Gameplay.CONTINUE));
        }

        private void OnGameContinue()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.GAME_CONTINUED)
                .ST1(AnalyticsCategory.GAMEPLAY));
        }

        public bool CanLogContinue
        {
            get { return gameStarted; }
        }
    }
}

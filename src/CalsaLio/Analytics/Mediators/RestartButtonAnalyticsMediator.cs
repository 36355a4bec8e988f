using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// The restart button logs the game as exited, with the score the game had as the value.
    /// </summary>
    public class RestartButtonAnalyticsMediator : HButtonMediator<RestartButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private IScoreModel score = null;

        private int gameScore;

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnShow += OnShowButton;
        }

        /// <summary>
        /// The button shows while the game is paused, so the score is kept then: the restart
        /// resets it before a click reaches this mediator.
        /// </summary>
        private void OnShowButton()
        {
            gameScore = score.CurrentScore;
        }

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.GAME_EXITED)
                .ST1(AnalyticsCategory.GAMEPLAY)
                .Value(gameScore));
        }

        public override void OnRemove()
        {
            base.OnRemove();
            View.OnShow -= OnShowButton;
        }
    }
}

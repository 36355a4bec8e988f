using CalsaLio.GameplayUI.BottomMenu;
using CalsaLio.Score;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    /// <summary>
    /// The restart button logs the game as exited, with the current score as the value.
    /// </summary>
    public class RestartButtonAnalyticsMediator : HButtonMediator<RestartButton>
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private IScoreModel score = null;

        protected override void OnClick()
        {
            analytics.LogEvent(factory.CreateEvent("game_exited")
                .ST1("gameplay")
                .Value(score.CurrentScore));
        }
    }
}

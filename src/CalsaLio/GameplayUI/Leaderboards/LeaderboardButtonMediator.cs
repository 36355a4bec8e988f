/*
 * A click on the leaderboard button creates a leaderboard window through the window factory and
 * shows it straight away.
 */
using CalsaLio.Leaderboards;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.Leaderboards
{
    public class LeaderboardButtonMediator : HButtonMediator<LeaderboardButton>
    {
        [Inject] private WindowFactory windowFactory { get; set; }

        protected override void OnClick()
        {
            windowFactory.CreateWindow<LeaderboardWindow>().Show();
        }
    }
}

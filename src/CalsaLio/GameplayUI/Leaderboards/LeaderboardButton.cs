using CalsaLio.GameplayUI.BottomMenu;

namespace CalsaLio.GameplayUI.Leaderboards
{
    /// <summary>
    /// Bottom menu button that opens the leaderboard window. Its behaviour lives in the mediator.
    /// </summary>
    public class LeaderboardButton : BottomMenuButton
    {
    }
}

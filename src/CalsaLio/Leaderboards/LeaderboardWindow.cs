/*
 * Leaderboard window with no behaviour beyond its Window base.
 */
using CalsaLio.Windows;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardWindow : Window
    {
    }
}

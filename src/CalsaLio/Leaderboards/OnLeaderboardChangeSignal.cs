/*
 * Signal carrying the full current list of leaderboard rows.
 */
using System.Collections.Generic;
using CalsaLio.Strange;

namespace CalsaLio.Leaderboards
{
    public class OnLeaderboardChangeSignal : HSignal<List<LeaderboardNodeData>>
    {
    }
}

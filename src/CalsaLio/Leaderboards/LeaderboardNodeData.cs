/*
 * Plain record for one leaderboard row, flagged when it belongs to the local player.
 */
namespace CalsaLio.Leaderboards
{
    public class LeaderboardNodeData 
    {
        public bool IsMyNode { get; set; }

        public string Nickname { get; set; }
        public long Avatar { get; set; }

        public long Score { get; set; }
    }
}

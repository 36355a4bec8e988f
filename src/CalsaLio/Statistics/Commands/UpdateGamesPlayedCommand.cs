/*
 * Adds one game to both the stored lifetime total and the session total, which is held only in
 * memory for the current run.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command for updating amount of played games.
    /// </summary>
    public class UpdateGamesPlayedCommand : HCommand
    {
        [Inject]
        private ILifetimeStatistics lifetimeStatistics { get; set; }
        
        [Inject] 
        private ISessionStatistics sessionStatistics { get; set; }
        
        public override void Execute()
        {
            lifetimeStatistics.GamesPlayed++;
            sessionStatistics.GamesPlayed++;
        }
    }
}

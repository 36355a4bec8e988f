using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command to increment amount of deaths/levels in statistics.
    /// </summary>
    public class IncrementDeathsAndLevelsCommand : HCommand
    {
        [Inject]
        private ISessionStatistics sessionStatistics { get; set; }
        
        public override void Execute()
        {
            // This is a session-only counter. It is held in memory and starts from zero on each
            // launch.
            ++sessionStatistics.DeathsAndLevelsCount;
        }
    }
}

/*
 * Starts a new gameplay measurement: Reset zeroes the gameplay soft currency, stamps the start
 * time and clears the end time.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command to reset gameplay statistics.
    /// </summary>
    public class ResetGameplayStatisticsCommand : HCommand
    {
        [Inject]
        private IGameplayStatistics gameplayStatistics { get; set; }

        public override void Execute()
        {
            gameplayStatistics.Reset();
        }
    }
}

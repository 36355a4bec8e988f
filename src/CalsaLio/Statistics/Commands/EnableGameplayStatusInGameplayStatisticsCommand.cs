using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command to enable gameplay status in statistics.
    /// </summary>
    public class EnableGameplayStatusInGameplayStatisticsCommand : HCommand
    {
        [Inject]
        private IGameplayStatistics gameplayStatistics { get; set; }
        
        public override void Execute()
        {
            // Currency updates are recorded only while this is true.
            gameplayStatistics.IsInGameplay = true;
        }
    }
}

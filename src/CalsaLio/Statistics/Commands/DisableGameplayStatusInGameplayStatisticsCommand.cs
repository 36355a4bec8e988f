using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command to disable gameplay status in statistics.
    /// </summary>
    public class DisableGameplayStatusInGameplayStatisticsCommand : HCommand
    {
        [Inject]
        private IGameplayStatistics gameplayStatistics { get; set; }
        
        public override void Execute()
        {
            // While this is false, TryRecordGameplaySoftCurrency ignores currency updates.
            gameplayStatistics.IsInGameplay = false;
        }
    }
}

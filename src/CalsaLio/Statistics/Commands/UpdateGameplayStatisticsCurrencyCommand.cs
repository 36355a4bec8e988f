/*
 * Adds the update's delta to the gameplay soft currency total; for example, 30 with a delta of -10
 * records 20. TryRecordGameplaySoftCurrency ignores the value outside gameplay.
 */
using CalsaLio.Economy.API;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command to update soft currency in gameplay statistics.
    /// </summary>
    public class UpdateGameplayStatisticsCurrencyCommand : HCommand
    {
        [Inject]
        private SoftCurrencyUpdateData updateData { get; set; }
        
        [Inject]
        private IGameplayStatistics gameplayStatistics { get; set; }
        
        public override void Execute()
        {
            gameplayStatistics.TryRecordGameplaySoftCurrency(gameplayStatistics.SoftCurrency + updateData.delta);
        }
    }
}

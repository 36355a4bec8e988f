/*
 * Initialises the economy and then its statistics. The statistics Init subscribes to the economy's
 * soft currency event, so balance tracking starts only once this command has run.
 */
using CalsaLio.Economy;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command to init economy and economy statistics.
    /// </summary>
    public class InitEconomyCommand : HCommand
    {
        [Inject]
        private IEconomyModel economy { get; set; }
        
        [Inject]
        private IEconomyStatistics economyStatistics { get; set; }
        
        public override void Execute()
        {
            economy.Init();
            economyStatistics.Init();
        }
    }
}

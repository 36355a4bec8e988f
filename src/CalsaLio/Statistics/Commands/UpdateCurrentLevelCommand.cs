/*
 * Copies the injected int into the lifetime statistics. The CurrentLevel setter writes it to the
 * model's stored key, so the value is kept across runs.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command for setting player's current level.
    /// </summary>
    public class UpdateCurrentLevelCommand : HCommand
    {
        [Inject]
        private ILifetimeStatistics lifetimeStatistics { get; set; }

        [Inject]
        private int currentLevel { get; set; }
        
        public override void Execute()
        {
            lifetimeStatistics.CurrentLevel = currentLevel;
        }
    }
}

/*
 * Adds one to the count of retention bonuses claimed held by the economy statistics.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Commands
{
    public class IncrementRetentionBonusClaimedCommand : HCommand
    {
        [Inject] private IEconomyStatistics economyStatistics;

        public override void Execute()
        {
            ++economyStatistics.RetentionBonusesClaimed;
        }
    }
}

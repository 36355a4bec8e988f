/*
 * Initializes the retention bonus model, which picks the bonus on offer and starts its
 * once-a-second timer updates.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Commands
{
    public class InitRetentionBonusCommand : HCommand
    {
        [Inject] private IRetentionBonusModel retentionBonus;

        public override void Execute()
        {
            retentionBonus.Init();
        }
    }
}

using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command to update amount of sessions in lifetime statistics.
    /// </summary>
    public class UpdateSessionsCountCommand : HCommand
    {
        [Inject]
        private ILifetimeStatistics lifetimeStatistics { get; set; }

        public override void Execute()
        {
            // The count is stored through IntPP, so it carries across launches.
            lifetimeStatistics.SessionsCount++;
        }
    }
}

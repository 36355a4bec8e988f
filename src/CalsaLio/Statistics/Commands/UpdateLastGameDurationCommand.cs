using CalsaLio.Statistics.API;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command to update duration of last game.
    /// </summary>
    public class UpdateLastGameDurationCommand : HCommand
    {
        [Inject]
        private IGameplayStatistics gameplayStatistics { get; set; }
        
        public override void Execute()
        {
            // This uses unscaled time, so changes to timeScale don't affect it. A positive end
            // time freezes LastGameDuration.
            gameplayStatistics.LastGameEndTime = Time.unscaledTime;
        }
    }
}

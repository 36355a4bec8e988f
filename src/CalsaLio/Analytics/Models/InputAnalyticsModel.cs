using System.Collections;
using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    /// <summary>
    /// Counts the player's taps into the lifetime statistics, checking the input every frame.
    /// </summary>
    [UsedImplicitly]
    public class InputAnalyticsModel
    {
        [Inject]
        private ILifetimeStatistics lifetimeStatistics = null;

        public void Init()
        {
            CoroutineManager.StartCoroutine(CountTaps());
        }

        private IEnumerator CountTaps()
        {
            while (true)
            {
                if (HInput.IsInputDown())
                    lifetimeStatistics.TapsCount++;
                yield return null;
            }
        }
    }
}

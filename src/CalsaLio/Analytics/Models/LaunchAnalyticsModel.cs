/*
 * Logs launch events. Each game restart logs a back-opened event with value 1. Through the static
 * PauseManager.OnPause event, a true argument logs focus lost and a false argument logs resume.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class LaunchAnalyticsModel
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private GameRestartSignal gameRestart = null;

        /// <summary>
        /// The static pause event outlives the model, so the last model's handler is removed
        /// before this one's is added.
        /// </summary>
        private static UnityAction<bool> onPause;
        
        public void Init()
        {
            gameRestart.AddListener(OnGameRestart);
            // Removing a null delegate does nothing, so the first Init works too. Each later Init
            // leaves only the newest model's handler attached.
            PauseManager.OnPause -= onPause;
            onPause = OnApplicationPause;
            PauseManager.OnPause += onPause;
        }

        private void OnGameRestart()
        {
            analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Launch.BACK_OPENED).ST1(AnalyticsCategory.LAUNCH).Value(1));
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Gameplay.FOCUS_LOST).ST1(AnalyticsCategory.GAMEPLAY));
            }
            else
            {
                analytics.LogEvent(factory.CreateEvent(AnalyticsCategory.Launch.RESUME).ST1(AnalyticsCategory.LAUNCH).Value(1));
            }
        }
    }
}

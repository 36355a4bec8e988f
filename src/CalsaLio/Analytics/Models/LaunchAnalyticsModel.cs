using CalsaLio.Core.Signals;
using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    /// <summary>
    /// Logs back_opened on each game restart, and focus_lost or resume on app pause and resume.
    /// </summary>
    [UsedImplicitly]
    public class LaunchAnalyticsModel
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private GameRestartSignal gameRestart = null;
        
        public void Init()
        {
            gameRestart.AddListener(OnGameRestart);
            // This static subscription is never removed here, so it lasts for the life of the
            // process.
            PauseManager.OnPause += OnApplicationPause;
        }

        private void OnGameRestart()
        {
            analytics.LogEvent(factory.CreateEvent("back_opened").ST1("launch").Value(1));
        }

        /// <summary>
        /// True means the app is going to the background; false means it has resumed and logs as a
        /// launch.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                analytics.LogEvent(factory.CreateEvent("focus_lost").ST1("gameplay"));
            }
            else
            {
                analytics.LogEvent(factory.CreateEvent("resume").ST1("launch").Value(1));
            }
        }
    }
}

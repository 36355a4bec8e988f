using UnityEngine.Events;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Passes the engine's OnApplicationPause on to plain classes; the first subscriber creates the host.
    /// </summary>
    public class PauseManager : HSingleton<PauseManager>
    {
        private static event UnityAction<bool> onPause;

        public static event UnityAction<bool> OnPause
        {
            add
            {
                if (Instance != null)
                {
                    onPause += value;
                }
            }
            remove { onPause -= value; }
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            onPause?.Invoke(pauseStatus);
        }
    }
}

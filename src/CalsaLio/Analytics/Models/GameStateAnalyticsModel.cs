/*
 * Tracks a game state string that other analytics use as a category. It starts as menu, becomes
 * pause on a pause signal and game end on an end signal, and returns to menu on restart. Within
 * this class only these three signals change it, so the last one received decides the value.
 * Subclasses can also set it through the protected setter.
 */
using CalsaLio.Core.Signals;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class GameStateAnalyticsModel
    {
        [Inject]
        protected GamePauseSignal gamePause = null;

        [Inject]
        protected GameEndSignal gameEnd = null;
        
        [Inject]
        protected GameRestartSignal gameRestart = null;
        
        private string state = AnalyticsValue.GameState.MENU;

        public string State
        {
            get { return state; }
            protected set { state = value; }
        }

        /// <summary>
        /// Virtual so subclasses can subscribe to more signals; an override must call this to keep
        /// the three listeners.
        /// </summary>
        public virtual void Init()
        {
            gamePause.AddListener(OnGamePause);
            gameEnd.AddListener(OnGameEnd);
            gameRestart.AddListener(OnGameRestart);
        }

        private void OnGamePause()
        {
            State = AnalyticsValue.GameState.PAUSE;
        }

        private void OnGameEnd()
        {
            State = AnalyticsValue.GameState.GAME_END;
        }

        private void OnGameRestart()
        {
            State = AnalyticsValue.GameState.MENU;
        }
    }
}

using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using JetBrains.Annotations;

namespace CalsaLio.Core.Models
{
    /// <summary>
    /// Loses the game: records the death, dispatches GameLostSignal, then offers the continue timer
    /// or, when it can't start, ends the game.
    /// </summary>
    [UsedImplicitly]
    public class GameEndModel : IGameEndModel
    {
        [Inject]
        private GameLostSignal gameLost;
        [Inject]
        private GameEndSignal gameEnd;
        [Inject]
        private IContinueTimerModel continueTimer;

        public string DeathReason { get; set; }
        public int DeathsDuringGameplayCount { get; set; }

        public void TryEndGame(string reason = null)
        {
            DeathReason = reason;
            DeathsDuringGameplayCount++;
            gameLost.Dispatch();

            if (!continueTimer.TryStartTimer())
            {
                gameEnd.Dispatch();
            }
        }
    }
}

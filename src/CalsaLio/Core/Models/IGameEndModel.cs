/*
 * Game end entry point that holds the death reason and a count of deaths during gameplay.
 */
namespace CalsaLio.Core.Models {
    public interface IGameEndModel
    {
        string DeathReason { get; set; }
        int DeathsDuringGameplayCount { get; set; }

        void TryEndGame(string reason = null);
    }
}

/*
 * A timed bonus built on IBonusItemModel. It exposes SecondsToCollect with a timer update signal
 * and a bonus change signal. Refresh can keep the existing progress.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus;

namespace CalsaLio.Economy.Bonuses.Api {
    public interface IRetentionBonusModel : IBonusItemModel
    {
        RetentionBonusTimerUpdateSignal OnTimerUpdate { get; }
        RetentionBonusChangedSignal OnChangeBonus { get; }

        int SecondsToCollect { get; }

        void Refresh(bool keepProgress = false);
    }
}

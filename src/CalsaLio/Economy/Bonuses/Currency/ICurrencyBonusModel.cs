/*
 * Currency bonus contract: a configured amount and an amount to collect, with RefreshStatus and
 * Collect driving the status and collect signals.
 */
namespace CalsaLio.Economy.Bonuses.Currency {
    public interface ICurrencyBonusModel
    {
        CollectCurrencyBonusSignal OnCollect { get; }
        OnCurrencyBonusStatusSignal OnStatusChanged { get; }

        int ConfigAmount { get; }
        int AmountToCollect { get; }

        void Init();
        void RefreshStatus();

        void Collect();
    }
}

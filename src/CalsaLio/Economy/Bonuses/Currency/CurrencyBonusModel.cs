/*
 * Tracks the currency bonus from lifetime games played and a stored count of games at the last
 * collection. RefreshStatus recomputes availability and dispatches it; Collect stores the current
 * count, refreshes, then dispatches the amount. The config is fetched again on each access.
 */
using CalsaLio.Config;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// Offers the configured amount once gamesToCollect games have ended since the last collection.
    /// </summary>
    [UsedImplicitly]
    public class CurrencyBonusModel : ICurrencyBonusModel
    {
        [Inject] private IConfigService config;
        [Inject] private ILifetimeStatistics lifetimeStatistics;

        [Inject]
        public CollectCurrencyBonusSignal OnCollect { get; private set; }
        [Inject]
        public OnCurrencyBonusStatusSignal OnStatusChanged { get; private set; }

        /// <summary>
        /// Persisted under this key with a start of 0, so the first bonus comes after
        /// gamesToCollect games.
        /// </summary>
        private readonly IntPP gamesAtLastCollect = new IntPP("CalsaLio.Economy.CurrencyBonus.GamesAtLastCollect", 0);

        private bool isAvailable;

        private CurrencyBonusConfig Config => config.GetConfig<CurrencyBonusConfig>();

        public int ConfigAmount => Config.amount;

        public int AmountToCollect => isAvailable ? ConfigAmount : 0;

        public void Init()
        {
            RefreshStatus();
        }

        public void RefreshStatus()
        {
            // Example: GamesPlayed 12, last collection at 9, gamesToCollect 3 gives 12 - 9 = 3 >=
            // 3, so the bonus is available.
            isAvailable = lifetimeStatistics.GamesPlayed - gamesAtLastCollect >= Config.gamesToCollect;
            OnStatusChanged.Dispatch(isAvailable);
        }

        /// <summary>
        /// Does nothing while the bonus is not available.
        /// </summary>
        public void Collect()
        {
            if (!isAvailable)
            {
                return;
            }

            // Read before RefreshStatus clears isAvailable, after which AmountToCollect would be
            // 0.
            int amount = AmountToCollect;
            // Storing the current count restarts the count of games from here.
            gamesAtLastCollect.Value = lifetimeStatistics.GamesPlayed;
            RefreshStatus();
            OnCollect.Dispatch(amount);
        }
    }
}

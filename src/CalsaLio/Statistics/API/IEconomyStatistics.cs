/*
 * Economy counters: retention bonuses claimed, and soft currency added and spent totals, after
 * Init.
 */
using CalsaLio.Save;
using CalsaLio.Statistics.Structs;

namespace CalsaLio.Statistics.API {
    public interface IEconomyStatistics
    {
        int RetentionBonusesClaimed { get; set; }
        SoftCurrencyBalance SoftCurrencyBalance { get; }

        void Init();
    }
}

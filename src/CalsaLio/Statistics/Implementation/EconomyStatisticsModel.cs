/*
 * Keeps stored economy statistics: the number of retention bonuses claimed and a soft currency
 * balance of amounts added and spent. Both are key-backed wrappers keyed by the prefix plus the
 * field name. Init subscribes OnSoftCurrencyChange to the economy's event, and nothing updates the
 * balance before Init runs.
 */
using CalsaLio.Economy;
using CalsaLio.Economy.API;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Structs;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
    /// <summary>
    /// Implementation of <see cref="IEconomyStatistics"/>.
    /// </summary>
    [UsedImplicitly]
    public class EconomyStatisticsModel : IEconomyStatistics
    {
        private const string KEY_BASE = "CalsaLio.Statistics.";
        
        [Inject]
        private IEconomyModel economy { get; set; }

        private readonly IntPP retentionBonusesClaimed = new IntPP(KEY_BASE + nameof(retentionBonusesClaimed), 0);
        private readonly CustomPP<SoftCurrencyBalance> softCurrencyBalance = 
            new CustomPP<SoftCurrencyBalance>(KEY_BASE + nameof(softCurrencyBalance), default(SoftCurrencyBalance));

        /// <summary>
        /// Reads convert the wrapper implicitly to its value, and writes go through Value, so each
        /// assignment updates the stored number.
        /// </summary>
        public int RetentionBonusesClaimed
        {
            get => retentionBonusesClaimed;
            set => retentionBonusesClaimed.Value = value;
        }
        
        public SoftCurrencyBalance SoftCurrencyBalance
        {
            get => softCurrencyBalance;
            set => softCurrencyBalance.Value = value;
        }

        public void Init()
        {
            economy.OnSoftCurrency.AddListener(OnSoftCurrencyChange);
        }

        /// <summary>
        /// For example, a delta of 50 adds 50 to added and -20 adds 20 to spent. A delta of 0 falls
        /// to the else branch and changes nothing.
        /// </summary>
        private void OnSoftCurrencyChange(SoftCurrencyUpdateData data)
        {
            var balance = SoftCurrencyBalance;
            // Income adds to added and spending to spent, each by the delta's size.
            if (data.delta > 0)
                balance.added += data.delta;
            else
                balance.spent += Mathf.Abs(data.delta);
            // Assigning the modified copy back through the setter is what updates the stored
            // balance; changing the local copy alone would be lost.
            SoftCurrencyBalance = balance;
        }
    }
}

/*
 * Soft currency bonus from the retention config: its amount and wait come from serialized fields,
 * its ID is fixed, and collecting adds the amount to the balance.
 */
using System;
using CalsaLio.Economy.Bonuses.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
    /// <summary>
    /// A bonus of soft currency.
    /// </summary>
    [Serializable]
    public class SoftCurrencyBonusData : IBonusData
    {
        /// <summary>
        /// One ID for every soft currency bonus, unlike item bonuses whose ID is their item.
        /// </summary>
        public const string CURRENCY_BONUS_ID = "SoftCurrency";

        [SerializeField] private int amount;
        [SerializeField] private int secondsToClaim;

        public string ID => CURRENCY_BONUS_ID;
        public int SecondsToClaim => secondsToClaim;
        public int Amount => amount;
        /// <summary>
        /// A new strategy object is made on each read.
        /// </summary>
        public ICollectBonus CollectingStrategy => new CollectSoftCurrencyBonus();

        public Sprite GetIcon(IEconomyModel economy)
        {
            return economy.SoftCurrencyHighResIcon;
        }
    }
}

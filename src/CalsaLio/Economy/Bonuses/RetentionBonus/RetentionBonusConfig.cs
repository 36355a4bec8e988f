using System.Collections.Generic;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// The timed bonuses: each item bonus in turn until its item is owned, then soft currency.
    /// </summary>
    [CreateAssetMenu(fileName = "RetentionBonusConfig", menuName = "CalsaLio/Economy/RetentionBonusConfig")]
    public class RetentionBonusConfig : AbstractConfig
    {
        public SoftCurrencyBonusData softCurrencyBonus;

        public List<ItemBonusData> itemsBonuses;
    }
}

using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Currency
{
    /// <summary>
    /// The currency bonus: its amount, offered once every gamesToCollect games.
    /// </summary>
    [CreateAssetMenu(fileName = "CurrencyBonusConfig", menuName = "CalsaLio/Economy/CurrencyBonusConfig")]
    public class CurrencyBonusConfig : AbstractConfig
    {
        public int amount;

        public int gamesToCollect;
    }
}

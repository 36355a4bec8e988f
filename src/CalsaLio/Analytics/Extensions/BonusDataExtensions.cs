/*
 * Tells whether a bonus is the soft currency one by comparing its ID with
 * SoftCurrencyBonusData.CURRENCY_BONUS_ID; any other ID gives false.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Analytics.Extensions
{
    public static class BonusDataExtensions
    {
        public static bool IsSoftCurrencyBonus(this IBonusData bonusData)
        {
            return bonusData.ID == SoftCurrencyBonusData.CURRENCY_BONUS_ID;
        }
    }
}

/*
 * Keeps the reward for the next finished word in bonusData, chosen by ItemBonusData.Pick from the
 * configured item bonuses and the soft currency bonus, checked against the economy. Init loads the
 * configs and makes the first pick. CollectItem grants the current bonus through its own
 * collecting strategy, picks again so an item just gained can be passed over, and then dispatches
 * what was granted. GetCurrentIcon and CollectItem read bonusData directly, so Init must have run
 * first.
 */
using System.Linq;
using CalsaLio.Analytics.Extensions;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.LetterCollection.Implementation.Config;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation {
    /// <summary>
    /// The reward for a finished word: the first item bonus whose item is not yet owned, else the
    /// soft currency bonus.
    /// </summary>
    [UsedImplicitly]
    public class LettersBonusModel : ILettersBonusModel {
        [Inject] private IConfigService configService;
        [Inject] private IEconomyModel economy;
        [Inject] private OnLettersBonusCollectedSignal onBonusCollected;

        private LetterQuestConfig letterConfig;
        private LetterQuestAssetsConfig assetsConfig;
        private IBonusData bonusData;

        /// <summary>
        /// False only when Pick has returned null.
        /// </summary>
        public bool IsAnyRewardAvailable => bonusData != null;

        public void Init() {
            letterConfig = configService.GetConfig<LetterQuestConfig>();
            assetsConfig = configService.GetConfig<LetterQuestAssetsConfig>();
            Refresh();
        }

        public IBonusData GetBonusData() {
            return bonusData;
        }

        public void CollectItem() {
            // The bonus is held aside before Refresh replaces bonusData, so the signal carries
            // what was granted and not the next pick.
            var collected = bonusData;
            collected.CollectingStrategy.Collect(collected, economy);
            Refresh();
            onBonusCollected.Dispatch(collected);
        }

        public bool IsItemInBonus(CustomizationID id) {
            // Looks only at the configured list, whether or not the player already owns the item.
            return letterConfig.ItemsBonuses.Any(b => b.customizationID.Equals(id));
        }

        public Sprite GetCurrentIcon() {
            return bonusData.IsSoftCurrencyBonus()
                ? assetsConfig.CurrencyIcon
                : bonusData.GetIcon(economy);
        }

        public void Refresh() {
            bonusData = ItemBonusData.Pick(letterConfig.ItemsBonuses, letterConfig.SoftCurrencyBonus, economy);
        }
    }
}

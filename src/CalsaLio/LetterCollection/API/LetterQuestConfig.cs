/*
 * Designer-editable asset for the letter quest. It holds an enable flag, letter and word timing
 * settings, soft-currency and item rewards, and the gameplay widget's show time.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    [CreateAssetMenu(
        fileName = "LetterQuestConfig",
        menuName = "CalsaLio/LetterQuest/LetterQuestConfig")]
    public class LetterQuestConfig : AbstractConfig
    {
        [Header("Logic")]
        [SerializeField]
        private bool isEnabled;
        [SerializeField]
        private LettersInfo lettersInfo;
        [SerializeField]
        private WordInfo wordInfo;
        
        [Header("Rewards")]
        [SerializeField]
        private SoftCurrencyBonusData softCurrencyBonus;
        [SerializeField]
        private List<ItemBonusData> itemsBonuses;

        /// <summary>
        /// Authored as a whole number with a default of 2, then widened to float by its property.
        /// </summary>
        [SerializeField]
        private int gameplayWidgetShowTime = 2;

        public bool IsEnabled => isEnabled;
        public LettersInfo LettersInfo => lettersInfo;
        public WordInfo WordInfo => wordInfo;
        
        public float GameplayWidgetShowTime => gameplayWidgetShowTime;

        public SoftCurrencyBonusData SoftCurrencyBonus => softCurrencyBonus;
        public List<ItemBonusData> ItemsBonuses => itemsBonuses;
    }
}

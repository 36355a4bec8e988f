/*
 * For soft-currency bonuses, shows the letters bonus model's current icon; other bonuses use the
 * icon their data resolves through the economy model.
 */
using CalsaLio.Analytics.Extensions;
using CalsaLio.Economy.Bonuses.Commands;
using CalsaLio.LetterCollection.API;
using strange.extensions.injector.api;
using UnityEngine;

namespace CalsaLio.LetterCollection.Implementation.Commands
{
    public class OpenLetterBonusWindowCommand : OpenBonusWindowCommand
    {
        [Inject]
        private ILettersBonusModel lettersBonusModel;
        
        protected override Sprite Icon => bonusData.IsSoftCurrencyBonus() 
            ? lettersBonusModel.GetCurrentIcon() 
            : bonusData.GetIcon(economyModel);
    }
}

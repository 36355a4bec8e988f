/*
 * Letter bonus built on the common bonus contract, adding reward availability, the current icon
 * and Refresh.
 */
using CalsaLio.Economy.Bonuses.Api;
using UnityEngine;

namespace CalsaLio.LetterCollection.API
{
    public interface ILettersBonusModel : IBonusItemModel
    {
        bool IsAnyRewardAvailable { get; }
        
        Sprite GetCurrentIcon();

        void Refresh();
    }
}

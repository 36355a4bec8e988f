/*
 * Contract for soft currency and customization items. SoftCurrency is a plain int property with
 * OnSoftCurrency as its change signal, and its icon comes in normal and high resolution.
 * Customization items are addressed by CustomizationID: they can be unlocked, checked, activated
 * and looked up. The active item is read back per category string, and separate signals report
 * unlock success and failure.
 */
using CalsaLio.API;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Customization;
using UnityEngine;

namespace CalsaLio.Economy {
    public interface IEconomyModel {
        OnSoftCurrencySignal OnSoftCurrency { get; }
        OnCustomizationUnlockedSignal OnCustomizationUnlocked { get; }
        OnCustomizationActivatedSignal OnCustomizationActivated { get; }
        OnCustomizationUnlockFailedSignal OnCustomizationUnlockFailed { get; }

        int SoftCurrency { get; set; }

        Sprite SoftCurrencyIcon { get; } 
        Sprite SoftCurrencyHighResIcon { get; } 

        void Init();

        bool HasCustomizationItems();
        void SetActiveCustomizationItem(CustomizationID id);
        string GetActiveCustomizationItemID(string category);

        void UnlockCustomizationItem(CustomizationID id);
        bool IsCustomizationItemUnlocked(CustomizationID id);

        CustomizationItemData GetCustomizationItem(CustomizationID id);
        Sprite GetCustomizationIcon(CustomizationID id);
    }
}

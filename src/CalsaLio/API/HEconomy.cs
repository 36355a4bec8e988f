/*
 * Gives game code access to the soft-currency balance and cosmetic items, all read from and
 * written to the injected economy model. On construction it subscribes to the
 * customization-activated signal and re-raises each activation as OnCustomizationItemActivated.
 * The explicit Dispose removes that listener. HApi.Init calls it before building a replacement, so
 * only one HEconomy stays subscribed.
 */
using System;
using strange.framework.api;
using CalsaLio.Economy;
using CalsaLio.Economy.Customization;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    public class HEconomy : IDisposable
    {
        /// <summary>
        /// Вызывается когда активация выбраного элемента локального кастомизации была успешной 
        /// </summary>
        [PublicAPI]
        public event UnityAction<CustomizationID> OnCustomizationItemActivated;

        /// <summary>
        /// Resolved once in the constructor; every currency and customization call uses this
        /// instance.
        /// </summary>
        private readonly IEconomyModel economyModel;
        private readonly OnCustomizationActivatedSignal onCustomizationActivatedSignal;

        public HEconomy(IInstanceProvider instanceProvider)
        {
            economyModel = instanceProvider.GetInstance<IEconomyModel>();
            onCustomizationActivatedSignal = instanceProvider.GetInstance<OnCustomizationActivatedSignal>();
            // Paired with the RemoveListener in Dispose. Without that removal, an instance
            // replaced by HApi.Init would still react to the signal.
            onCustomizationActivatedSignal.AddListener(ActivateCustomizationItem);
        }

        /// <summary>
        /// Implemented explicitly, so it can be reached only through an IDisposable reference, as
        /// HApi's TryDispose uses.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log("[HEconomy] Dispose");
            
            if (onCustomizationActivatedSignal != null)
            {
                onCustomizationActivatedSignal.RemoveListener(ActivateCustomizationItem);
            }
        }

        /// <summary>
        /// Начисляет игроку внутриигровую валюту
        /// </summary>
        /// <param name="amount">Количество начисляемой внутриигровой валюты</param>
        [PublicAPI]
        public void AddSoftCurrency(int amount)
        {
            // Adds directly to the model's balance, with no range check in this method.
            economyModel.SoftCurrency += amount;
        }

        /// <summary>
        /// Пробует списать у игрока внутриигровую валюту
        /// </summary>
        /// <param name="amount">Количество списываемой внутриигровой валюты</param>
        /// <returns>True - Если у игрока достаточно внутриигровой валюты, False - в противном случае</returns>
        [PublicAPI]
        public bool TryRemoveSoftCurrency(int amount)
        {
            // Equal balance and amount are allowed. A balance of 100 with 30 removed leaves 70 and
            // returns true; asking for 150 returns false and leaves 100. An amount of 0 always
            // succeeds with no change.
            if (economyModel.SoftCurrency >= amount)
            {
                economyModel.SoftCurrency -= amount;
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Возвращает количество внутриигровой валюты игрока
        /// </summary>
        /// <returns>Количество внутриигровой валюты игрока</returns>
        [PublicAPI]
        public int GetSoftCurrency()
        {
            return economyModel.SoftCurrency;
        }

        /// <summary>
        /// Возвращает ID активного предмета локальной кастомизаиции
        /// </summary>
        /// <param name="category">Категория предметов локальной кастомизаиции (например: presets)</param>
        /// <returns>ID активного предмета локальной кастомизаиции</returns>
        [PublicAPI]
        public string GetActiveCustomizationItemID(string category)
        {
            // The category is a plain string such as the presets category.
            return economyModel.GetActiveCustomizationItemID(category);
        }

        /// <summary>
        /// Разблокирует предмет локальной кастомизаиции
        /// </summary>
        /// <param name="id">ID элемента локальной кастомизаиции</param>
        [PublicAPI]
        public void UnlockCustomizationItem(CustomizationID id)
        {
            // Checking first makes repeated unlocks of the same item do nothing after the first
            // call.
            if (!economyModel.IsCustomizationItemUnlocked(id))
            {
                economyModel.UnlockCustomizationItem(id);
            }
        }

        /// <summary>
        /// Пробует установить активный предмет в локальной кастомищации
        /// </summary>
        /// <param name="id">ID элемента локальной кастомизаиции</param>
        [PublicAPI]
        public bool TrySetActiveCustomizationItem(CustomizationID id)
        {
            // A locked item returns false and leaves the active item as it was.
            if (economyModel.IsCustomizationItemUnlocked(id))
            {
                economyModel.SetActiveCustomizationItem(id);
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Проверяет, разблокирован ли предмет локальной кастомищации
        /// </summary>
        /// <param name="id">ID элемента локальной кастомизаиции</param>
        /// <returns>True - если предмет разблокирован, False - в противном случае</returns>
        [PublicAPI]
        public bool IsCustomizationItemUnlocked(CustomizationID id)
        {
            return economyModel.IsCustomizationItemUnlocked(id);
        }

        private void ActivateCustomizationItem(CustomizationID customizationID)
        {
            try
            {
                // Exceptions from listeners are logged here instead of propagating back into the
                // signal that called this handler.
                OnCustomizationItemActivated.Dispatch(customizationID);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}

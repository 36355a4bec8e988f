/*
 * No-op IPurchasesModel. Initializing, buying and restoring do nothing, no product is ever
 * available, prices are empty strings and IsPurchaseRestored is false, so callers get fixed
 * answers without any store behind them.
 */
using CalsaLio.Ads.Implementation;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Signals;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using CalsaLio.Config;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Purchases.Implementation.Signals.IOS;

namespace CalsaLio.Purchases.Implementation.Models
{
    [UsedImplicitly]
    public class NullPurchasesModel : IPurchasesModel
    {
        public bool IsPurchaseRestored => false;

        public void Init()
        {
            
        }

        public void BuyProduct(ProductIdType productIdType)
        {
        }

        public void BuyProduct(string productId)
        {
        }

        public bool IsProductAvailable(ProductIdType productIdType)
        {
            return false;
        }

        public bool IsProductAvailable(string productId)
        {
            return false;
        }

        /// <summary>
        /// Returns an empty string, not the price PurchasesModel builds from ProductInfo when the
        /// store has no data.
        /// </summary>
        public string GetLocalizedPrice(ProductIdType productIdType, bool isoFormat)
        {
            return string.Empty;
        }

        public string GetLocalizedPrice(string productId, bool isoFormat)
        {
            return string.Empty;
        }

        public void RestorePurchases()
        {
            
        }
    }
}

/*
 * Serializable description of one store product as listed in ProductsConfig: its kind, its
 * ProductIdType, a generic product id, per-store ids and per-store prices in cents. ShopId and
 * PriceCents pick the value for the platform reported by ApplicationUtil.Platform.
 */
using System;
using CalsaLio.Purchases.API;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Purchases.Implementation
{
    [Serializable]
    public class ProductInfo
    {
        public IAPProductType type;
        public ProductIdType idType;

        [SerializeField] private int gpPriceCents;
        [SerializeField] private int applePriceCents;
        [SerializeField] private string productId;
        [SerializeField] private string appleProductId;
        [SerializeField] private string googleProductId;

        public string ProductId => productId;

        public string ShopId
        {
            get
            {
                var appStoreProductId = string.Empty;
                switch (ApplicationUtil.Platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                        appStoreProductId = appleProductId;
                        break;
                    case RuntimePlatform.Android:
                        appStoreProductId = googleProductId;
                        break;
                }

                // Falls back in order: platform id, then productId, then the idType name. For
                // example, on Android with googleProductId empty and productId "coins_small" the
                // result is "coins_small"; with both empty it is the enum member's name.
                return string.IsNullOrEmpty(appStoreProductId) ? 
                    string.IsNullOrEmpty(productId) ? idType.ToString() : productId : 
                    appStoreProductId;
            }
        }

        public int PriceCents
        {
            get
            {
                switch (ApplicationUtil.Platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                        return applePriceCents;
                    case RuntimePlatform.Android:
                        return gpPriceCents;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Cents are divided by 100 and rounded to two places. For example, 199 gives 1.99, and on
        /// any platform other than iPhone or Android PriceCents is 0, which gives 0.
        /// </summary>
        public double PriceDollars => Math.Round(PriceCents / (float) 100, 2, MidpointRounding.AwayFromZero);
        
        public bool IsRestorable()
        {
            // True for non-consumables and subscriptions; OnProductProceedCommand saves only these
            // to the restorable-purchases state.
            return type == IAPProductType.NonConsumable || type == IAPProductType.Subscription;
        }
    }
}

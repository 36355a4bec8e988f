/*
 * Maps the game's IAPProductType onto Unity Purchasing's ProductType when products are registered
 * with the store builder.
 */
using UnityEngine.Purchasing;

namespace CalsaLio.Purchases.API
{
    internal static class ProductTypeMethods
    {
        public static ProductType GetPurchasingType(this IAPProductType type)
        {
            // Because the result starts as Consumable, any IAPProductType value that no case
            // matches also maps to Consumable.
            var result = ProductType.Consumable;
            switch (type)
            {
                case IAPProductType.Consumable:
                    result = ProductType.Consumable;
                    break;
                case IAPProductType.NonConsumable:
                    result = ProductType.NonConsumable;
                    break;
                case IAPProductType.Subscription:
                    result = ProductType.Subscription;
                    break;
            }
            return result;
        }
    }
}

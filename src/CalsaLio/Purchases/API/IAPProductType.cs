/*
 * Product kinds: consumable, non-consumable or subscription.
 */
namespace CalsaLio.Purchases.API {
    public enum IAPProductType {
        Consumable,
        NonConsumable,
        Subscription
    }
}
